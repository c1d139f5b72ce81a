// ReSharper disable once CheckNamespace

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using System.Xml.XPath;
using AlraNex.Packager.Metadata;
using AlraNex.Packager.Utils;
using Microsoft.Extensions.Logging;


#nullable enable

namespace AlraNex.Packager.Spec.Serializer
{
    /// <summary>
    /// Static helpers that turn objects marked with DependencyMetadataAttribute into model classes
    /// owned by a root element, and rebuild such objects from those classes. Each property marked
    /// with PackageMemberAttribute becomes a string attribute, or, when optional, a separate class
    /// joined by a dependency.
    /// </summary>
    internal static class FlatModelSerializer
    {
        /// <summary>
        /// The factory is cast to IFactory to create the package, so a factory that does not also
        /// implement IFactory fails here with an InvalidCastException. The package default tagged
        /// values are set right after creation.
        /// </summary>
        internal static IMyPackage CreatePackage(IWeltaTroFactory factory, String ownerGuid, String? proposedGuid)
        {
            var package = ((IFactory)factory).CreateNewModelObject<IMyPackage>(ownerGuid, proposedGuid);
            AddDefaultTaggedValues(package);
            return package;
        }

        /// <summary>
        /// Cleanup is always on here, so after writing, classes of each top-level item type that
        /// this call did not produce are deleted from the root.
        /// </summary>
        internal static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> Serialize(IMyNamedElement rootElement, IWeltaTroFactory factory, params object[] dataList)
        {
            return Serialize(rootElement, factory, false, dataList);
        }

        /// <summary>
        /// Item1 lists the classes written for the entries in dataList, and Item2 lists every class
        /// touched, including nested ones. Arrays and other enumerables are unpacked, and each item
        /// is written through a recursive call with suppressClean set, so one item's call never
        /// deletes the classes of its siblings. Cleanup then runs once per entry, against
        /// everything collected so far in this call.
        /// </summary>
        private static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> Serialize(IMyNamedElement rootElement, IWeltaTroFactory factory, Boolean suppressClean, params object[] dataList)
        {
            var removeElements = new List<IMyNamedElement>();
            var resultMainElements = new List<IMyNamedElement>();

            // The loop index also feeds the guid of single objects, so reordering dataList changes
            // which guid each entry gets.
            for (var i = 0; i < dataList.Length; i++)
            {
                var data = dataList[i];
                Type dType = data.GetType();
                DependencyMetadataAttribute? attribute;
                if (dType.IsArray)
                {
                    // Each item is passed as a one-element params array, so inside the recursive
                    // call it has index 0 and no position. Items of one collection are therefore
                    // told apart only by their KeyName value.
                    foreach (var dataListItem in (Array)data)
                    {
                        var em = Serialize(rootElement, factory, true, dataListItem);
                        resultMainElements.AddRange(em.Item1);
                        removeElements.AddRange(em.Item2);
                    }

                    // The element type, not the array type, decides the stereotype and attribute
                    // used by the cleanup below.
                    dType = dType.GetElementType()!;
                }
                else if (data is IEnumerable)
                {
                    var dataList2 = (IEnumerable)data;
                    foreach (var dataListItem in dataList2)
                    {
                        var em = Serialize(rootElement, factory, true, dataListItem);
                        resultMainElements.AddRange(em.Item1);
                        removeElements.AddRange(em.Item2);
                    }

                    // The item type comes from the first item's runtime type. For an empty
                    // sequence it falls back to the first generic argument, e.g. an empty
                    // List<Foo> still yields Foo, so the cleanup can remove every Foo class not
                    // produced by earlier entries.
                    var enumerator = dataList2.GetEnumerator();
                    if (enumerator.MoveNext() && enumerator.Current != null)
                    {
                        dType = enumerator.Current.GetType();
                    }
                    else
                    {
                        var argumentType = dType.GenericTypeArguments.FirstOrDefault();
                        if (argumentType != null)
                        {
                            dType = argumentType;
                        }
                    }
                }
                else
                {
                    // Only entries after the first carry a position: for dataList (a, b), a gets
                    // null and b gets 1, which enters b's guid.
                    var em = SerializeSingle(rootElement, factory, data, suppressClean, i > 0 ? i : null);
                    resultMainElements.AddRange(em.Item1);
                    removeElements.AddRange(em.Item2);
                }

                attribute = dType.GetCustomAttribute<DependencyMetadataAttribute>();
                var expectedStereotype = attribute?.Description;
                // Same stereotype rule as SerializeSingle: the attribute Description, or else the
                // full type name.
                if (string.IsNullOrEmpty(expectedStereotype))
                {
                    expectedStereotype = dType.FullName;
                }

                // Deletion needs all three: a top-level call, a DependencyMetadataAttribute on the
                // item type, and IsEnabled on it. Types without the attribute never lose classes
                // here.
                if (!suppressClean && attribute != null && attribute.IsEnabled && !string.IsNullOrEmpty(expectedStereotype))
                {
                    // The matches are collected into a list first, so Delete runs after the query
                    // over OwnedElements has finished.
                    var orphaned = rootElement.OwnedElements
                        .Where(e => e.HasStereotype(expectedStereotype!, StringComparison.Ordinal) && !resultMainElements.Contains(e))
                        .ToList();
                    foreach (var edsOrphaned in orphaned)
                    {
                        edsOrphaned.Delete();
                    }
                }
            }

            return new Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>>(resultMainElements, removeElements);
        }

        /// <summary>
        /// Finds or creates the class for one object, keyed by stereotype and computed guid under
        /// the root, and makes sure it carries the stereotype and the current name. It then writes
        /// each PackageMember property. Item1 holds only this class; Item2 holds it plus the
        /// classes touched by nested optional members.
        /// </summary>
        private static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> SerializeSingle(IMyNamedElement rootElement, IWeltaTroFactory factory, Object data, Boolean suppressClean, int? position = null)
        {
            var dType = data.GetType();
            var removeElements = new List<IMyNamedElement>();
            var resultMainElements = new List<IMyNamedElement>();

            var classAttribute = dType.GetCustomAttribute<DependencyMetadataAttribute>();

            var expectedStereotype = classAttribute?.Description;
            if (string.IsNullOrEmpty(expectedStereotype))
            {
                expectedStereotype = dType.FullName;
            }


            // The guid mixes a fixed seed, the root guid, the attribute DisplayName, the KeyName
            // property value and the position. When a key value changes, a new guid is computed
            // and no existing class matches. A new class is created, and a top-level cleanup then
            // deletes the old one.
            var expectedGuid = GuidForElement("{A35DE333-118A-4EFF-A1E3-CEF351CD6551}", rootElement.Guid, data, classAttribute, position);

            var matchesEnum = FindMatchingElements(rootElement, expectedStereotype!, expectedGuid);
            // SingleOrDefault throws InvalidOperationException if two classes under the root share
            // both stereotype and guid.
            IMyClass? mdClass = matchesEnum.SingleOrDefault();
            if (mdClass == null)
            {
                // Default tagged values are set only on creation, so a reused class keeps whatever
                // values the model holds.
                mdClass = factory.CreateNewModelObject<IMyClass>(rootElement.Guid, expectedGuid);
                AddDefaultTaggedValues(mdClass);
            }

            if (!mdClass.HasStereotype(expectedStereotype!, StringComparison.Ordinal))
            {
                mdClass.AddStereotype(expectedStereotype!);
            }

            // The name is assigned only when it differs, which leaves an unchanged class
            // untouched.
            var possibleName = GetPossibleName(classAttribute, data, dType);
            if (mdClass.Name != possibleName)
            {
                mdClass.Name = possibleName;
            }

            foreach (var pro in dType.GetProperties())
            {
                var attrib = pro.GetCustomAttribute<PackageMemberAttribute>();
                if (attrib != null)
                {
                    var value = "";

                    var propertyValue = pro.GetValue(data);
                    // When the value is null neither branch below runs and an empty string is
                    // written. This holds even for an optional member, which then gets a plain
                    // attribute instead of links.
                    if (propertyValue != null)
                    {
                        if (attrib.IsOptional)
                        {
                            // Optional members hold nested objects; they are serialized as
                            // separate classes under the same root and linked by a dependency
                            // instead of being stored as an attribute value. suppressClean is passed on, so
                            // a parent saved as one item of a list keeps its siblings' nested classes.
                            var serializeResult = Serialize(rootElement, factory, suppressClean, propertyValue);
                            // Only the touched list of the nested call is merged. Its written
                            // classes are used for linking and are not returned as this call's
                            // main elements.
                            removeElements.AddRange(serializeResult.Item2);

                            foreach (var elementToLink in serializeResult.Item1)
                            {
                                // The attribute is read from the runtime type of the linked model
                                // element and feeds both the relation guid and the relation name.
                                var linkedClassAttribute = elementToLink.GetType().GetCustomAttribute<DependencyMetadataAttribute>();

                                // An existing dependency is reused when it already targets the
                                // owning class guid; otherwise a new one gets a guid derived from the
                                // linked element, so reruns update the same connector.
                                var relation = elementToLink.Outgoings.OfType<IMyDependency>().FirstOrDefault(dep => dep.Target.Guid == mdClass.Guid);
                                if (relation == null)
                                {
                                    // A new relation is created under the root, not under either
                                    // end, and gets the relationship default tagged values only at
                                    // creation.
                                    var relationGuid = GuidForElement("{0732698E-8FC3-4FF0-8B18-AA4EABED4383}", elementToLink.Guid, elementToLink, linkedClassAttribute);
                                    relation = factory.CreateNewModelObject<IMyDependency>(rootElement.Guid, relationGuid);
                                    AddDefaultTaggedValues(relation);
                                }

                                // Ends are set on every run, so a reused relation is also
                                // re-pointed from the nested class to this class.
                                relation.SetConnectedElements(elementToLink, mdClass);

                                // Each Single expects exactly one end per connected element and
                                // throws otherwise. The nested side is marked navigable and the
                                // owning side not, with matching style tagged values.
                                relation.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == elementToLink).IsNavigable = true;
                                relation.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == elementToLink).AddOrUpdateTaggedValue("EA Specifics 1.0::SourceStyle", "Navigable");
                                relation.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == mdClass).IsNavigable = false;
                                relation.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == mdClass).AddOrUpdateTaggedValue("EA Specifics 1.0::DestStyle", "Unspecified");

                                // The relation name follows the same rules as class names, applied
                                // to the linked element and its runtime type.
                                var relationName = GetPossibleName(linkedClassAttribute, elementToLink, elementToLink.GetType());

                                if (relation.Name != relationName)
                                {
                                    relation.Name = relationName;
                                }
                            }

                            // Skips AddOrUpdateProperty, so an optional member with a value never
                            // also gets a string attribute.
                            continue;
                        }
                        else
                        {
                            // Non-optional values are stored as their ToString text;
                            // DeserializeSingle parses them back by property type.
                            value = propertyValue.ToString();
                        }
                    }

                    AddOrUpdateProperty(factory, mdClass, attrib.Member, value!);
                }
            }

            // The class goes into both lists: Item2 records it as touched, and Item1 lets callers
            // link to it or keep it from cleanup.
            removeElements.Add(mdClass);
            resultMainElements.Add(mdClass);
            return new Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>>(resultMainElements, removeElements);
        }

        /// <summary>
        /// Walks PropertyNames in order and keeps the last non-empty value. With PropertyNames
        /// ("Id", "Title") and Title "Main" the name is "Main", while an empty Title gives the Id
        /// value. If none is set the type name is used, and any result is cut to its first 254
        /// characters.
        /// </summary>
        private static String? GetPossibleName(DependencyMetadataAttribute? classAttribute, object data, Type dType)
        {
            String? possibleName = null;
            if (classAttribute != null)
            {
                foreach (var item in classAttribute.PropertyNames)
                {
                    var info = dType.GetProperty(item);
                    if (info != null)
                    {
                        var itemName = info.GetValue(data)?.ToString();
                        if (!string.IsNullOrEmpty(itemName))
                        {
                            possibleName = itemName;
                        }
                    }
                }
            }

            if (possibleName == null)
            {
                possibleName = dType.Name;
            }

            if (possibleName.Length > 254)
            {
                possibleName = possibleName[..254];
            }

            return possibleName;
        }

        /// <summary>
        /// Looks only at direct owned elements that are classes carrying the stereotype (ordinal
        /// match). With a guid it narrows to that guid; without one, as in deserialization, it
        /// returns every class of the type.
        /// </summary>
        private static IEnumerable<IMyClass> FindMatchingElements(IMyNamedElement rootElement, String expectedStereotype, String? expectedGuid = null)
        {
            var matchesEnum = rootElement.OwnedElements.OfType<IMyClass>().Where(p => p.HasStereotype(expectedStereotype!, StringComparison.Ordinal));
            if (!string.IsNullOrEmpty(expectedGuid))
            {
                return matchesEnum.Where(pec => pec.Guid == expectedGuid);
            }

            return matchesEnum;
        }

        /// <summary>
        /// Builds the inputs for GuidGenerator.GetGuid in a fixed order: seed, related guid,
        /// DisplayName, key value, position. Empty DisplayName or key values are skipped rather
        /// than added as blanks, and the key property is looked up on the runtime type of element.
        /// </summary>
        private static String GuidForElement(String distinctiveGuid, String relatedElementGuid, Object element, DependencyMetadataAttribute? classAttribute, int? position = null)
        {
            var parameters = new List<string>();
            parameters.Add(distinctiveGuid);
            parameters.Add(relatedElementGuid);
            if (classAttribute != null)
            {
                if (!String.IsNullOrEmpty(classAttribute.DisplayName))
                {
                    parameters.Add(classAttribute.DisplayName);
                }

                if (!String.IsNullOrEmpty(classAttribute.KeyName))
                {
                    var info = element.GetType().GetProperty(classAttribute.KeyName);

                    if (info != null)
                    {
                        String? subGuid = info.GetValue(element)?.ToString();
                        if (!String.IsNullOrEmpty(subGuid))
                        {
                            parameters.Add(subGuid);
                        }
                    }
                }
            }

            if (position.HasValue)
            {
                // Serialize passes positions of 1 or more only, so 0 never reaches here from it.
                parameters.Add(position.Value.ToString());
            }

            return WeltaTro.Contracts.GuidGenerator.GetGuid(parameters.ToArray());
        }


        /// <summary>
        /// Items that are not T are dropped by OfType. The T : new() constraint matches the
        /// Activator call used for each item.
        /// </summary>
        internal static IEnumerable<T> Deserialize<T>(ILogger logger, IMyNamedElement rootElement) where T : new()
        {
            return Deserialize(logger, rootElement, typeof(T)).OfType<T>();
        }

        /// <summary>
        /// Always returns a List of the item type. For arrays that is the element type, and for
        /// other enumerables the first generic argument (List&lt;Foo&gt; reads Foo). A plain type
        /// gives a list of every matching class, possibly empty.
        /// </summary>
        internal static IEnumerable Deserialize(ILogger logger, IMyNamedElement rootElement, Type dType)
        {
            if (dType.IsArray)
            {
                return DeserializeSingle(logger, rootElement, dType.GetElementType()!);
            }

            if (typeof(IEnumerable).IsAssignableFrom(dType))
            {
                return DeserializeSingle(logger, rootElement, dType.GetGenericArguments().First());
            }

            return DeserializeSingle(logger, rootElement, dType);
        }

        private static IEnumerable DeserializeSingle(ILogger logger, IMyNamedElement rootElement, Type dType)
        {
            var classAttribute = dType.GetCustomAttribute<DependencyMetadataAttribute>();

            var expectedStereotype = classAttribute?.Description;
            if (string.IsNullOrEmpty(expectedStereotype))
            {
                expectedStereotype = dType.FullName;
            }

            var matchesEnum = FindMatchingElements(rootElement, expectedStereotype!);

            // The list is created with the item type so it can later be copied into a typed array
            // or assigned to a collection property.
            var genType = typeof(List<>).MakeGenericType(new[] { dType });
            var result = (Activator.CreateInstance(genType, matchesEnum.Count()) as IList)!;
            
            // Items follow the order of OwnedElements; nothing in the stored classes records the
            // position used for their guid.
            var children = matchesEnum.ToList();
            for (var i = 0; i < children.Count; i++)
            {
                var currentChild = children[i];
                var resultSingle = DeserializeSingle(logger, rootElement, dType, currentChild);
                result.Add(resultSingle);
            }
            
            return result;
        }

        private static Object? DeserializeSingle(ILogger logger, IMyNamedElement rootElement, Type dType, IMyClass? modelElement)
        {
            // A public parameterless constructor is required. Properties without
            // PackageMemberAttribute keep their constructor values.
            var result = Activator.CreateInstance(dType);

            if (modelElement == null)
            {
                return result;
            }

            foreach (var pro in dType.GetProperties())
            {
                var attrib = pro.GetCustomAttribute<PackageMemberAttribute>();
                if (attrib != null)
                {
                    // A missing attribute reads as an empty string.
                    if (pro.PropertyType == typeof(String))
                    {
                        pro.SetValue(result, GetPropertyValue(modelElement, attrib.Member));
                    }

                    if (pro.PropertyType == typeof(Boolean))
                    {
                        String valueString = GetPropertyValue(modelElement, attrib.Member);
                        // A missing or unparsable value, including "", becomes false.
                        // Boolean.TryParse ignores case, so "True" and "true" both read as true.
                        _ = Boolean.TryParse(valueString, out Boolean boolValue);
                        pro.SetValue(result, boolValue);
                    }
                    else if (pro.PropertyType == typeof(WeltaTro.Contracts.Identifier))
                    {
                        pro.SetValue(result, WeltaTro.Contracts.Identifier.Create(GetPropertyValue(modelElement, attrib.Member)));
                    }
                    else if (pro.PropertyType.IsEnum)
                    {
                        // Enum conversion, including the fallback for unknown text, is done by
                        // GetPropertyEnumValue.
                        pro.SetValue(result, GetPropertyEnumValue(modelElement, pro.PropertyType, attrib.Member));
                    }
                    else if (pro.PropertyType == typeof(ModelPackageInfo))
                    {
                        pro.SetValue(result, ModelPackageInfo.Deserialize(GetPropertyValue(modelElement, attrib.Member)));
                    }
                    else if (pro.CanWrite)
                    {
                        if (attrib.IsOptional)
                        {
                            // Nested values are read by stereotype from the same root, not by
                            // following the dependencies written in SerializeSingle. Every class
                            // of the property's type under the root is returned.
                            var values = Deserialize(logger, rootElement, pro.PropertyType);
                            if (values != null)
                            {
                                if (pro.PropertyType.IsArray)
                                {
                                    // The result is a List and so an ICollection. It is copied
                                    // into a new array of the exact element type because the List
                                    // itself cannot be assigned to an array property.
                                    var valueCollection = (ICollection)values;
                                    var valueArray = Array.CreateInstance(pro.PropertyType.GetElementType()!, valueCollection.Count);
                                    valueCollection.CopyTo(valueArray, 0);
                                    pro.SetValue(result, valueArray);
                                }
                                else if (typeof(IEnumerable).IsAssignableFrom(pro.PropertyType))
                                {
                                    // The List is assigned as is, which works for property types
                                    // it can be assigned to, such as List<T>, IList<T> or
                                    // IEnumerable<T>.
                                    pro.SetValue(result, values);
                                }
                                else
                                {
                                    // A single-valued property takes the first class found; with
                                    // none it keeps its constructor value.
                                    var enumerator = values.GetEnumerator();
                                    if (enumerator.MoveNext())
                                    {
                                        pro.SetValue(result, enumerator.Current);
                                    }
                                }
                            }
                        }
                        else
                        {
                            pro.SetValue(result, GetPropertyValue(modelElement, attrib.Member));
                        }
                    }
                    else
                    {
                        logger.LogWarning($"Can not write to Property {dType.FullName}.{pro.Name} as it has no setter. Ignoring property.");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The overload is chosen from the static type of the argument, so each kind of created
        /// element gets its own set. These values are written only when a dependency is first
        /// created.
        /// </summary>
        private static void AddDefaultTaggedValues(IMyRelationship myRelationship)
        {
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::End_Edge", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::IsBold", "1");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::LineColor", "-1");

            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::OwningDiagram", "");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::PtEndX", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::PtEndY", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::PtStartX", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::PtStartY", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::RouteStyle", "3");

            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::SeqNo", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::Start_Edge", "0");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::StateFlags", "");
            myRelationship.AddOrUpdateTaggedValue("EA Specifics 1.0::Target2", "");
        }

        /// <summary>
        /// Set when AddOrUpdateProperty creates a property; TypeString is written separately on
        /// every call.
        /// </summary>
        private static void AddDefaultTaggedValues(IMyProperty property)
        {
            property.AddOrUpdateTaggedValue("EA Specifics 1.0::AllowDuplicates", "true");
            property.AddOrUpdateTaggedValue("EA Specifics 1.0::IsOrdered", "false");
            property.AddOrUpdateTaggedValue("EA Specifics 1.0::Length", "0");
            property.AddOrUpdateTaggedValue("EA Specifics 1.0::Pos", "0");
            property.AddOrUpdateTaggedValue("EA Specifics 1.0::StyleEx", "");
        }

        /// <summary>
        /// Used for classes created in SerializeSingle.
        /// </summary>
        private static void AddDefaultTaggedValues(IMyClassifier myClass)
        {
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Author", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Backcolor", "-1");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Bordercolor", "-1");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::BorderStyle", "0");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::BorderWidth", "-1");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Complexity", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Fontcolor", "-1");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Language", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Phase", "1.0");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Pos", "0");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Status", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Style", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::StyleEx", "");
            myClass.AddOrUpdateTaggedValue("EA Specifics 1.0::Version", "1.0");
        }

        /// <summary>
        /// Used by CreatePackage right after the package is created.
        /// </summary>
        private static void AddDefaultTaggedValues(IMyPackage package)
        {
            package.AddOrUpdateTaggedValue("EA Specifics 1.0::Language", "");
            package.AddOrUpdateTaggedValue("EA Specifics 1.0::Author", "");
            package.AddOrUpdateTaggedValue("EA Specifics 1.0::Flags", "");
            package.AddOrUpdateTaggedValue("EA Specifics 1.0::Namespace", "");
            package.AddOrUpdateTaggedValue("EA Specifics 1.0::Pos", "0");
        }

        /// <summary>
        /// Returns the Default of the first owned attribute with exactly that name, or "" when
        /// there is none. No type conversion happens here.
        /// </summary>
        internal static String GetPropertyValue(IMyClassifier ownerClass, String name)
        {
            IMyProperty? listSepAttribute = ownerClass.OwnedAttributes.FirstOrDefault(a => a.Name == name);
            if (listSepAttribute != null)
            {
                return listSepAttribute.Default;
            }

            return "";
        }

        /// <summary>
        /// For PackageMetadata.PackageStatus, the stored texts "Valid" and "Invalid" are read as Ok
        /// and Unresolved before parsing.
        /// </summary>
        internal static Object GetPropertyEnumValue(IMyClassifier ownerClass, Type enumType, String name)
        {
            var valueString = GetPropertyValue(ownerClass, name);
            if (!string.IsNullOrEmpty(valueString))
            {
                if (enumType == typeof(PackageMetadata.PackageStatus))
                {
                    if (valueString == "Valid")
                    {
                        valueString = "Ok";
                    }
                    else if (valueString == "Invalid")
                    {
                        valueString = "Unresolved";
                    }
                }
            }

            // This Enum.TryParse overload is case-sensitive and also accepts numeric text. If
            // parsing fails, e.g. on "", the first member in Enum.GetValues order is returned.
            if (Enum.TryParse(enumType, valueString, out var enumObject))
            {
                return enumObject!;
            }

            return Enum.GetValues(enumType).GetValue(0)!;
        }

        /// <summary>
        /// Looks up the attribute by name and creates it only when missing, with a guid built from
        /// a fixed seed, the owner guid and the name. The same owner and name always give the same
        /// inputs. TypeString, Name and Default are written on every call, overwriting any earlier
        /// value.
        /// </summary>
        private static void AddOrUpdateProperty(IWeltaTroFactory uml, IMyClassifier ownerClass, String name, String value)
        {
            IMyProperty? listSepAttribute = ownerClass.OwnedAttributes.FirstOrDefault(a => a.Name == name);
            if (listSepAttribute == null)
            {
                var distinctiveGuid = "{307713AD-DD84-490B-8D54-A1697F49C616}";

                listSepAttribute = uml.CreateNewModelObject<IMyProperty>(ownerClass.Guid, WeltaTro.Contracts.GuidGenerator.GetGuid(distinctiveGuid, ownerClass.Guid, name));
                AddDefaultTaggedValues(listSepAttribute);
                ownerClass.AddAttribute(listSepAttribute);
            }

            listSepAttribute.AddOrUpdateTaggedValue("EA Specifics 1.0::TypeString", "String");
            listSepAttribute.Name = name;
            listSepAttribute.Default = value;
        }
    }
}

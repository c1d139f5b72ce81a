/*
 * Writes annotated .NET objects into a UML model as classes under a root element, and reads them
 * back. Serialize walks each value and expands arrays and other enumerables item by item.
 * SerializeSingle finds or creates one class per object, keyed by stereotype and a generated id.
 * Each PropertySource-marked property is stored as an owned attribute whose Default holds its
 * text; an optional property instead becomes a separate class linked back by a dependency. After a
 * primary type is written, classes of its stereotype under the root that were not produced are
 * deleted. Deserialize reverses this by stereotype, creating one object per matching class and
 * filling it from attribute defaults.
 */
using AlraNex.Packager.Metadata;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.Facade.MyUml;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AlraNex.Packager.Spec.Serializer;

internal static class FlatModelSerializer
{
    /// <summary>
    /// Creates a package owned by ownerGuid with the proposed id and stamps the package default
    /// tagged values on it. This method does no lookup of its own before creating.
    /// </summary>
    internal static IMyPackage CreatePackage(IWeltaTroFacade weltaTroFacade, string ownerGuid, string proposedGuid)
    {
        var result = weltaTroFacade.CreateNewModelObject<IMyPackage>(Identifier.Create(ownerGuid), Identifier.Create(proposedGuid));
        AddDefaultTaggedValues(result);
        return result;
    }

    /// <summary>
    /// Entry point with cleanup enabled. Item1 holds the classes written for the passed values
    /// themselves. Item2 holds those plus every class written for nested optional properties, since
    /// SerializeSingle puts nested results only into its affected list.
    /// </summary>
    internal static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> Serialize(IMyNamedElement rootElement, IWeltaTroFacade weltaTroFacade, params object[] dataList)
    {
        return Serialize(rootElement, weltaTroFacade, false, dataList);
    }

    /// <summary>
    /// suppressClean is true for the recursive calls made per collection item. Deletion of stale
    /// classes therefore runs once, after the whole collection, against everything written for it
    /// rather than after each item.
    /// </summary>
    private static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> Serialize(IMyNamedElement rootElement, IWeltaTroFacade weltaTroFacade, bool suppressClean, params object[] dataList)
    {
        List<IMyNamedElement> resultMainElements = new();
        List<IMyNamedElement> affectedMainElements = new();
        // Each entry of dataList is handled separately. resultMainElements keeps growing across
        // entries, so a later cleanup also spares the classes written for earlier entries.
        for (int i = 0; i < dataList.Length; i++)
        {
            object data = dataList[i];
            Type dType = data.GetType();
            if (dType.IsArray)
            {
                Array array = (Array)data;
                foreach (object single in array)
                {
                    // Each item goes through a one-element call in which i is 0. Items of one
                    // array therefore get no position part in their id and are told apart only by
                    // the TargetName value.
                    Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> tuple = Serialize(rootElement, weltaTroFacade, true, single);
                    resultMainElements.AddRange(tuple.Item1);
                    affectedMainElements.AddRange(tuple.Item2);
                }
                // The element type replaces the array type so the cleanup below looks for the
                // items' stereotype. An empty array yields no results, so with a primary attribute
                // every class of that stereotype under the root is deleted.
                dType = dType.GetElementType()!;
            }
            else if (data is IEnumerable enumerable)
            {
                foreach (object single in enumerable)
                {
                    Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> tuple = Serialize(rootElement, weltaTroFacade, true, single);
                    resultMainElements.AddRange(tuple.Item1);
                    affectedMainElements.AddRange(tuple.Item2);
                }
                // A second enumeration peeks at the first item to learn the runtime type for
                // cleanup. With no items, or a null first item, the first generic argument is
                // used, e.g. List<Foo> gives Foo. A non-generic empty collection keeps its own
                // type.
                IEnumerator enumerator = enumerable.GetEnumerator();
                if (enumerator.MoveNext() && enumerator.Current != null)
                {
                    dType = enumerator.Current.GetType()!;
                }
                else
                {
                    Type firstGeneric = dType.GenericTypeArguments.FirstOrDefault();
                    if (firstGeneric != null)
                    {
                        dType = firstGeneric;
                    }
                }
            }
            else
            {
                // Position is omitted for the first entry and is the index for later ones. For
                // example, Serialize(root, f, a, b) gives a no position part and b position 1, so
                // two values of one type do not share one id.
                Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> tuple = SerializeSingle(rootElement, weltaTroFacade, data, suppressClean, i <= 0 ? null : i);
                resultMainElements.AddRange(tuple.Item1);
                affectedMainElements.AddRange(tuple.Item2);
            }
            // Stereotype resolution here must match SerializeSingle and DeserializeSingle: the
            // attribute's Description, or the type's full name when the Description is missing or
            // empty.
            ModelInfoAttribute? packageChildAttribute = dType.GetCustomAttribute<ModelInfoAttribute>();

            string? expectedStereotype = packageChildAttribute?.Description;
            if (string.IsNullOrEmpty(expectedStereotype))
            {
                expectedStereotype = dType.FullName;
            }

            // Only primary types are cleaned. The query is materialized with ToList before
            // deleting, so the owned-element collection is not enumerated while it changes.
            if (!suppressClean && packageChildAttribute != null && packageChildAttribute.IsPrimary && !string.IsNullOrEmpty(expectedStereotype))
            {
                foreach (IMyUmlElement element in rootElement.OwnedElements.Where(e => e.HasStereotype(expectedStereotype!, StringComparison.Ordinal) && !resultMainElements.Contains<IMyUmlElement>(e)).ToList())
                {
                    element.Delete();
                }
            }
        }
        return new Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>>(resultMainElements, affectedMainElements);
    }

    /// <summary>
    /// Finds or creates the class for one object under rootElement and makes sure it carries the
    /// stereotype and the computed name, then writes its marked properties. The returned class is
    /// in both lists, while nested classes appear only in the affected list.
    /// </summary>
    private static Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> SerializeSingle(IMyNamedElement rootElement, IWeltaTroFacade weltaTroFacade, object data, bool suppressClean, int? position = null)
    {
        Type dataType = data.GetType();
        List<IMyNamedElement> affectedMainElements = new();
        List<IMyNamedElement> resultMainElements = new();

        ModelInfoAttribute? packageChildAttribute = dataType.GetCustomAttribute<ModelInfoAttribute>();

        string? expectedStereotype = packageChildAttribute?.Description;
        if (string.IsNullOrEmpty(expectedStereotype))
        {
            expectedStereotype = dataType.FullName;
        }
        // The id is built from the class-marker constant, the root id, the attribute Title, the
        // TargetName property value and the position. Reusing the class on a later run needs those
        // parts to stay the same.
        string guid = GuidForElement("{A35DE333-118A-4EFF-A1E3-CEF351CD6551}", rootElement.Identifier.Id, data, packageChildAttribute, position);

        var expectedElements = FindMatchingElements(rootElement, expectedStereotype, guid);
        // SingleOrDefault throws if more than one class under the root has this stereotype and
        // this id.
        var pec = expectedElements.SingleOrDefault();
        if (pec == null)
        {
            // A new class gets the computed id and is owned by the root. Defaults are stamped only
            // here, so an existing class keeps its tagged values.
            pec = weltaTroFacade.CreateNewModelObject<IMyClass>(Identifier.Create(rootElement.Identifier.Id), Identifier.Create(guid));
            AddDefaultTaggedValues(pec);
        }
        // Stereotype and name are set only when they differ, which leaves an already matching
        // class untouched.
        if (!pec.HasStereotype(expectedStereotype, StringComparison.Ordinal))
        {
            pec.AddStereotype(expectedStereotype);
        }

        string possibleName = GetPossibleName(packageChildAttribute, data, dataType);
        if (pec.Name != possibleName)
        {
            pec.Name = possibleName;
        }

        // Only properties marked with PropertySourceAttribute are written; all others are ignored.
        foreach (PropertyInfo prop in dataType.GetProperties())
        {
            PropertySourceAttribute? packagePropertyAttribute = prop.GetCustomAttribute<PropertySourceAttribute>();
            if (packagePropertyAttribute != null)
            {
                // make sure we do not crash when null is passed
                string? value = "";
                // A null value, optional or not, is stored as an empty attribute value instead of
                // being skipped or recursed into.
                object? propVal = prop.GetValue(data);
                if (propVal != null)
                {
                    if (packagePropertyAttribute.IsOptional)
                    {
                        // suppressClean is passed on: a single parent removes its stale nested
                        // elements, while a parent saved as one item of a list keeps the nested
                        // elements written for its siblings.
                        Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>> tuple = Serialize(rootElement, weltaTroFacade, suppressClean, propVal);
                        affectedMainElements.AddRange(tuple.Item2);
                        foreach (IMyNamedElement elementToLink in tuple.Item1)
                        {
                            ModelInfoAttribute? attib = elementToLink.GetType().GetCustomAttribute<ModelInfoAttribute>();

                            // An existing outgoing dependency that points at this class is
                            // reused. Otherwise a new one is created with an id derived from the
                            // nested element's id.
                            IMyDependency? dep = elementToLink.Outgoings.OfType<IMyDependency>().FirstOrDefault(dep => dep.Target.Identifier.Id == pec.Identifier.Id);
                            if (dep == null)
                            {
                                string linkGuid = GuidForElement("{0732698E-8FC3-4FF0-8B18-AA4EABED4383}", elementToLink.Identifier.Id, elementToLink, attib);
                                dep = weltaTroFacade.CreateNewModelObject<IMyDependency>(Identifier.Create(rootElement.Identifier.Id), Identifier.Create(linkGuid));
                                AddDefaultTaggedValues(dep);
                            }
                            // The nested class is the source and this class the target. The source
                            // end is made navigable and the target end is not, with matching
                            // tagged values on each end.
                            dep.SetConnectedElements(elementToLink, pec);
                            dep.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == elementToLink).IsNavigable = true;
                            dep.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == elementToLink).AddOrUpdateTaggedValue("EA Specifics 1.0::SourceStyle", "Navigable");
                            dep.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == pec).IsNavigable = false;
                            dep.OwnedEnds.OfType<IMyConnectorEnd>().Single(e => e.ConnectedElement == pec).AddOrUpdateTaggedValue("EA Specifics 1.0::DestStyle", "Unspecified");
                            // The dependency is named from the nested class's runtime type and its
                            // attribute, using the same rules as class names.
                            string possibleNameWithSource = GetPossibleName(attib, elementToLink, elementToLink.GetType());
                            if (dep.Name != possibleNameWithSource)
                            {
                                dep.Name = possibleNameWithSource;
                            }
                        }
                        // continue skips AddOrUpdateProperty, so a non-null optional property gets
                        // no attribute on this class; only the dependency records it.
                        continue;

                    }
                    else
                    {
                        // Non-optional values are stored as their ToString text, which
                        // DeserializeSingle parses back according to the property type.
                        value = propVal.ToString();
                    }
                }
                AddOrUpdateProperty(weltaTroFacade, pec, packagePropertyAttribute.Name, value);
            }
        }

        resultMainElements.Add(pec);
        affectedMainElements.Add(pec);
        return new Tuple<IEnumerable<IMyNamedElement>, IEnumerable<IMyNamedElement>>(resultMainElements, affectedMainElements);
    }

    /// <summary>
    /// Picks the display name from the attribute's FieldNames. Every listed property is checked in
    /// order and the last one with a non-empty string wins. For FieldNames {"Id","Title"} with
    /// Title "Pump" the name is "Pump"; with an empty Title it is the Id text. Without any hit the
    /// type name is used.
    /// </summary>
    private static string GetPossibleName(ModelInfoAttribute? classAttribute, object data, Type dType)
    {
        string? possibleName = null;
        if (classAttribute != null)
        {
            foreach (string attributeName in classAttribute.FieldNames)
            {
                PropertyInfo? propInf = dType.GetProperty(attributeName);
                if (propInf != null)
                {
                    object? maybeName = propInf.GetValue(data);
                    if (maybeName != null)
                    {
                        string? nameAsString = maybeName.ToString();
                        if (!string.IsNullOrEmpty(nameAsString))
                        {
                            possibleName = nameAsString;
                        }
                    }
                }
            }
        }
        if (possibleName == null)
        {
            possibleName = dType.Name;
        }
        // Names are cut to 254 characters, so a 300-character value keeps only its first 254.
        if (possibleName.Length > 254)
        {
            possibleName = possibleName.Substring(0, 254);
        }

        return possibleName;
    }

    /// <summary>
    /// Returns a lazy query over the root's direct classes with an ordinal stereotype match,
    /// optionally narrowed to one id. Each enumeration reevaluates it against the current model.
    /// </summary>
    private static IEnumerable<IMyClass> FindMatchingElements(IMyNamedElement rootElement, string expectedStereotype, string? expectedGuid = null)
    {
        IEnumerable<IMyClass> possibleExpectedElements = rootElement.OwnedElements.OfType<IMyClass>().Where(p => p.HasStereotype(expectedStereotype, StringComparison.Ordinal));
        if (!string.IsNullOrEmpty(expectedGuid))
        {
            return possibleExpectedElements.Where(pec => pec.Identifier.Id == expectedGuid);
        }
        return possibleExpectedElements;
    }

    /// <summary>
    /// The distinctive constant keeps ids of different element kinds apart even when the other
    /// parts are equal. Parts are added in a fixed order: constant, related id, Title, TargetName
    /// value, position. An empty Title or TargetName value is left out.
    /// </summary>
    private static string GuidForElement(string distinctiveGuid, string relatedElementGuid, object element, ModelInfoAttribute? classAttribute, int? position = null)
    {
        var guidParts = new List<string>
        {
            distinctiveGuid,
            relatedElementGuid
        };

        if (classAttribute != null)
        {
            if (!string.IsNullOrEmpty(classAttribute.Title))
            {
                guidParts.Add(classAttribute.Title!);
            }

            if (!string.IsNullOrEmpty(classAttribute.TargetName))
            {
                PropertyInfo? propInf = element.GetType().GetProperty(classAttribute.TargetName!);
                if (propInf != null)
                {
                    string? distinctionVal = propInf.GetValue(element)?.ToString();
                    if (!string.IsNullOrEmpty(distinctionVal))
                    {
                        guidParts.Add(distinctionVal);
                    }
                }
            }
        }

        if (position.HasValue)
        {
            guidParts.Add(position.Value.ToString());
        }

        return GuidGenerator.GetGuid(guidParts.ToArray());
    }

    /// <summary>
    /// OfType drops results that are not of type T, so the element type resolved by the non-generic
    /// overload must be T itself.
    /// </summary>
    internal static IEnumerable<T> Deserialize<T>(ILogger logger, IMyNamedElement rootElement) where T : new()
    {
        return Deserialize(logger, rootElement, typeof(T)).OfType<T>();
    }

    internal static IEnumerable Deserialize(ILogger logger, IMyNamedElement rootElement, Type dType)
    {
        if (dType.IsArray)
        {
            // Element type is taken from the array or from the first generic argument. The result
            // list is typed to it so OfType<T> accepts it; an array property gets a copy as array.
            return DeserializeSingle(logger, rootElement, dType.GetElementType()!);
        }
        // Non-array enumerables use their first generic argument; First throws for a non-generic
        // collection type.
        if (typeof(IEnumerable).IsAssignableFrom(dType))
        {
            return DeserializeSingle(logger, rootElement, dType.GetGenericArguments().First())!;
        }
        return DeserializeSingle(logger, rootElement, dType);
    }

    /// <summary>
    /// Builds a List of dType with one entry per class under the root that has the type's
    /// stereotype, in model order. Matching is by stereotype only, so every such class is returned
    /// regardless of its links.
    /// </summary>
    private static IEnumerable DeserializeSingle(ILogger logger, IMyNamedElement rootElement, Type dType)
    {
        ModelInfoAttribute? packageChildAttribute = dType.GetCustomAttribute<ModelInfoAttribute>();

        string? expectedStereotype = packageChildAttribute?.Description;
        if (string.IsNullOrEmpty(expectedStereotype))
        {
            expectedStereotype = dType.FullName;
        }

        var expectedElements = FindMatchingElements(rootElement, expectedStereotype!, null);

        // Count runs the lazy query once to get the capacity, and ToList runs it again.
        IList resultList = (Activator.CreateInstance(typeof(List<>).MakeGenericType(dType), expectedElements.Count()) as IList)!;
        var expectedElementlist = expectedElements.ToList();
        for (int i = 0; i < expectedElementlist.Count(); i++)
        {
            var modelElement = expectedElementlist[i];
            object deserializedElement = DeserializeSingle(logger, rootElement, dType, modelElement);
            resultList.Add(deserializedElement);
        }

        return resultList;
    }

    /// <summary>
    /// Creates the object through its parameterless constructor. With no model element, that blank
    /// object is returned as is.
    /// </summary>
    private static object DeserializeSingle(ILogger logger, IMyNamedElement rootElement, Type dType, IMyClass? modelElement)
    {
        object result = Activator.CreateInstance(dType)!;
        if (modelElement == null)
        {
            return result;
        }

        foreach (PropertyInfo prop in dType.GetProperties())
        {
            PropertySourceAttribute? packagePropertyAttribute = prop.GetCustomAttribute<PropertySourceAttribute>();
            if (packagePropertyAttribute != null)
            {
                if (prop.PropertyType == typeof(string))
                {
                    prop.SetValue(result, GetPropertyValue(modelElement.OwnedAttributes, packagePropertyAttribute.Name));
                }
                if (prop.PropertyType == typeof(bool))
                {
                    // When parsing fails, including for a missing attribute read as an empty
                    // string, x is false and false is written.
                    var success = bool.TryParse(GetPropertyValue(modelElement.OwnedAttributes, packagePropertyAttribute.Name), out bool x);
                    prop.SetValue(result, x);
                }
                else if (prop.PropertyType == typeof(Identifier))
                {
                    prop.SetValue(result, Identifier.Create(GetPropertyValue(modelElement.OwnedAttributes, packagePropertyAttribute.Name)));
                }
                else if (prop.PropertyType.IsEnum)
                {
                    prop.SetValue(result, GetPropertyEnumValue(modelElement.OwnedAttributes, prop.PropertyType, packagePropertyAttribute.Name));
                }
                else if (prop.PropertyType == typeof(ModelPackageInfo))
                {
                    prop.SetValue(result, ModelPackageInfo.Parse(GetPropertyValue(modelElement.OwnedAttributes, packagePropertyAttribute.Name)));
                }
                else if (prop.CanWrite)
                {
                    if (packagePropertyAttribute.IsOptional)
                    {
                        // The nested type is read back from all classes of its stereotype under
                        // the same root, not only from those linked to this class by a dependency.
                        IEnumerable? values = Deserialize(logger, rootElement, prop.PropertyType);
                        if (values != null)
                        {
                            // The List result is copied into a new array of the element type,
                            // since a List cannot be assigned to an array property.
                            if (prop.PropertyType.IsArray)
                            {
                                ICollection valueCollection = (ICollection)values;
                                Array valueArray = Array.CreateInstance(prop.PropertyType.GetElementType()!, valueCollection.Count);
                                valueCollection.CopyTo(valueArray, 0);
                                prop.SetValue(result, valueArray);
                            }
                            else if (typeof(IEnumerable).IsAssignableFrom(prop.PropertyType))
                            {
                                prop.SetValue(result, values);
                            }
                            else
                            {
                                // A single-valued property takes the first match. With no match it
                                // keeps the value set by the constructor.
                                var valueEnumerator = values.GetEnumerator();
                                if (valueEnumerator.MoveNext())
                                {
                                    prop.SetValue(result, valueEnumerator.Current);
                                }
                            }
                        }
                        continue;
                    }
                    else
                    {
                        // Other writable non-optional properties receive the raw attribute text.
                        prop.SetValue(result, GetPropertyValue(modelElement.OwnedAttributes, packagePropertyAttribute.Name));
                    }
                }
                else
                {
                    // Read-only marked properties are logged and skipped instead of failing the
                    // whole object.
                    logger.LogWarning("Can not write to Property {TypeFullName}.{PropName} as it has no setter. Ignoring property.", dType.FullName!, prop.Name);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Fixed tagged values for relationships. Callers apply these overloads only right after
    /// creating an element, so values on existing elements are not reset.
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
    /// Defaults for a new attribute, applied in AddOrUpdateProperty before the attribute is
    /// attached to its class.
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
    /// Defaults for a newly created classifier.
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
    /// Package defaults, applied by CreatePackage.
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
    /// Returns the Default of the first attribute with this exact name, or an empty string when
    /// none exists. A missing attribute therefore reads the same as an empty one.
    /// </summary>
    internal static string GetPropertyValue(IEnumerable<IMyProperty> ownedAttributes, string name)
    {
        IMyProperty? attribute = ownedAttributes.FirstOrDefault(a => a.Name == name);
        if (attribute != null)
        {
            return attribute.Default;
        }

        return "";
    }

    /// <summary>
    /// Old status names are translated for PackageStatus only: "Valid" becomes "Ok" and "Invalid"
    /// becomes "Unresolved" before parsing.
    /// </summary>
    internal static object GetPropertyEnumValue(IEnumerable<IMyProperty> ownedAttributes, Type enumType, string name)
    {
        var propVal = GetPropertyValue(ownedAttributes, name);
        if (!string.IsNullOrEmpty(propVal) && enumType == typeof(PackageMetadata.PackageStatus))
        {
            //backwards compatibility
            if (propVal == "Valid")
            {
                propVal = "Ok";
            }
            else if (propVal == "Invalid")
            {
                propVal = "Unresolved";
            }
        }
        object? result;
        // Enum.TryParse is case sensitive here and also accepts numeric text. Anything else,
        // including an empty value, falls back to the first value returned by Enum.GetValues.
        if (Enum.TryParse(enumType, propVal, out result))
        {
            return result;
        }
        return Enum.GetValues(enumType).GetValue(0)!;
    }

    /// <summary>
    /// Updates the attribute with this name or creates it. A new attribute gets an id built from
    /// the attribute constant, the owner id and the name, so its parts depend only on the class and
    /// the name.
    /// </summary>
    private static void AddOrUpdateProperty(IWeltaTroFacade weltaTroFacade, IMyClassifier ownerClass, string name, string value)
    {
        IMyProperty? iProp = ownerClass.OwnedAttributes.FirstOrDefault(a => a.Name == name);
        if (iProp == null)
        {
            string baGuid = "{307713AD-DD84-490B-8D54-A1697F49C616}";
            iProp = weltaTroFacade.CreateNewModelObject<IMyProperty>(Identifier.Create(ownerClass.Identifier.Id), Identifier.Create(GuidGenerator.GetGuid(baGuid, ownerClass.Identifier.Id, name)));
            AddDefaultTaggedValues(iProp);
            ownerClass.AddAttribute(iProp);
        }
        // TypeString, name and value are rewritten on every call, also for an existing attribute.
        iProp.AddOrUpdateTaggedValue("EA Specifics 1.0::TypeString", "String");
        iProp.Name = name;
        iProp.Default = value;

    }
}

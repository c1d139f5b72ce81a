using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.MetaData.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.WeltaTro.ModelTyping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using IntermediateReference = MelteBex.WeltaTro.Contracts.IntermediateReference;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.WeltaTro.Extensions
{
    public static class IntermediateObject_UmlAndModelReaderOrientedExtensions
    {

        /// <summary>
        /// Converts the stored object type string into the enum T for the object's model type.
        /// </summary>
        public static T GetType<T>(this IReadOnlyIntermediateObject intermediateObject) where T : System.Enum
        {
            return (T)ObjectTypeExtension.ToObjectType<T>(intermediateObject.MetaInfo.GetModelObjectTypeString(), intermediateObject.ModelType);
        }

        public static AllUmlTypes GetUmlType(this IReadOnlyIntermediateObject intermediateObject)
        {
            return intermediateObject.MetaInfo.GetUmlType();
        }

        public static string GetUmlTypeString(this IReadOnlyIntermediateObject intermediateObject)
        {
            return intermediateObject.MetaInfo.GetUmlTypeString();
        }

        public static AllUmlTypes GetUmlType(this IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetUmlTypeString().ToUmlType();
        }

        public static string GetUmlTypeString(this IReadOnlyMetaInfo metaInfo)
        {
            var modelObjectTypeString = metaInfo.GetModelObjectTypeString();
            // Any string not in AllUmlTypes is reported as "fail" rather than passed through, so
            // callers always get either a known type name or "fail".
            return MyUmlTypeExtension.DoesAllUmlTypesContain(modelObjectTypeString) ? modelObjectTypeString : "fail";
        }

        public static void SetUmlType(this MetaInfoBuilder metaInfoBuilder, AllUmlTypes umlType)
        {
            metaInfoBuilder.SetUmlTypeInternal(umlType.ToStringFast());
        }

        public static void SetUmlType(this MetaInfoBuilder metaInfoBuilder, string umlType)
        {
            // Unknown type names are stored as "fail", never as the raw input.
            var type = MyUmlTypeExtension.DoesAllUmlTypesContain(umlType) ? umlType : "fail";
            metaInfoBuilder.SetUmlTypeInternal(type);
        }

        private static void SetUmlTypeInternal(this MetaInfoBuilder builder, string type)
        {
            // Setting a UML type also switches the model kind to the class model kind. The two
            // tags are always written together.
            builder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelKindKey, MintLikeStructureMetaInfoProperties.ClassModelKind);
            builder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelObjectTypeKey, type.FromStringPool());
        }

        public static IIntermediateObject WithUmlType(this IIntermediateObject io, AllUmlTypes umlType)
        {
            return io.WithUmlType(umlType.ToStringFast());
        }

        public static IIntermediateObject WithUmlType(this IIntermediateObject io, string umlType)
        {
            var mib = io.MetaInfo.ToBuilder();
            mib.SetUmlType(umlType);
            // Returns a new object with copied properties and tags, leaving the original
            // unchanged.
            return new IntermediateObject(mib.ToMetaInfo(), io.Identifier, io.PropertyBag.ToArray(), io.Tags.ToArray());
        }

        public static AllSysMLTypes GetSysMLType(this IReadOnlyIntermediateObject intermediateObject)
        {
            return intermediateObject.MetaInfo.GetSysMLType();
        }

        public static string GetSysMLTypeString(this IReadOnlyIntermediateObject intermediateObject)
        {
            return intermediateObject.MetaInfo.GetSysMLTypeString();
        }

        public static AllSysMLTypes GetSysMLType(this IReadOnlyMetaInfo metaInfo)
        {
            return metaInfo.GetSysMLTypeString().ToSysMLType();
        }

        public static string GetSysMLTypeString(this IReadOnlyMetaInfo metaInfo)
        {
            var modelObjectTypeString = metaInfo.GetModelObjectTypeString();
            // As with the UML variant, anything not in AllSysMLTypes becomes "fail".
            return modelObjectTypeString.DoesAllSysMLTypesContain() ? modelObjectTypeString : "fail";
        }

        public static void SetSysMLType(this MetaInfoBuilder metaInfoBuilder, AllSysMLTypes sysMLType)
        {
            metaInfoBuilder.SetSysMLTypeInternal(sysMLType.ToStringFast());
        }

        public static void SetSysMLType(this MetaInfoBuilder metaInfoBuilder, string sysMLType)
        {
            var type = sysMLType.DoesAllSysMLTypesContain() ? sysMLType : "fail";
            metaInfoBuilder.SetSysMLTypeInternal(type);
        }

        public static void SetModelType(this MetaInfoBuilder metaInfoBuilder, ModelType modelType)
        {
            metaInfoBuilder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelKindKey, modelType.ToStringFast());
        }

        private static void SetSysMLTypeInternal(this MetaInfoBuilder builder, string type)
        {
            // Setting a SysML type also sets the model kind to SysML/KerML, overwriting any UML
            // kind.
            builder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelKindKey, SysMLOrKermlMetaInfoProperties.SysMLorKermlKindValue);
            builder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelObjectTypeKey, type.FromStringPool());
        }

        public static IIntermediateObject WithSysMLType(this IIntermediateObject io, AllSysMLTypes sysMLType)
        {
            return io.WithSysMLType(sysMLType.ToStringFast());
        }

        public static IIntermediateObject WithSysMLType(this IIntermediateObject io, string sysMLType)
        {
            var mib = io.MetaInfo.ToBuilder();
            mib.SetSysMLType(sysMLType);
            return new IntermediateObject(mib.ToMetaInfo(), io.Identifier, io.PropertyBag.ToArray(), io.Tags.ToArray());
        }

        private const string CreatedByConversionValue = "CreatedByConversion";
        private static readonly Regex QualifierPrefixRegex = new Regex(@"[^/\.]+?(\.|/)", RegexOptions.Compiled);

        private static readonly string SysMLPrefix = "SysML:";
        private static readonly string KerMLPrefix = "KerML:";

        public static bool HasSysMLOrKerMLPrefix(this string typeString)
        {
            return typeString != null && ( typeString.StartsWith(KerMLPrefix) || typeString.StartsWith(SysMLPrefix) );
        }

        public static AllSysMLTypes SysMLTypeFromEAObjectType(this IReadOnlyMetaInfo metaInfo)
        {
            var objType = metaInfo.GetInfoTag("ot");
            return SysMLTypeFromEaTypeString(objType);
        }

        public static AllSysMLTypes SysMLTypeFromEAConnectorType(this IReadOnlyMetaInfo metaInfo)
        {
            var objType = metaInfo.GetInfoTag("ct");
            return SysMLTypeFromEaTypeString(objType);
        }

        public static AllSysMLTypes SysMLTypeFromEaTypeString(string objType)
        {
            // A null or empty type maps to the _null member instead of being parsed.
            if (string.IsNullOrEmpty(objType))
            {
                return AllSysMLTypes.None;
            }

            // At most one of the two prefixes is removed; the rest of the string must match a
            // SysML type name.
            if (objType.StartsWith(SysMLPrefix))
            {
                objType = objType.Substring(SysMLPrefix.Length);
            }

            else if (objType.StartsWith(KerMLPrefix))
            {
                objType = objType.Substring(KerMLPrefix.Length);
            }

            return objType.ToSysMLType();
        }

        public static bool IsCreatedByConversion(this IReadOnlyMetaInfo metaInfo)
        {
            return CreatedByConversionValue == metaInfo.GetInfoTag(MintLikeStructureMetaInfoProperties.ModelOriginKey);
        }

        public static void SetCreatedByConversion(this MetaInfoBuilder metaInfoBuilder)
        {
            metaInfoBuilder.AddOrUpdateInfoTag(MintLikeStructureMetaInfoProperties.ModelOriginKey, CreatedByConversionValue);
        }

        public static bool ConvertToMyUmlInstanceOf(this IntermediateObjectBuilder io, string umlTypeString)
        {
            // Returns false and leaves the builder untouched for an unknown type name.
            if (!MyUmlTypeExtension.DoesAllUmlTypesContain(umlTypeString))
            {
                return false;
            }

            io.MetaInfo.SetUmlType(umlTypeString);

            // Defaults overwrite any existing values for the same properties, unlike
            // AddMyUmlDefaults.
            var defaultValues = ModelTypeDefinitions.Uml.GetPropertyDefinitions(umlTypeString, true);
            foreach (var valuePropertyDefinition in defaultValues)
            {
                io.AddOrUpdateProperty(valuePropertyDefinition.BagName, valuePropertyDefinition.Namespace,
                    valuePropertyDefinition.Default);
            }

            return true;
        }

        public static void ConvertToMyUmlInstanceOf(this IntermediateObjectBuilder io, AllUmlTypes umlType)
        {
            io.ConvertToMyUmlInstanceOf(umlType.ToStringFast());
        }

        public static void AddMyUmlDefaults(this IntermediateObjectBuilder io)
        {
            var umlType = io.MetaInfo.GetUmlTypeString();
            var defaultValues = ModelTypeDefinitions.Uml.GetPropertyDefinitions(umlType, true);
            foreach (var valuePropertyDefinition in defaultValues)
            {
                var existingVal = io.GetProperty(valuePropertyDefinition.BagName, valuePropertyDefinition.Namespace);
                // Only properties that are still empty are filled, so existing values are kept.
                if (existingVal == IntermediateProperty.Empty)
                {
                    io.AddOrUpdateProperty(valuePropertyDefinition.BagName, valuePropertyDefinition.Namespace,
                        valuePropertyDefinition.Default );
                }
            }
        }

        public static IEnumerable<string> GetAllStereotypes(this IReadOnlyIntermediateObject intermediateObject,
            IModelReader sourceRepository)
        {
            // Collects the short names of all realized stereotypes plus the object's primary
            // stereotype tag. Union removes duplicates, so the primary one appears once, and null
            // or empty names are dropped.
            var allStereotypes = sourceRepository.GetOutReferences(intermediateObject,
                    ReferenceData.XmiGroupNames.realizes.ToStringFast())
                .Select(sourceRepository.GetObject)
                .Select(stereotype => stereotype?.GetPropertyValue(MintLikeStructureMetaInfoProperties.DescriptionNameKey, MintLikeStructureMetaInfoProperties.DescriptionPath))
                .Union(new[] { intermediateObject.GetTagValue(MessageParameters.stpKey) }).Where(stereotypeName => !string.IsNullOrEmpty(stereotypeName)).ToList();
            return allStereotypes;
        }

        public static bool HasStereotype(this IReadOnlyIntermediateObject intermediateObject, IModelReader sourceRepository, string name)
        {
            var allStereotypes = sourceRepository.GetOutReferences(intermediateObject,
                    ReferenceData.XmiGroupNames.realizes.ToStringFast())
                .Select(sourceRepository.GetObject)
                .Where(stereotype => stereotype is {} && stereotype.GetPropertyValue(MintLikeStructureMetaInfoProperties.DescriptionNameKey, MintLikeStructureMetaInfoProperties.DescriptionPath, "")
                        .Equals(name));
            // The null check in the Where already removes nulls, so this is true when at least one
            // realized stereotype has a matching name.
            return allStereotypes.Any(stereotype => stereotype is {});
        }
        public static bool HasStereotypeByFqn(this IReadOnlyIntermediateObject intermediateObject, IModelReader sourceRepository, string fqName)
        {
            // Matches on the stored fully qualified name rather than the short name used by
            // HasStereotype.
            var allStereotypes = sourceRepository.GetOutReferences(intermediateObject,
                    ReferenceData.XmiGroupNames.realizes.ToStringFast())
                .Select(sourceRepository.GetObject)
                .Where(stereotype => stereotype is {} && stereotype.GetPropertyValue(MintLikeStructureMetaInfoProperties.DescriptionReferenceKey,
                        MintLikeStructureMetaInfoProperties.InformationPath, "")
                    .Equals(fqName));
            return allStereotypes.Any(stereotype => stereotype is {});
        }

        public static bool HasTaggedValueWithGuidPrefix(this IReadOnlyIntermediateObject intermediateObject, string guidPrefix)
        {
            if (string.IsNullOrEmpty(guidPrefix))
                return false;
            // Only extended tags carry a Guid; plain tags are never matched. The prefix match
            // ignores case.
            return intermediateObject.Tags.OfType<IntermediateTagExt>().Any(tag => tag.Guid.StartsWith(guidPrefix, System.StringComparison.OrdinalIgnoreCase));

        }
        public static void AddTagsOfStereotype(this IntermediateObjectBuilder objectToApplyTo, IModelReader sourceRepository, string stereotypeFqName)
        {
            
            // Only a qualified name can be resolved to a stereotype definition; anything else adds
            // no tags.
            if (string.IsNullOrEmpty(stereotypeFqName) || !stereotypeFqName.Contains("::")) return;
            var stereotypeId = Identifier.Create("...c:" + stereotypeFqName + "...f");
            var stereotype = sourceRepository?.GetObject(stereotypeId);
            if (stereotype == null) return;
            var stereotypeData = sourceRepository?.GetOwnedObjects(stereotypeId)!;
            // Only the owned properties of the stereotype become tagged values; other owned
            // elements and null entries are skipped.
            foreach (var ownedProperty in stereotypeData.Where(owned => owned is { } && owned.GetUmlType() == AllUmlTypes.Property))
            {

                objectToApplyTo.AddTaggedValue(ownedProperty);
            }
        }

        public static void AddTaggedValue(this IntermediateObjectBuilder objectToApplyTo, IReadOnlyIntermediateObject taggedValueDefinition)
        {
            if (taggedValueDefinition is null)
            {
                return;
            }

            var (tagName, tagValue, taggedValue) =
                ResolveTaggedValue(taggedValueDefinition, objectToApplyTo.Identifier);
            if (taggedValue is not null)
            {
                objectToApplyTo.AddOrUpdateTag(taggedValue);
            }
            else
            {
                objectToApplyTo.AddOrUpdateTag(tagName, tagValue);
            }
        }

        public static IIntermediateObject AddTaggedValue(this IIntermediateObject objectToApplyTo,
            IReadOnlyIntermediateObject taggedValueDefinition)
        {
            if (taggedValueDefinition is null)
            {
                return objectToApplyTo;
            }

            var (tagName, tagValue, taggedValue) =
                ResolveTaggedValue(taggedValueDefinition, objectToApplyTo.Identifier);
            if (taggedValue is not null)
            {
                return objectToApplyTo.AddTag(taggedValue);
            }

            return objectToApplyTo.AddOrUpdateTag(tagName, tagValue);
        }

        /// <summary>
        /// Without a guid in the definition this returns a plain name/value pair and no extended
        /// tag. With a guid, the tag guid is derived from that guid and the owner identifier, so
        /// the same definition applied to two owners yields two distinct guids.
        /// </summary>
        private static (string tagName, string tagValue, IntermediateTagExt? taggedValue) ResolveTaggedValue(
            IReadOnlyIntermediateObject taggedValueDefinition, Identifier ownerIdentifier)
        {
            var guid = taggedValueDefinition.GetTagValue("...tg...", "");
            var tagName = taggedValueDefinition.GetTagValue("...tn...", "");
            var tagValue = taggedValueDefinition.GetPropertyValue("...tv...", "...tp...", "");
            if (string.IsNullOrWhiteSpace(guid))
            {
                return (tagName, tagValue, null);
            }

            var extraInfo = taggedValueDefinition.GetTagValue("...tx...", "");
            var isFlagSet = taggedValueDefinition.GetTagValue("...tf...", "") == "...t...";
            var tagGuid = GuidGenerator.GetTaggedValueGuid(guid, (string)ownerIdentifier);
            // Notes precedence: extra info wins over the flag, and with neither the notes stay
            // null.
            var notes = string.IsNullOrWhiteSpace(extraInfo)
                ? (isFlagSet ? "...n..." : null)
                : "...x:" + extraInfo + "...";
            var taggedValue = IntermediateTagExt.Create(tagName, tagValue, tagGuid, null, notes, false);
            return (tagName, tagValue, taggedValue);
        }

        public static void AddElements(this IModelView modelView, IEnumerable<IIntermediateElement> elements)
        {
            foreach (var element in elements)
            {
                // References are routed to AddReference and everything else is treated as an
                // object; a non-object element reaches AddObject as null.
                if (element is IntermediateReference reference)
                {
                    modelView.AddReference(reference.Source, reference.GroupName, reference.Target);
                }
                else
                {
                    modelView.AddObject(element as IIntermediateObject);
                }
            }
        }
        
        /// <summary>
        /// Applies the stereotypes and sets up the reference. Output needs to be enumerated to apply changes
        /// CAUTION: Provides an IEnumerator to allow using yield semantics.
        /// CONSuMER: !!! MAKE SURE CALL ToList() - OTHERWISE YOU WILL LOOSE INFORMATION
        /// </summary>
        /// <param name="objectToApplyTo"></param>
        /// <param name="sourceRepository"></param> The Source repository where we look up the stereotype data
        /// <param name="stereotypes"></param>
        /// <param name="includeTaggedValues"></param>
        /// <returns></returns>
        public static IEnumerable<IIntermediateElement> ApplyStereotypes(this IntermediateObjectBuilder objectToApplyTo, IModelReader sourceRepository, IEnumerable<string> stereotypes, bool includeTaggedValues)
        {
            // Only the first stereotype whose name does not start with "UML::" becomes primary.
            // For example, with ["UML::Foo", "A::B", "C::D"] only "A::B" gets the primary tag and
            // reference.
            bool primaryPending = true;
            foreach (var stereotype in stereotypes)
            {
                bool isPrimary = primaryPending && !stereotype.StartsWith("UML::", System.StringComparison.Ordinal);
                // ApplyStereotype is lazy; its tag update and yielded elements only happen while
                // this loop enumerates it, and this method is itself lazy, so nothing at all
                // happens until the caller enumerates the result.
                foreach (var element in objectToApplyTo.ApplyStereotype(sourceRepository, stereotype, isPrimary))
                {
                    yield return element;
                }
                
                // Tagged values are added after the stereotype's elements are yielded, so they are
                // only applied if the caller enumerates past this stereotype.
                if (includeTaggedValues)
                {
                    objectToApplyTo.AddTagsOfStereotype(sourceRepository, stereotype);
                }

                if (isPrimary)
                {
                    primaryPending = false;
                }
            }
            
        }
        /// <summary>
        /// Applies the stereotype and sets up <paramref name="isPrimary"/>. Output needs to be enumerated to apply changes
        /// CAUTION: Provides an IEnumerator to allow using yield semantics.
        /// CONSuMER: !!! MAKE SURE CALL ToList() - OTHERWISE YOU WILL LOOSE INFORMATION
        /// </summary>
        /// <param name="io"></param> The IntermediateObject to apply this stereotype to.
        /// <param name="sourceRepository"></param> The Source repository where we look up the stereotype data
        /// <param name="stereotypeFqName"></param> A qualified name identifying the stereotype
        /// <param name="isPrimary">not relevant to convert to intermediate, but used in target</param>
        public static IEnumerable<IIntermediateElement> ApplyStereotype(this IntermediateObjectBuilder io,
            IModelReader sourceRepository, string stereotypeFqName, bool isPrimary)
        {
            // The identifier is built from the qualified name alone, so applying the same
            // stereotype to many objects always targets the same stereotype object.
            var stereotypeIdentifier =  Identifier.Create( "...s:"+ stereotypeFqName + "...s");
            // Only a qualified name (containing "::") gets a stereotype object created; a plain
            // name still gets the realizes reference, to an identifier that may have no object
            // behind it.
            if (stereotypeFqName.Contains("::"))
            {
                var stereoType = sourceRepository?.GetObject(stereotypeIdentifier);
                // A missing stereotype is created on the fly and owned by the root, so the
                // realizes reference below has a target. A null repository always takes this path.
                if (stereoType is null)
                {
                    yield return
                        stereotypeIdentifier.CreateStereotype(
                            stereotypeFqName).ToIntermediateObject();
                    yield return new IntermediateReference(stereotypeIdentifier, ReferenceData.Instance.Root, "ownedObject");
                }
            }

            // The primary stereotype is recorded both as a tag on the object and as a separate
            // reference, in addition to the realizes reference every stereotype gets.
            if (isPrimary)
            {
                io.AddOrUpdateTag(MessageParameters.stpKey, stereotypeFqName);
                yield return new IntermediateReference(io.Identifier, stereotypeIdentifier, "...p...");
            }

            yield return new IntermediateReference(io.Identifier, stereotypeIdentifier, "realizes");
        }

        /// <summary>
        /// Creates a stereotype named <paramref name="stereotypeQualifiedName"/> with the Identifier given by <paramref name="stereotypeIdentifier"/>
        /// </summary>
        /// <param name="stereotypeIdentifier"></param>
        /// <param name="stereotypeQualifiedName"></param>
        /// <returns></returns>
        public static IntermediateObjectBuilder CreateStereotype(this Identifier stereotypeIdentifier,
            string stereotypeQualifiedName)
        {
            var mib = new MetaInfoBuilder();
            var stereotypeObject = new IntermediateObjectBuilder(mib, stereotypeIdentifier);
            // The regex strips every leading segment ending in "." or "/". For example
            // "Pkg.Sub/Name" becomes "Name". "::" is not a separator here.
            var shortName = QualifierPrefixRegex.Replace(stereotypeQualifiedName, string.Empty);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionNameKey,
                MintLikeStructureMetaInfoProperties.DescriptionPath, shortName);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionReferenceKey,
                MintLikeStructureMetaInfoProperties.InformationPath, stereotypeQualifiedName);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionValueKey,
                MintLikeStructureMetaInfoProperties.DescriptionPath, string.Empty);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.InformationAnnotationsKey,
                MintLikeStructureMetaInfoProperties.InformationPath, string.Empty);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.InformationQualifiedNameKey,
                MintLikeStructureMetaInfoProperties.InformationPath, string.Empty);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionTypeKey,
                MintLikeStructureMetaInfoProperties.DescriptionPath, "implementation-stereotype");
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.InformationScriptNameKey,
                MintLikeStructureMetaInfoProperties.InformationPath, "...i...");
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionValueTypeKey,
                MintLikeStructureMetaInfoProperties.DescriptionPath, string.Empty);
            stereotypeObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.DescriptionKindKey,
                MintLikeStructureMetaInfoProperties.DescriptionPath, string.Empty);

            // The type and origin are set on the builder after it is handed to the object, so the
            // returned object reflects them only if it keeps that same builder.
            mib.SetUmlType(AllUmlTypes.Stereotype);
            mib.SetCreatedByConversion();
            return stereotypeObject;
        }


        /// <summary>
        /// Returns an empty list when value is null or empty, so no value object or reference is
        /// created for a missing value.
        /// </summary>
        private static IEnumerable<IIntermediateElement> AddValueSpecificationInternal(
            this Identifier futureOwnerIdentifier, string value, string referenceGroupName,
            bool isReferenced, params string[] metaInfoTagsToAdd)
        {
            var valueSpecificationElements = new List<IIntermediateElement>();

            if (!string.IsNullOrEmpty(value))
            {
                // The id is derived from the owner and the group name, so calling this twice for
                // the same owner and group yields the same id rather than a duplicate object.
                var valueSpecificationId =
                    GuidGenerator.GetGuid((string)futureOwnerIdentifier, referenceGroupName);

                var valueSpecificationObject = AllUmlTypes.LiteralString.CreateObject(valueSpecificationId,
                    string.Empty, metaInfoTagsToAdd);

                valueSpecificationObject.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.ValueSpecificationValueKey,
                    MintLikeStructureMetaInfoProperties.ValueSpecificationPath, value);

                valueSpecificationElements.Add(valueSpecificationObject.ToIntermediateObject());

                // The owner link uses a "generalizes" reference from the value object to the
                // owner.
                valueSpecificationElements.Add(new IntermediateReference(valueSpecificationId,
                    futureOwnerIdentifier, "generalizes"));

                // Referenced specifications also get an owner-to-value reference under the group
                // name; owned ones rely on the link above alone.
                if (isReferenced)
                {
                    valueSpecificationElements.Add(new IntermediateReference(futureOwnerIdentifier, valueSpecificationId,
                        referenceGroupName));
                }
            }

            return valueSpecificationElements;
        }

        /// <summary>
        /// Decorates the <paramref name="futureOwnerIdentifier"/> in the sense that creates the object representing the value and sets up the reference between the object and the <paramref name="futureOwnerIdentifier"/>.
        /// </summary>
        /// <param name="futureOwnerIdentifier">The Identifier value of the object the value specification is attachted to.</param>
        /// <param name="referenceGroupName">The name of the reference (a typical example is "default value for attribute").</param>
        /// <param name="value">The value of the creted value specification object.</param>
        /// <param name="metaInfoTagsToAdd">The meta-info tags of the referenced value specification object.</param>
        /// <returns>The intermediate object representing the referenced value specification object.</returns>
        public static IEnumerable<IIntermediateElement> AddReferencedValueSpecification(
            this Identifier futureOwnerIdentifier, MyUmlReference referenceGroupName, string value, params string[] metaInfoTagsToAdd)
        {
            return futureOwnerIdentifier.AddValueSpecificationInternal(value, referenceGroupName.ToStringFast(), true, metaInfoTagsToAdd);
        }

        /// <summary>
        /// Decorates the <paramref name="futureOwnerIdentifier"/> in the sense that creates the object representing the value and sets up the containment underlying the construct.
        /// </summary>
        /// <param name="futureOwnerIdentifier">The Identifier value of the object the value specification is attachted to.</param>
        /// <param name="idDistinction">A substring appended to the value of <apramref name="futureOwnerIdentifier"/> resulting in a UNIQUE value for the new object Identifier.</param>
        /// <param name="value">The value of the creted value specification object.</param>
        /// <param name="metaInfoTagsToAdd">The meta-info tags of the referenced value specification object.</param>
        /// <returns>The intermediate object representing the referenced value specification object.</returns>
        public static IEnumerable<IIntermediateElement> AddOwnedValueSpecification(
            this Identifier futureOwnerIdentifier, string idDistinction, string value, params string[] metaInfoTagsToAdd)
        {
            return futureOwnerIdentifier.AddValueSpecificationInternal(value, idDistinction, false, metaInfoTagsToAdd);
        }

        /// <summary>
        /// Returns the value of the value specification linked to an object referenced by <paramref name="objectIdentifier"/> through a reference named <paramref name="referenceGroupName"/>. If nothing is found, the <paramref name="defaultValue"/> is returned.
        /// </summary>
        /// <param name="objectIdentifier">The Identifier of the object which is linked to the referenced value specification object.</param>
        /// <param name="sourceRepository">The underlying model repository the <paramref name="objectIdentifier"/> is from.</param>
        /// <param name="referenceGroupName">The name of the reference (a typical example is "default value for attribute").</param>
        /// <param name="defaultValue">The default value returned if no appropriate value specification has been found.</param>
        /// <returns>The value of the value specification object.</returns>
        public static string? GetReferencedValueSpecificationValue(
            this Identifier objectIdentifier, IModelReader sourceRepository, MyUmlReference referenceGroupName, string defaultValue = null)
        {
            // Only the first reference in the group is read. If there is none, the lookup runs
            // with a null id and the default is returned when no object comes back.
            var id = sourceRepository.GetOutReferences(objectIdentifier, referenceGroupName.ToStringFast()).Select(reference => reference.Target).FirstOrDefault();
            var valueObject = sourceRepository.GetObject(id);
            return valueObject?.GetPropertyValue(MintLikeStructureMetaInfoProperties.ValueSpecificationValueKey, MintLikeStructureMetaInfoProperties.ValueSpecificationPath, defaultValue) ?? defaultValue;
        }

        /// <summary>
        /// Returns the value of the value specification which is owned by <paramref name="objectIdentifier"/>. If nothing is found, <pararmref name="defaultValue"/> is returned.
        /// </summary>
        /// <param name="objectIdentifier">The container object of the value specification.</param>
        /// <param name="sourceRepository">The underlying model repository the <paramref name="objectIdentifier"/> is from.</param>
        /// <param name="defaultValue">The default value returned if no appropriate value specification has been found.</param>
        /// <returns>The value of the value specification object.</returns>
        public static string? GetOwnedValueSpecificationValue(this Identifier objectIdentifier, IModelReader sourceRepository, string defaultValue = null)
        {
            // A null identifier returns an empty string, not defaultValue.
            if (objectIdentifier is not null)
            {
                // Picks the first owned object whose UML type is a value specification; others are
                // ignored.
                var valueObject = sourceRepository.GetOwnedObjects(objectIdentifier).Where(ownedObject => UmlTypeDefinitions.IsValueSpecification(ownedObject.GetUmlType())).FirstOrDefault();
                return valueObject?.GetPropertyValue(MintLikeStructureMetaInfoProperties.ValueSpecificationValueKey, MintLikeStructureMetaInfoProperties.ValueSpecificationPath, defaultValue) ?? defaultValue;
            }
            return "";
        }

        public static IntermediateObjectBuilder CreateObject(this AllUmlTypes umlType, Identifier id, string name,
            params string[] metaInfoTagsToAdd)
        {
            // The type and its defaults are applied before the name, so the given name overrides
            // any default name.
            var retVal = new IntermediateObjectBuilder(id);

            retVal.ConvertToMyUmlInstanceOf(umlType);

            retVal.AddOrUpdateProperty(MintLikeStructureMetaInfoProperties.NamespaceNameDefaultNamespaceKey,
                MintLikeStructureMetaInfoProperties.NamespacePath,
                name);

            foreach (var tagName in metaInfoTagsToAdd)
            {
                // Each requested meta-info tag is added with the same fixed value.
                retVal.MetaInfo.AddOrUpdateInfoTag(tagName, "...v...");
            }

            return retVal;
        }


        /// <summary>
        /// Returns the first ascendent of type <paramref name="umlType"/>
        /// </summary>
        /// <param name="io">The object to start</param>
        /// <param name="repository">The reader to get the parent objects</param>
        /// <param name="umlType">The type of the parent to look for</param>
        public static IReadOnlyIntermediateObject GetFirstAscendentOfType(this IReadOnlyIntermediateObject io,
            IModelReader repository, AllUmlTypes umlType)
        {
            // Walks owners upward, excluding the object itself; returns null if no ascendant has
            // the type.
            return io.GetAscendents(repository).FirstOrDefault(ascendent => ascendent.GetUmlType() == umlType);
        }
        
        /// <summary>
        /// Returns the first ascendent of type <paramref name="umlType"/>
        /// </summary>
        /// <param name="io">The object to start</param>
        /// <param name="repository">The reader to get the parent objects</param>
        /// <param name="umlType">The type URI of the parent to look for</param>
        public static IReadOnlyIntermediateObject GetFirstAscendentOfType(this IReadOnlyIntermediateObject io,
            IModelReader repository, string umlType)
        {
            return io.GetFirstAscendentOfType(repository, umlType.ToUmlType());
        }

        public static IEnumerable<IReadOnlyIntermediateObject> GetAscendentsAndSelf(this IReadOnlyIntermediateObject leaf,
            IModelReader repository)
        {
            var current = leaf;
            while (current is not null)
            {
                yield return current;
                // The walk ends when no owner is found. A cycle in ownership would never end.
                current = repository.GetOwnerObject(current.Identifier);
            }
        }

        public static IEnumerable<IReadOnlyIntermediateObject> GetAscendents(this IReadOnlyIntermediateObject leaf,
            IModelReader repository)
        {
            return leaf.GetAscendentsAndSelf(repository).Skip(1);
        }

        public static IEnumerable<Identifier> GetAscendentsAndSelf(this Identifier leaf, IModelReader repository)
        {
            while (leaf is not null)
            {
                yield return leaf;
                // Same walk by identifier; ends at the first null owner.
                leaf = repository.GetOwner(leaf);
            }
        }

        public static IEnumerable<Identifier> GetAscendents(this Identifier leaf, IModelReader repository)
        {
            return leaf.GetAscendentsAndSelf(repository).Skip(1);
        }


        /// <summary>
        /// Returns an enumeration including the <paramref name="root"/> object (in terms of the derived result model hierarchy; i.e. the first returned object is <paramref name="root"/>) and all descendant objects.
        /// </summary>
        /// <param name="root">The root of the descendants in terms of the derived result model hierarchy; i.e. the first returned object is <paramref name="root"/>.</param>
        /// <param name="repository">The containing selection.</param>
        /// <returns>An enumeration including the <paramref name="root"/> object (in terms of the derived result model hierarchy; i.e. the first returned object is <paramref name="root"/>) and all descendant objects.</returns>
        public static IEnumerable<IReadOnlyIntermediateObject> GetDescendantsAndSelf(
            this IReadOnlyIntermediateObject root, IModelReader repository)
        {
            // Descendants here are the sources of "generalizes" references pointing at the object,
            // so value specifications linked through that reference are included.
            return root.Traverse(node => repository.GetInReferences(node.Identifier).Where(reference => reference.GroupName == ReferenceData.XmiGroupNames.generalizes.ToStringFast()).Select(reference => (IReadOnlyIntermediateObject)repository.GetObject(reference.Source)).ToList());
        }

        /// <summary>
        /// Returns all descendent objects.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="repository"></param>
        /// <returns>>An enumeration including all descendent objects.</returns>
        public static IEnumerable<IReadOnlyIntermediateObject> GetDescendants(this IReadOnlyIntermediateObject root, IModelReader repository)
        {
            var references = repository.GetInReferences(root.Identifier)
                .Where(reference => reference.GroupName == ReferenceData.XmiGroupNames.generalizes.ToStringFast());
            foreach (var reference in references)
            {
                var child = repository.GetObject(reference.Source);
                // A reference whose source object cannot be found is skipped together with
                // anything below it.
                if (child is null)
                {
                    continue;
                }

                yield return child;
                // Recurses depth-first; each child is yielded before its own descendants.
                foreach (var descendant in child.GetDescendants(repository))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Moves the object to newIdentifier: adds a copy with the new identifier under the old
        /// owner, moves its in- and out-references to it, then deletes the old object. Returns null
        /// when the identifier is unchanged, so callers must treat null as "nothing moved", not as
        /// a failure.
        /// </summary>
        public static IIntermediateObject? ReplaceIdentifier(this IIntermediateObject io, IModelView modelView, string newIdentifier) 
        {
            var oldIdentifier = io?.Identifier;
            if (oldIdentifier == newIdentifier)
            {
                return null;
            }
            // The copy is added before any reference is moved, so every AddReference below points
            // at an object that already exists in the view.
            var result = io!.WithIdentifier(newIdentifier);

            modelView.AddObject(result);
            modelView.SetOwner(newIdentifier, modelView.GetOwner(oldIdentifier));

            // Both reference lists are materialized before any change, because the loops add and
            // delete references on the same view and a lazy query would see its own edits.
            var outRefs = modelView.GetOutReferences(oldIdentifier).ToList();
            var inRefs = modelView.GetInReferences(oldIdentifier).ToList();

            foreach (var inRef in inRefs)
            {
                modelView.AddReference(inRef.Source, inRef.GroupName, newIdentifier);
                // An aggregation in-reference keeps its old edge as well as gaining the new one;
                // only plain references are removed from the old target.
                if (!inRef.Constraints.HasFlag(ReferenceConstraints.IsAggregation))
                {
                    modelView.DeleteReference(inRef.Source, inRef.GroupName, inRef.Target);
                }
            }

            foreach (var outRef in outRefs)
            {
                // A self-reference (target equals the old identifier) is redirected to the new
                // identifier so it does not point at the object deleted below.
                modelView.AddReference(newIdentifier, outRef.GroupName, outRef.Target == oldIdentifier? newIdentifier : outRef.Target);
                modelView.DeleteReference(outRef.Source, outRef.GroupName, outRef.Target);
            }
                
            // Deletion comes last so owner and reference lookups on the old identifier above still
            // succeed.
            modelView.DeleteObject(oldIdentifier);

            return result;
        }
    }
}

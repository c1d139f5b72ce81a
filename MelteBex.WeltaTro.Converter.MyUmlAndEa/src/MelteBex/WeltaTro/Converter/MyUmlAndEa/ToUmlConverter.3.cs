/*
 * Resolves and attaches stereotypes to objects being converted into UML. For a conversion object
 * and a stereotype key it looks for a matching stereotype definition, first in the loaded profiles
 * and then in the source repository, and otherwise builds a new stereotype object. The result is a
 * list of intermediate elements, new stereotype definitions and references from the object to its
 * stereotype, which the caller adds to its output; ApplyStereotype does this directly on the
 * conversion data. Only the profile lookup stage reports a model view, and that view decides
 * whether default tag values from the profile's attributes are copied onto the object. Tags that
 * match defined tags are then refreshed from the provider and may add further references.
 */
using MelteBex.WeltaTro.Configurations;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using NLog;
using System;
using MelteBex.WeltaTro.Contracts.ModelWriters;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Extensions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using System.Linq;
using System.Collections.Generic;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Starts a fresh element-table object of the given UML type, with an unknown EA type, an
        /// empty stereotype and alias, and the fixed original create time. The returned builder is
        /// not yet linked to any stereotype.
        /// </summary>
        private ConversionObjectBuilder InitializeConversionObject(Identifier id, AllUmlTypes type)
        {
            ConversionObjectBuilder conversionObject;
            var metaInfo = new MetaInfoBuilder();
            metaInfo.SetUmlType(type);
            metaInfo.SetEaTable(EaTable.Element);
            metaInfo.AddOrUpdateInfoTag(EaConstants.AllEaTypesKey, AllEaTypes.Unknown.ToInvariantString());
            conversionObject = new ConversionObjectBuilder(id, metaInfo, Options);
            conversionObject.SetProperty(EaConstants.StereotypeKey, string.Empty);
            conversionObject.SetProperty(EaConstants.AliasKey, string.Empty);
            conversionObject.SetProperty(EaConstants.OriginalCreateTimeKey, EaConstants.OriginalCreateTimeValue);

            return conversionObject;
        }

        /// <summary>
        /// Reads the object's own stereotype, its UML type key and its UML type. The type key is
        /// the UmlType info tag, or the Stereotype info tag when that is missing. A Property whose
        /// EA table entry is the connector table is reported as Element, so stereotype matching
        /// treats such properties as plain elements.
        /// </summary>
        private void GetUmlTypeAndStereotype(MetaInfo metaInfo, out string stereotypeKey, out string umlTypeKey, out AllUmlTypes umlType)
        {
            stereotypeKey = metaInfo.GetStereotype();
            umlTypeKey = metaInfo.GetInfoTag(EaPropertyKeyNames.UmlType) ?? metaInfo.GetInfoTag(EaPropertyKeyNames.Stereotype);
            umlType = metaInfo.GetUmlType();
            if (umlType == AllUmlTypes.Property &&
                (metaInfo.GetInfoTag(EaPropertyKeyNames.EntryInEaDbTable) == EaTable.Connector.ToInvariantString()))
                umlType = AllUmlTypes.Element;
        }
        
        /// <summary>
        /// Searches the profiles in order for objects that reference stereotypeKey through a
        /// stereotype reference. It returns the first fit from the first profile that has any.
        /// modelView receives that profile, or stays null when nothing is found or the key is
        /// empty.
        /// </summary>
        private IIntermediateObject FindExistingObject(MetaInfo metaInfo, string stereotypeKey, out IModelView modelView)
        {
            modelView = null;
            if (!string.IsNullOrEmpty(stereotypeKey))
            {
                GetUmlTypeAndStereotype(metaInfo, out var stereotypeKeyValue, out var umlTypeKeyValue,
                    out var umlType);

                foreach (var profile in Profiles)
                {
                    var wanted = profile.GetInReferences((Identifier)stereotypeKey,
                                      ReferenceData.Instance.StereotypeIdentifier).Select(x => profile.GetObject(x.Source))
                                      .Select(x => new { ofj = x, stereo = x.GetPropertyValue(EaConstants.StereotypeKey), umlType = x.GetUmlType() }).ToList();
                    // Preference order: the same UML type with a stereotype equal to the type key,
                    // then a stereotype equal to the object's own stereotype, then any candidate
                    // carrying a profile-stereotype tag, then simply the first candidate. A
                    // profile with at least one referencing object therefore always yields a
                    // result and ends the search.
                    var objectThatFits = wanted.FirstOrDefault(x =>
                                        x.umlType == umlType &&
                                       x.stereo == umlTypeKeyValue) ??

                                    wanted.FirstOrDefault(x =>
                                        x.stereo == stereotypeKeyValue) ??
                                    wanted.FirstOrDefault(x =>
                                            !string.IsNullOrEmpty(x.ofj.GetTagValue(EaConstants.ReferenceKeyProfileStereotype))) ??
                                        wanted.FirstOrDefault();
                    if (objectThatFits != null)
                    {
                        modelView = profile;
                        return objectThatFits.ofj;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tries four stages and returns the first hit: the profiles, the repository object named
        /// by identifier, repository objects referencing the key as a stereotype profile, and
        /// finally a conventional profile path. modelView is set only by the first stage, so a hit
        /// from a later stage leaves it null.
        /// </summary>
        private IIntermediateObject FindDefaultObject(MetaInfo metaInfo, string stereotypeKey, string umlTypeKey, Identifier identifier, out IModelView modelView)
        {
            GetUmlTypeAndStereotype(metaInfo, out var stereotypeKeyValue, out var umlTypeKeyValue, out var umlType);
            var result = FindExistingObject(metaInfo, stereotypeKey, out modelView);
            if (result != null)
                return result;

            // The identified object is accepted only if its stereotype-section name equals the
            // type key or the stereotype key, and its AppliesTo value permits the object's
            // stereotype and UML type.
            var identifiedObject = SourceRepository.GetObject(identifier);
            if (identifiedObject != null)
            {
                var identifiedName = identifiedObject.GetPropertyValue(EaConstants.NameKey, EaConstants.StereotypeSection, string.Empty);
                if (identifiedName == umlTypeKey || identifiedName == stereotypeKey)
                {
                    var appliesTo = identifiedObject.GetPropertyValue(EaConstants.AppliesToKey, EaConstants.StereotypeSection, string.Empty);
                    if (EaSpecificTools.IsStereotypeApplicable(appliesTo, stereotypeKeyValue, umlTypeKeyValue, umlType))
                        return identifiedObject;
                }
            }
            
            // Each referencing entry is passed through wrk, and null results are dropped before
            // the applicability check picks one.
            var candidates = SourceRepository.GetInReferences((Identifier)stereotypeKey,
                    ReferenceData.Instance.StereotypeProfileIdentifier).Select(wrk)
                .Where(x => x != null);
            var objectThatFits = EaSpecificTools.GetStereotypeApplicable(candidates,
                x => x.GetPropertyValue(EaConstants.StereotypeKey), stereotypeKeyValue, umlTypeKeyValue, umlType);
            if (objectThatFits != null)
                return objectThatFits;

            // The path fallback runs only for objects with neither a stereotype key nor an
            // identifier but with a type key. For a type key Foo and a stereotype value Block, it
            // first tries the common root followed by Foo/block-profile, then the same path built
            // from the lower-cased UML type name.
            if (string.IsNullOrEmpty(stereotypeKey) && string.IsNullOrEmpty(identifier?.Id) && !string.IsNullOrEmpty(umlTypeKey))
            {
                objectThatFits = SourceRepository.GetObject((Identifier)$"{WeltaTroMappingLogicFactory.CommonRootIdentifier}{umlTypeKey}/{umlTypeKeyValue?.ToLowerInvariant()}-profile");
                if (objectThatFits == null)
                    objectThatFits = SourceRepository.GetObject((Identifier)$"{WeltaTroMappingLogicFactory.CommonRootIdentifier}{umlTypeKey}/{umlType.ToStringFast().ToLowerInvariant()}-profile");
                if (objectThatFits != null)
                    return objectThatFits;
            }

            return null;
        }

        /// <summary>
        /// Applies a stereotype by key alone, with no UML type key, no stereotype identifier and
        /// setUmlType false. As a result no metaclass tag or stereotype reference is produced, only
        /// the member reference plus the optional definition and tags.
        /// </summary>
        private IEnumerable<IIntermediateElement> InitializeStereotype(ConversionObjectBuilder conversionObject, string stereotypeKey, DefinedTagsProvider definedTagsProvider = null)
        {
            return InitializeConversionObject(conversionObject, stereotypeKey, string.Empty, null, false, definedTagsProvider);
        }

        /// <summary>
        /// Swaps the qualified-name separator for the stereotype-name separator in the key, appends
        /// the produced elements to the data's return set and hands back the same data instance.
        /// </summary>
        private ToUmlConversionData ApplyStereotype(ToUmlConversionData data, string stereotypeKey, DefinedTagsProvider definedTagsProvider = null)
        {
            data.AddToReturn(InitializeConversionObject(data.New,
                stereotypeKey.Replace(EaConstants.QualifiedNameSeparator, EaConstants.StereotypeNameSeparator),
                string.Empty, null, false, definedTagsProvider));
            return data;
        }

        /// <summary>
        /// Stereotype objects get no metaclass tag. If the object's UmlType meta value ends with
        /// the namespace separator followed by the key, the full qualified meta value is written
        /// instead of the bare key.
        /// </summary>
        private void SetUmlTypeTag(IConversionObject conversionObject, string umlTypeKey)
        {
            if (conversionObject.Object.GetUmlType() == AllUmlTypes.Stereotype)
                return;

            var metaType = conversionObject.GetMetaInfo(EaPropertyKeyNames.UmlType);
            if (metaType != null && metaType.EndsWith(EaConstants.NamespaceSeparator + umlTypeKey, StringComparison.Ordinal))
                umlTypeKey = metaType;
            conversionObject.SetTag(EaConstants.MetaclassTagName, umlTypeKey);
        }

        /// <summary>
        /// Finds an existing definition for the key and falls back to the type key as stereotype
        /// name. It creates a definition when none exists, copies profile defaults or records the
        /// original key, and returns the new elements plus the references from the object to the
        /// stereotype.
        /// </summary>
        private IEnumerable<IIntermediateElement> InitializeConversionObject(IConversionObject conversionObject, string stereotypeKey, string umlTypeKey, string stereotypeIdentifier, bool setUmlType, DefinedTagsProvider definedTagsProvider = null)
        {
            // Kept because stereotypeKey may be replaced by umlTypeKey below; an empty original
            // marks that fallback in later checks.
            string oldStereotypeKey = stereotypeKey;
            
            var identifier = stereotypeIdentifier ?? string.Empty;
            // The lookup uses the key as given, before the fallback to umlTypeKey, so an empty key
            // can reach the path-based stage of FindDefaultObject.
            var existingInstance = FindDefaultObject(conversionObject.Object.MetaInfo, stereotypeKey, umlTypeKey, (Identifier)identifier, out var existingView);
            if (string.IsNullOrEmpty(stereotypeKey))
                stereotypeKey = umlTypeKey;
            if (setUmlType)
                SetUmlTypeTag(conversionObject, umlTypeKey);

            List<IIntermediateElement> ret = [];

            // Without a found definition, the identifier is built as the common root, then the
            // key, then -stereotype; for key Block that is the root followed by Block-stereotype.
            var referencingProfileStereotypeIdentifier = existingInstance?.Identifier ??
                                                         (Identifier)(WeltaTroMappingLogicFactory.CommonRootIdentifier + stereotypeKey + "-stereotype");

            var stereotypeObject = (string.IsNullOrEmpty(stereotypeIdentifier))
                    ? null
                    : SourceRepository.GetObject((Identifier)stereotypeIdentifier);

            if (existingInstance is null)
            {
                if (stereotypeObject != null)
                {
                    // When the caller named an existing repository stereotype object, the
                    // identifier comes from a GUID generated from a fixed seed and the key,
                    // replacing the path-style identifier.
                    referencingProfileStereotypeIdentifier = (Identifier)GuidGenerator.GetGuid(new[] { EaConstants.StereotypeGuidSeed, stereotypeKey });
                    var displayedAs = stereotypeObject.GetPropertyValue(EaConstants.DisplayedAsKey, EaConstants.ElementSection, string.Empty);

                    fsm.Debug("{1:E} [[{2}]] has {3}, {4}", stereotypeIdentifier,
                        displayedAs,
                        conversionObject.Identifier, conversionObject.Object.MetaInfo);
                }
                
                // A missing original key means the UML type name was used as a fallback, so no
                // stereotype definition is created and only the references added later apply.
                if (!string.IsNullOrEmpty(oldStereotypeKey) && !string.IsNullOrEmpty(stereotypeKey))
                {
                    var metaInfo = new MetaInfoBuilder();
                    var stereotypeBuilder = new ConversionObjectBuilder(referencingProfileStereotypeIdentifier, metaInfo, Options);
                    // The displayed name is the key with whatever fsv matches removed, while the
                    // full key is kept as the fully qualified name.
                    var stereotypeName = fsv.Replace(stereotypeKey, string.Empty);
                    stereotypeBuilder.SetProperty(EaConstants.NameKey, stereotypeName);
                    stereotypeBuilder.SetProperty(EaConstants.FullyQualifiedNameKey, EaConstants.StereotypeSection, stereotypeKey);
                    stereotypeBuilder.SetProperty(EaConstants.GuidIdKey, string.Empty);
                    stereotypeBuilder.SetProperty(EaConstants.DisplayedAsKey, EaConstants.StereotypeSection, string.Empty);
                    stereotypeBuilder.SetProperty(EaConstants.OriginalCreateTimeKey, EaConstants.OriginalCreateTimeValue);
                    stereotypeBuilder.SetProperty(EaConstants.StereotypeKey, string.Empty);
                    stereotypeBuilder.SetProperty(EaConstants.AliasKey, string.Empty);
                    metaInfo.SetUmlType(AllUmlTypes.Stereotype);
                    metaInfo.SetEaTable(EaTable.Element);
                    metaInfo.SetCreatedByConversion();
                    metaInfo.AddOrUpdateInfoTag(EaConstants.AllEaTypesKey, AllEaTypes.Unknown.ToInvariantString());

                    // The definition and its owner reference to the root are emitted only when no
                    // profile already holds an object with this identifier, so a profile
                    // stereotype is not duplicated.
                    if (Profiles.All(profile => profile.GetObject(referencingProfileStereotypeIdentifier) is null))
                    {
                        ret.Add(stereotypeBuilder.Object);
                        ret.Add(new IntermediateReference(stereotypeBuilder.Identifier, ReferenceData.Instance.Root, ReferenceData.Instance.OwnerIdentifier));
                    }
                }
            }
            else if (existingView != null)
            {
                // we detected an existing instance
                if (stereotypeKey.StartsWith(WeltaTroMappingLogicFactory.CommonRootIdentifier, StringComparison.Ordinal))
                {
                    // Each owned Property of the profile stereotype becomes a tag named from the
                    // key and the attribute name. For example, attribute color gives
                    // __tag_for_stereotypekey_, then the key, then _color. The tag is set to the
                    // attribute's default value unless wpf returns true for this object and the
                    // tag identifier.
                    foreach (var ownedIdentifier in existingView.GetOwned(existingInstance.Identifier))
                    {
                        var owned = existingView.GetObject(ownedIdentifier);
                        if (owned != null && owned.GetUmlType() == AllUmlTypes.Property)
                        {
                            // The tag identifier is read from a tag whose name is TagIdentifierKey
                            // with the common root replaced by two underscores.
                            var tagIdentifier = owned.GetTagValue(EaConstants.TagIdentifierKey.Replace(WeltaTroMappingLogicFactory.CommonRootIdentifier, "__"), "");
                            var metaInfoNameNode = owned.GetPropertyValue(EaConstants.NameKey, EaConstants.AttributeSection, (string)null);
                            var tagName = string.Format("__tag_for_stereotypekey_{0}_{1}", stereotypeKey, metaInfoNameNode);
                            if (!wpf(conversionObject.Identifier, tagIdentifier))
                            {
                                var defaultValue = owned.GetPropertyValue(EaConstants.DefaultValueKey, EaConstants.AttributeSection, string.Empty);
                                conversionObject.SetTagAsIs(tagName, defaultValue);
                            }
                        }
                    }
                }
            }
            // Every call links the object to the stereotype identifier as a member; the stereotype
            // reference is added only when setUmlType is true.
            if (setUmlType)
            {
                ret.Add(new IntermediateReference(conversionObject.Identifier, referencingProfileStereotypeIdentifier, ReferenceData.Instance.StereotypeIdentifier));
            }
            ret.Add(new IntermediateReference(conversionObject.Identifier, referencingProfileStereotypeIdentifier, ReferenceData.Instance.MemberIdentifier));
            if (!string.IsNullOrEmpty(oldStereotypeKey))
            {
                // For keys outside the common root, the original key is stored as a tag, and so is
                // the original stereotype identifier when its object exists. The tag names embed
                // umlTypeKey; with an empty umlTypeKey they reduce to the prefix plus the infix or
                // postfix.
                if (!oldStereotypeKey.StartsWith(WeltaTroMappingLogicFactory.CommonRootIdentifier, StringComparison.Ordinal))
                {
                    // store the original stereotype
                    if (stereotypeObject != null)
                        conversionObject.SetTagAsIs(EaConstants.InterfaceTagPrefix + umlTypeKey + EaConstants.OriginalInterfaceTagInfix, stereotypeIdentifier);
                    conversionObject.SetTagAsIs(EaConstants.InterfaceTagPrefix + umlTypeKey + EaConstants.OriginalInterfaceTagPostfix, oldStereotypeKey);
                }
            }
            // Without defined tags the work ends here. Otherwise, tags prefixed with the key,
            // after any fallback, and two underscores are refreshed.
            if (definedTagsProvider == null || !definedTagsProvider.HasDefinedTags())
                return ret;

            var ddd = stereotypeKey + "__";
            foreach (var tag in conversionObject.Object.Tags)
            {
                if (!tag.Name.StartsWith(ddd))
                    continue;
                // For key Block, a tag Block__owner is looked up as owner. Its value is
                // overwritten with the defined tag's getter result before any of the reference
                // checks below.
                var name = tag.Name.Substring(ddd.Length);
                var prop = definedTagsProvider.GetDefinedTag(name);
                if (prop is null)
                    continue;
                var newProp = prop.TagValueGetter();
                conversionObject.SetTagAsIs(tag.Name, newProp);
                // A reference is added only when the defined tag has a qualifier, the new value is
                // non-null, and the repository holds an object whose identifier equals that value.
                if (string.IsNullOrEmpty(prop.ReferencesQualifier))
                    continue;
                if (newProp is null)
                    continue;
                if (SourceRepository.GetObject((Identifier)newProp) is null)
                    continue;
                ret.Add(new IntermediateReference(conversionObject.Identifier, (Identifier)newProp, prop.ReferencesQualifier));
            }
            return ret;
        }
    }
}

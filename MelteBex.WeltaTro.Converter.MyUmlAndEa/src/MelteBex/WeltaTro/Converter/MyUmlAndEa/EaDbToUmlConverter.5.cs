/*
 * Builds intermediate UML elements from EA database content for the partial EaDbToUmlConverter.
 * ConvertObject links a named, optionally referenced object to an existing model object or to a
 * newly built placeholder. It returns the objects and references to add, and writes tags onto the
 * caller's builder. ConvertTemplateParameters turns each qualifying substitution string into a
 * template parameter object linked to its owner and bindings. Smaller helpers parse expansion
 * kinds, map diagram types, find the source of an incoming reference, qualify tag names and build
 * placeholder objects, all through the converter's shared source repository, string table, options
 * and logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Returns the new objects and references for one named property of the object in builder,
        /// and may add tags to builder as a side effect. The result is empty only when no existing
        /// object is found and both name and propertyName are empty.
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertObject(ConversionObjectBuilder builder, string name, string propertyName, string referencedId, bool setNameTag, TagMapping? tagMapping = null)
        {
            // The state carries the target object id used by every reference below, and supplies
            // the IsMissing predicate checked against Profiles.
            var state = new ConversionState2();
            // The caller's name is kept because name may later fall back to propertyName, and the
            // tag writing near the end must see the name as it was passed in.
            var originalName = name;
            var metaInfo = builder.ObjectBuilder.MetaInfo;
            var lookupName = name;
            var lookupProperty = propertyName;
            var lookupId = referencedId;
            // The lookup gets an empty string instead of a null id, so it always receives a string
            // to wrap as an Identifier.
            if (referencedId is null)
            {
                lookupId = string.Empty;
            }

            // The lookup uses the name as passed, before the propertyName fallback. modelView is
            // only used when an existing object is found.
            var existing = ResolveIntermediateObject(metaInfo, lookupName, lookupProperty, (Identifier)lookupId, out var modelView);
            // Example: name "" and propertyName "Type" gives name "Type", which then names the
            // placeholder and builds the tag prefix.
            if (string.IsNullOrEmpty(name))
            {
                name = propertyName;
            }

            if (setNameTag)
            {
                SetNameTag(builder, propertyName);
            }

            var result = new List<IIntermediateElement>();
            // The default id wraps name between two string-table parts. It is replaced with a
            // generated GUID below when the referenced id resolves to a repository object.
            state.ObjectId = existing is not null
                ? (string)existing.Identifier
                : StringTable.ResolveString(21094) + name + StringTable.ResolveString(21016);
            // The repository is queried only for a non-empty id, so a null or empty referencedId
            // leaves referencedObject null.
            var referencedObject = string.IsNullOrEmpty(referencedId) ? null : base.SourceRepository.GetObject((Identifier)referencedId);

            if (existing is null)
            {
                if (referencedObject is not null)
                {
                    state.ObjectId = GuidGenerator.GetGuid(StringTable.ResolveString(21018), name);
                    // The alias is read only for the debug log line and does not affect the
                    // result.
                    var alias = referencedObject.GetPropertyValue(StringTable.ResolveString(21008), StringTable.ResolveString(21002), string.Empty);
                    Logger.LogDebug(StringTable.ResolveString(20993), referencedId, alias, builder.Identifier, builder.ObjectBuilder.MetaInfo);
                }

                // Both names can only be empty here when propertyName is empty too. In that case
                // no placeholder is built and neither of the builder's references is added.
                if (string.IsNullOrEmpty(originalName) && string.IsNullOrEmpty(name))
                {
                    return result;
                }

                // The placeholder gets the name with InvalidCharacterPattern matches removed in
                // one property, and the raw name in another.
                var objectMetaInfo = new MetaInfoBuilder();
                var objectBuilder = new ConversionObjectBuilder((Identifier)state.ObjectId, objectMetaInfo, Options);
                var cleanName = InvalidCharacterPattern.Replace(name, string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(23886), cleanName);
                objectBuilder.SetProperty(StringTable.ResolveString(21179), StringTable.ResolveString(21136), name);
                objectBuilder.SetProperty(StringTable.ResolveString(21159), string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(21008), StringTable.ResolveString(21136), string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(21230), StringTable.ResolveString(21147));
                objectBuilder.SetProperty(StringTable.ResolveString(23893), string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(21131), string.Empty);
                // The placeholder is marked as a non-primitive type with the default table type,
                // flagged as created by conversion, and given the default EA type as an info tag.
                objectMetaInfo.SetUmlType(AllUmlTypes.NonPrimitiveType);
                MetaInfoExtensions.SetTableTypeTag(objectMetaInfo, default(EaTable));
                objectMetaInfo.SetCreatedByConversion();
                objectMetaInfo.AddOrUpdateInfoTag(StringTable.ResolveString(21122), default(AllEaTypes).ToInvariantString());

                // The placeholder and its containment under the root are returned only when every
                // profile reports it as missing; with no profiles, All is true. Otherwise the
                // object is not returned, but the references from builder to its id still are.
                if (Profiles.All(state.IsMissing))
                {
                    // attach it to the tree
                    result.Add(objectBuilder.Object);

                    // and add a containment
                    var containment = new IntermediateReference(objectBuilder.Identifier,
                                                                ReferenceData.Instance.Root, StringTable.ResolveString(23877));
                    result.Add(containment);
                }
            }
            else if (modelView is not null)
            {
                // For an existing object whose name has the string-table prefix, values of its
                // owned Property elements are copied onto the caller's builder.
                if (name.StartsWith(StringTable.ResolveString(23931), StringComparison.Ordinal))
                {
                    // The model view is used through IModelReader to enumerate the objects owned
                    // by the existing one.
                    var modelReader = (IModelReader)modelView;
                    foreach (var ownedId in modelReader.GetOwned(existing.Identifier))
                    {
                        var owned = modelReader.GetObject(ownedId);
                        if (owned is not null && owned.GetUmlType() == AllUmlTypes.Property)
                        {
                            var aliasName = owned.GetTagValue(
                                DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(23914), StringTable.ResolveString(23931), StringTable.ResolveString(23911)),
                                "");
                            // Only owned properties whose alias tag matches a GUID-prefixed tagged
                            // value on the caller's object are copied.
                            if (builder.ObjectBuilder.HasTaggedValueWithGuidPrefix(aliasName))
                            {
                                var typeRef = owned.GetPropertyValue(StringTable.ResolveString(23886), StringTable.ResolveString(23832), null);
                                // The tag name is formatted from the name and the owned property's
                                // type reference, so each copied value gets its own tag.
                                var tagName = string.Format(StringTable.ResolveString(23838), name, typeRef);
                                var value = owned.GetPropertyValue(StringTable.ResolveString(23817), StringTable.ResolveString(23832), string.Empty);
                                builder.SetTagAsIs(tagName, value);
                            }
                        }
                    }
                }
            }

            // The reference for setNameTag and the unconditional reference below both point from
            // the caller's object to the resolved or placeholder id.
            if (setNameTag)
            {
                result.Add(new IntermediateReference(builder.Identifier, (Identifier)state.ObjectId, StringTable.ResolveString(23812)));
            }

            result.Add(new IntermediateReference(builder.Identifier, (Identifier)state.ObjectId, StringTable.ResolveString(23862)));

            // Names with the string-table prefix skip this. Otherwise the original name is
            // recorded, and the referenced id too when it resolved to a repository object, in tags
            // built from propertyName.
            if (!string.IsNullOrEmpty(originalName) && !originalName.StartsWith(StringTable.ResolveString(23843), StringComparison.Ordinal))
            {
                if (referencedObject is not null)
                {
                    builder.SetTagAsIs(StringTable.ResolveString(24020) + propertyName + StringTable.ResolveString(24007), referencedId);
                }

                builder.SetTagAsIs(StringTable.ResolveString(24020) + propertyName + StringTable.ResolveString(24060), originalName);
            }

            // Without a mapping that has entries, the tag pass below is skipped.
            if (tagMapping is null || !tagMapping.HasAnyEntries())
            {
                return result;
            }

            // Only the caller's tags named with this prefix are mapped, and the key is the
            // remainder. Example: for prefix P and tag "PLower", "Lower" is looked up in the
            // mapping.
            var prefix = name + StringTable.ResolveString(23911);
            foreach (var tag in builder.ObjectBuilder.Tags)
            {
                if (!tag.Name.StartsWith(prefix))
                {
                    continue;
                }

                var key = tag.Name.Substring(prefix.Length);
                var entry = tagMapping.FindEntry(key);
                if (entry is null)
                {
                    continue;
                }

                // The provider's value replaces the tag's value. A reference with the entry's
                // suffix is added only when the suffix is non-empty, the value is not null and the
                // repository holds an object with that id.
                var value = entry.ValueProvider();
                builder.SetTagAsIs(tag.Name, value);
                if (string.IsNullOrEmpty(entry.Suffix))
                {
                    continue;
                }

                if (value is null)
                {
                    continue;
                }

                if (base.SourceRepository.GetObject((Identifier)value) is null)
                {
                    continue;
                }

                result.Add(new IntermediateReference(builder.Identifier, (Identifier)value, entry.Suffix));
            }

            return result;
        }

        /// <summary>
        /// Takes the source of the first incoming reference of the string-table kind. When that
        /// source is empty, id itself is returned.
        /// </summary>
        private string ResolveReferencedIdentifier(string id)
        {
            var references = base.SourceRepository.GetInReferences((Identifier)id, StringTable.ResolveString(24050));
            var source = references.Select(reference => reference.Source)
                                   .FirstOrDefault();
            if (source.IsEmpty())
            {
                return id;
            }

            return source.Id;
        }

        private string BuildQualifiedTagName(Identifier id, string name, IReadOnlyCollection<string> names)
        {
            return TaggedValueGuidPrefix.GetQualifiedName(id.Id, name, names);
        }

        /// <summary>
        /// Handles each substitution in data.TemplateParameterSubstitutions. It returns true in
        /// every case, with no failure path.
        /// </summary>
        private bool ConvertTemplateParameters(ToUmlConversionData data)
        {
            foreach (var substitution in data.TemplateParameterSubstitutions)
            {
                var filter = new KeyFilter();
                var properties = new PropertyString(substitution);
                // Substitutions whose kind field does not equal the expected string-table value
                // are skipped.
                if (properties.Get(StringTable.ResolveString(24037), "") != StringTable.ResolveString(23960))
                {
                    continue;
                }

                var parameterValue = properties.Get(StringTable.ResolveString(23942), "");
                var formalValue = properties.Get(StringTable.ResolveString(23991), "");
                var actualValue = properties.Get(StringTable.ResolveString(23987), "");
                // A missing target key is replaced by a GUID generated from the parameter, formal
                // and actual values and the owner's identifier. The same key also drives the
                // binding lookups below.
                filter.TargetKey = properties.Get(StringTable.ResolveString(23968), "");
                if (filter.TargetKey == "")
                {
                    filter.TargetKey = GuidGenerator.GetGuid(StringTable.ResolveString(23975), parameterValue, formalValue, actualValue, (string)data.Identifier);
                }

                var metaInfoBuilder = new MetaInfoBuilder();
                var objectBuilder = new ConversionObjectBuilder((Identifier)filter.TargetKey, metaInfoBuilder, Options);
                // Each template parameter object is referenced to the data's identifier as its
                // owner.
                data.ConvertedReferences.AddReference(objectBuilder.Identifier, data.Identifier,
                                                      StringTable.ResolveString(23677));
                metaInfoBuilder.SetUmlType(AllUmlTypes.TemplateParameter);
                MetaInfoExtensions.SetTableTypeTag(metaInfoBuilder, EaTable.t_object);
                metaInfoBuilder.AddOrUpdateInfoTag(StringTable.ResolveString(23617), default(AllEaTypes).ToInvariantString());
                VirtualObjects.SetFlag(metaInfoBuilder, StringTable.ResolveString(23960));
                objectBuilder.SetProperty(StringTable.ResolveString(23622), string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(23667), string.Empty);
                objectBuilder.SetProperty(StringTable.ResolveString(23649), StringTable.ResolveString(23578));
                objectBuilder.SetTag(StringTable.ResolveString(23987), actualValue);

                // The formal binding is matched by key alone, and the actual binding by key pair.
                // When nothing matches, the default pair's Value is used, and an empty or null
                // value adds no reference.
                var formalBinding = data.FormalTemplateParameterBindingGuid
                                        .FirstOrDefault(filter.MatchesKey)
                                        .Value;
                if (!string.IsNullOrEmpty(formalBinding))
                {
                    data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)formalBinding,
                                                          StringTable.ResolveString(23571));
                }

                if (!string.IsNullOrEmpty(formalValue))
                {
                    objectBuilder.SetTag(StringTable.ResolveString(23611), formalValue);
                }

                var actualBinding = data.ActualTemplateParameterBindingGuid
                                        .FirstOrDefault(filter.MatchesKeyPair)
                                        .Value;
                if (!string.IsNullOrEmpty(actualBinding))
                {
                    data.ConvertedReferences.AddReference(objectBuilder.Identifier, (Identifier)actualBinding,
                                                          StringTable.ResolveString(23767));
                }

                if (!string.IsNullOrEmpty(parameterValue))
                {
                    objectBuilder.SetTag(StringTable.ResolveString(23807), parameterValue);
                }

                // The finished parameter object is added to the conversion's return set.
                data.AddToReturn(objectBuilder.Object);
            }

            return true;
        }

        /// <summary>
        /// Parsing ignores case, and Enum.TryParse also accepts numeric strings. On failure an
        /// error is recorded for id and ParallelEnum is returned instead, so callers always receive
        /// a valid kind string.
        /// </summary>
        private string ParseExpansionKind(Identifier id, string value)
        {
			var parsingSuccessful = Enum.TryParse(value, true, out ExpansionKind kind);
            if (!parsingSuccessful)
            {
                base.AddError(id, new UnexpectedPropertyValueErrorInfo(
                    DelimitedStringExtensions.PrependWithDelimiter(StringTable.ResolveString(24372), StringTable.ResolveString(24534), StringTable.ResolveString(24525)),
                    value));
                kind = ExpansionKind.ParallelEnum;
            }

            return kind.ToInvariantString();
		}

        /// <summary>
        /// Reads the original diagram type. A null or empty value, or one that does not parse after
        /// removing a string-table substring, leaves data.New unchanged.
        /// </summary>
        internal void ApplyDiagramType(ToUmlConversionData data)
        {
            var diagramTypeValue = data.Original.GetMetaInfo(StringTable.ResolveString(24526));
            if (diagramTypeValue is null)
            {
                diagramTypeValue = string.Empty;
            }

            var diagramType = diagramTypeValue;
            var parsed = Enum.TryParse(diagramType.Replace(StringTable.ResolveString(24573), ""), true, out DiagramTypes _);
            if (!parsed)
            {
                return;
            }

            // Sequence is chosen only on an exact match of the unmodified value. Every other
            // parsable type becomes Class, and the original text is kept in a tag so it is not
            // lost.
            var isSequence = diagramType == StringTable.ResolveString(24575);
            data.New.SetMetaInfo(StringTable.ResolveString(24526),
                                 (isSequence ? DiagramTypes.Sequence : DiagramTypes.Class).ToInvariantString());

            if (!isSequence)
            {
                data.New.SetTag(StringTable.ResolveString(24565), diagramType);
            }
        }

        /// <summary>
        /// Builds a placeholder object of unknown UML type for a target seen from an owner. Its
        /// GUID is generated from a string-table key, the target id and the owner id. Fixed
        /// properties and empty tags are set before the builder is returned as the conversion
        /// object.
        /// </summary>
        private IConversionObject CreateConversionObject(Identifier ownerId, Identifier targetId)
        {
            var metaInfoBuilder = new MetaInfoBuilder();
            metaInfoBuilder.SetUmlType(AllUmlTypes.UnknownUmlType);
            MetaInfoExtensions.SetTableTypeTag(metaInfoBuilder, default(EaTable));
            metaInfoBuilder.SetCreatedByConversion();
            metaInfoBuilder.AddOrUpdateInfoTag(StringTable.ResolveString(24161), StringTable.ResolveString(24092));
            var guid = GuidGenerator.GetGuid(StringTable.ResolveString(24065), targetId.Id, (string)ownerId);
            var objectBuilder = new ConversionObjectBuilder((Identifier)guid, metaInfoBuilder, Options);
            objectBuilder.SetProperty(StringTable.ResolveString(24545), string.Empty);
            objectBuilder.SetProperty(StringTable.ResolveString(24475), string.Empty);
            objectBuilder.SetProperty(StringTable.ResolveString(24314), StringTable.ResolveString(24297));
            objectBuilder.SetProperty(StringTable.ResolveString(24128), StringTable.ResolveString(24187), StringTable.ResolveString(24178));
            objectBuilder.SetTag(StringTable.ResolveString(24200), string.Empty);
            objectBuilder.SetTag(StringTable.ResolveString(24250), string.Empty);
            objectBuilder.SetTag(StringTable.ResolveString(24548), string.Empty);
            Logger.LogTrace(StringTable.ResolveString(24457),
                targetId,
                ownerId,
                guid);
            return objectBuilder;
        }
	}
}

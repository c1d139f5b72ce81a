/*
 * Converts EA database intermediate objects into UML intermediate elements for one part of the
 * partial EaDbToUmlConverter class. Convert passes EA model objects to EnumerateElements and
 * returns an empty result for any other model type. The per-kind Convert_* handlers fill data.New
 * with normalized link names and tags, and some build extra child objects. The shared builders
 * make literal-string, expression and typed child objects whose ids come from GuidGenerator, using
 * the owner id and a name. Each child is emitted with a reference back to its owner and,
 * optionally, a reference from the owner to the child. Results build up on the ToUmlConversionData
 * through AddToReturn or ConvertedReferences.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Reads a multiplicity string stored on the connector and finds the bounds recorded for a
        /// source and target pair. IdRangeRegex picks the entry whose group 1 equals the source id,
        /// and KeyValueRegex then picks the sub-entry whose group 1 equals the target id within
        /// that entry. Returns true only when both the 'l' (lower) and 'r' (upper) values parse as
        /// long.
        /// </summary>
        internal bool TryParseXRefIds(Identifier connectorIdentifier, Identifier targetIdentifier, Identifier sourceIdentifier, out long end1Lowerbound, out long end1Upperbound)
        {
            // Out parameters must be set before any early return, so callers see 0 and 0 whenever
            // parsing stops before the bounds are read.
            end1Lowerbound = 0;
            end1Upperbound = 0;
            var commonObject = SourceRepository.GetObject(connectorIdentifier);
            // A connector the repository does not find gives null here, which falls through to the
            // final false.
            var connectorPropertyString = commonObject != null ? commonObject.GetPropertyValue(StringTable.ResolveString(22885), StringTable.ResolveString(22813), "") : null;
            if (!string.IsNullOrEmpty(connectorPropertyString))
            {
                var multiplicityMatches = IdRangeRegex.Matches(connectorPropertyString).OfType<Match>();
                // Only the first entry for the source id is used, and any later duplicates are
                // ignored.
                var match = multiplicityMatches.FirstOrDefault(_ => _.Groups[1].Value == sourceIdentifier.Id);
                var multiplicityPart = match?.Groups[2].Value;
                if (!string.IsNullOrEmpty(multiplicityPart))
                {
                    var parts = KeyValueRegex.Matches(multiplicityPart).OfType<Match>();
                    var valueMatch = parts.FirstOrDefault(_ => _.Groups[1].Value == targetIdentifier.Id);
                    // Each capture of group 2 is split into its first character as key and the
                    // rest as value, so a capture "l1" becomes ('l', "1").
                    var lowerBoundMatchList = valueMatch?.Groups[2].Captures.OfType<Capture>().Select(_ => new KeyValuePair<char, string>(_.Value[0], _.Value[1..])).ToList();
                    if (lowerBoundMatchList != null)
                    {
                        // FirstOrDefault on KeyValuePair gives a default pair with a null Value
                        // when no 'l' key exists, and the ?? "" then makes TryParse fail.
                        var lowerBoundMatch = lowerBoundMatchList.FirstOrDefault(_ => _.Key == 'l');
                        if (long.TryParse(lowerBoundMatch.Value ?? "", out end1Lowerbound))
                        {
                            var upperBoundMatch = lowerBoundMatchList.FirstOrDefault(_ => _.Key == 'r');
                            // If the upper bound fails to parse, the method returns false but
                            // end1Lowerbound keeps the value already parsed, and end1Upperbound is
                            // 0.
                            return long.TryParse(upperBoundMatch.Value ?? "", out end1Upperbound);
                        }
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies one property into the new object as a normalized link name. If a tagged value is
        /// found on the source element, it also adds a reference from this element to the id held
        /// in that tagged value, named after the tag.
        /// </summary>
        internal ToUmlConversionData ApplyGuidTaggedReference(ToUmlConversionData data)
        {
            data.New.SetProperty(StringTable.ResolveString(23028), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StringTable.ResolveString(23028), null, null)));
            var taggedValue = IntermediateObjectEaExtensions.GetTaggedValueByUnqualifiedName(data.Identifier, SourceRepository, StringTable.ResolveString(23023), StringComparison.Ordinal);
            if (!string.IsNullOrEmpty(taggedValue))
            {
                data.AddToReturn(new IntermediateReference(data.Identifier, (Identifier)taggedValue, StringTable.ResolveString(23023)));
            }
            return data;
        }

        /// <summary>
        /// Splits a two-part property value and turns each half into a literal-string child of the
        /// owner, each under its own indexed name at index 0. Whatever TrySplitPair leaves in the
        /// two outputs is used; a half that is null or empty adds no elements.
        /// </summary>
        private IEnumerable<IIntermediateElement> BuildRefElements(IIntermediateObject sourceObject, string propertyName, Identifier ownerIdentifier)
        {
            var elements = new List<IIntermediateElement>();
            var pairText = sourceObject.GetPropertyValue(propertyName, StringTable.ResolveString(22928), string.Empty);
            TrySplitPair(pairText, out var firstValue, out var secondValue);
            elements.AddRange(CreateGuidObjectWithReference(ownerIdentifier, firstValue, new IndexedName(StringTable.ResolveString(22912), 0), true));
            elements.AddRange(CreateGuidObjectWithReference(ownerIdentifier, secondValue, new IndexedName(StringTable.ResolveString(22935), 0), true));
            return elements;
        }

        /// <summary>
        /// A missing property falls back to "", so no child element is added for it.
        /// </summary>
        internal ToUmlConversionData AddPropertyElement(ToUmlConversionData data, string propertyName, string baseName, bool addReference = true)
        {
            var value = data.Original.GetProperty(propertyName, "", null);
            data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, value, new IndexedName(baseName, 0), addReference));
            return data;
        }

        /// <summary>
        /// Builds a literal-string child holding value, with an id taken from the owner id and the
        /// built name. Returns nothing for null or empty values, and otherwise returns the literal,
        /// a back reference to the owner and, when addReference is set, a reference from the owner
        /// named by the base name.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateGuidObjectWithReference(Identifier ownerIdentifier, string value, IndexedName name, bool addReference = true)
        {
            var elements = new List<IIntermediateElement>();
            if (!string.IsNullOrEmpty(value))
            {
                var id = GuidGenerator.GetGuid(ownerIdentifier.Id, name.BuildName());
                var valueObject = CreateConversionObject((Identifier)id, AllUmlTypes.LiteralString);
                valueObject.SetProperty(StringTable.ResolveString(22973), value);
                // Only deep indexed names carry the counter text as a tag on the literal.
                if (name.IsDeep)
                {
                    valueObject.SetTag(StringTable.ResolveString(22963), name.CounterText);
                }
                elements.Add(valueObject.Object);
                elements.Add(new IntermediateReference((Identifier)id, ownerIdentifier, StringTable.ResolveString(22967)));
                if (addReference)
                {
                    elements.Add(new IntermediateReference(ownerIdentifier, (Identifier)id, name.BaseName));
                }
            }
            return elements;
        }

        /// <summary>
        /// Creates a child of the given UML type, linked back to its owner and optionally forward
        /// from it. The value is stored in a nested literal under the typed child rather than on
        /// the child itself.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateTypedElement(Identifier ownerIdentifier, string value, AllUmlTypes type, string referenceName, bool addReference = true)
        {
            var elements = new List<IIntermediateElement>();
            if (!string.IsNullOrEmpty(value))
            {
                // The id depends only on the owner id and referenceName, so two calls with the
                // same owner and reference name produce the same id.
                var id = GuidGenerator.GetGuid(ownerIdentifier.Id, referenceName);
                var typedObject = CreateConversionObject((Identifier)id, type);
                elements.Add(typedObject.Object);
                elements.Add(new IntermediateReference((Identifier)id, ownerIdentifier, StringTable.ResolveString(22549)));
                if (addReference)
                {
                    elements.Add(new IntermediateReference(ownerIdentifier, (Identifier)id, referenceName));
                }
                // The nested literal is created with addReference false, so the typed child gets
                // no forward link to it; only the literal's back reference connects them.
                elements.AddRange(CreateGuidObjectWithReference(typedObject.Identifier, value, new IndexedName(StringTable.ResolveString(22539), 0), false));
            }
            return elements;
        }

        /// <summary>
        /// Unlike CreateTypedElement, this stores the value directly as a property of an Expression
        /// object and creates no nested literal.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateTypedObject(Identifier ownerIdentifier, string value, string referenceName, bool addReference = true)
        {
            var elements = new List<IIntermediateElement>();
            if (!string.IsNullOrEmpty(value))
            {
                var id = GuidGenerator.GetGuid(ownerIdentifier.Id, referenceName);
                var typedObject = CreateConversionObject((Identifier)id, AllUmlTypes.Expression);
                typedObject.SetProperty(StringTable.ResolveString(22532), value);
                elements.Add(typedObject.Object);
                elements.Add(new IntermediateReference((Identifier)id, ownerIdentifier, StringTable.ResolveString(22589)));
                if (addReference)
                {
                    elements.Add(new IntermediateReference(ownerIdentifier, (Identifier)id, referenceName));
                }
            }
            return elements;
        }

        /// <summary>
        /// Fixes the child type to TimeExpression and otherwise behaves exactly like
        /// CreateTypedElement.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateSpecializedElement(Identifier ownerIdentifier, string value, string referenceName, bool addReference = true)
        {
            return CreateTypedElement(ownerIdentifier, value, AllUmlTypes.TimeExpression, referenceName, addReference);
        }

        /// <summary>
        /// Fixes the child type to Duration and otherwise behaves exactly like CreateTypedElement.
        /// </summary>
        private IEnumerable<IIntermediateElement> CreateOtherElement(Identifier ownerIdentifier, string value, string referenceName, bool addReference = true)
        {
            return CreateTypedElement(ownerIdentifier, value, AllUmlTypes.Duration, referenceName, addReference);
        }

        public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
        {
            switch (EaModelConverter.GetModelType(intermediateObject))
            {
                case ModelType.EaDb_Model:
                    // The collection expression runs the whole enumeration here, so all elements
                    // are built before Convert returns.
                    return [.. EnumerateElements(intermediateObject)];

                default:
                    return [];
            }
        }

        /// <summary>
        /// Searches ea internal xrefs for external representation
        /// </summary>
        /// <param name="data">the intermediate</param>
        /// <param name="weltaTroId">private id in source model provider</param>
        /// <param name="type">type to seartch for</param>
        /// <returns>an externalized Identifier for the target; returns private id if external not found</returns>
        public Identifier GetExternalIdFromXRef(ToUmlConversionData data, string weltaTroId, string type)
        {
            // Needs an exact match on both name and description; for weltaTroId "abc" and type
            // "ParameterNode", the description must be "Client=abc;Supplier=ParameterNode;".
            var xRef = data.XRefEntries.FirstOrDefault(_ => _.GetPropertyValue("name") == "BypassRelation" && _.GetPropertyValue(PropertyTypes.Description) == "Client=" + weltaTroId + ";" + "Supplier=" + type + ";");
            var externalized = xRef?.GetPropertyValue("client", "supplier");
            // When no matching entry or value exists, the input id itself is returned as the
            // identifier.
            return externalized == null ? (Identifier)weltaTroId : (Identifier)externalized;
        }

        protected override bool Convert_Action(ToUmlConversionData data)
        {
            // Like the other short handlers, this copies one context value as a normalized link
            // name and always reports success.
            data.New.SetProperty(StringTable.ResolveString(23403), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(23306), null)));
            return true;
        }

        protected override bool Convert_AcceptEventAction(ToUmlConversionData data)
        {
            data.New.SetProperty(StringTable.ResolveString(25806), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(25840), null)));
            return true;
        }

        protected override bool Convert_Activity(ToUmlConversionData data)
        {
            // Only the first xref entry whose client equals the original object's uid is used; the
            // proxy reference is recorded only when that entry yields a value.
            var firstReference = data.XRefEntries.FirstOrDefault(_ => _.GetPropertyValue(XRefProperties.Client) == data.Original.Object.@uid);
            var proxyId = firstReference?.GetPropertyValue(StringTable.ResolveString(25839), StringTable.ResolveString(25758), null);
            if (proxyId is not null)
                data.ConvertedReferences.AddReference(data.Identifier, (Identifier)proxyId, "ProxyCreationInformation");
            data.New.SetProperty(StringTable.ResolveString(25774), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26458), null)));
            data.New.SetProperty(StringTable.ResolveString(26396), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26382), null)));
            // Both tags are set even when the context lookup returns null.
            data.New.SetTag("ea_VisualID", data.Context.TrySplPropertyValue(StringTable.ResolveString(26436), null));
            data.New.SetTag("ea_DiagramID", data.Context.TrySplPropertyValue(StringTable.ResolveString(26465), null));
            return true;
        }

        /// <summary>
        /// Creates a separate parameter-node object next to the converted node. Its id comes from
        /// an xref lookup on a guid derived from this node's id, falling back to that derived guid.
        /// </summary>
        protected override bool Convert_ActivityParameterNode(ToUmlConversionData data)
        {
            var info = new MetaInfoBuilder();
            var parameterNodeGuid = GuidGenerator.GetGuid(data.Identifier.Id, "ParameterNode");
            var parameterOwnerActivity = GetExternalIdFromXRef(data, parameterNodeGuid, "ParameterNode");
            var parameterNodeObject = new ConversionObjectBuilder(parameterOwnerActivity, info, Options);
            MetaInfoExtensions.SetTableTypeTag(info, EaTable.t_object);
            // References are added in both directions, so the original node and the new
            // parameter-node object each point to the other.
            data.ConvertedReferences.AddReference(parameterOwnerActivity, data.Identifier, StringTable.ResolveString(26623));
            data.ConvertedReferences.AddReference(data.Identifier, parameterOwnerActivity, "ParameterNode");
            parameterNodeObject.SetProperty(StringTable.ResolveString(26592), string.Empty);
            parameterNodeObject.SetProperty(StringTable.ResolveString(26526), "Selection");
            ApplyReferenceTag(data, parameterNodeObject, false);
            data.AddToReturn(BuildRefElements(data.Original.Object, StringTable.ResolveString(26613), parameterNodeObject.Identifier));
            data.AddToReturn(CreateGuidObjectWithReference(parameterNodeObject.Identifier, data.Context.TrySplPropertyValue(StringTable.ResolveString(26581), null), new IndexedName(StringTable.ResolveString(26573), 0), true));
            parameterNodeObject.SetProperty(StringTable.ResolveString(26401), data.Context.TrySplPropertyValue(StringTable.ResolveString(26587), null));
            parameterNodeObject.SetProperty(StringTable.ResolveString(26616), data.Original.GetProperty(StringTable.ResolveString(26616), null, null));
            // The EA type is computed from the meta info only after the table type tag has been
            // set on it.
            MetaInfoExtension.CalculateEaType(info);
            // Only the first Activity target in the out references is linked, and no link is added
            // when there is none.
            var activityOfObjectNodeId = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, "Activity").FirstOrDefault();
            if (activityOfObjectNodeId != null)
            {
                data.ConvertedReferences.AddReference(parameterNodeObject.Identifier, activityOfObjectNodeId, "Activity");
            }
            // The UML type is built only after all properties are set, and the object is then
            // added to the return.
            MyUmlTypeProvider.BuildUmlType(parameterNodeObject.ObjectBuilder, SourceRepository, this);
            data.AddToReturn(parameterNodeObject.Object);
            return true;
        }

        protected override bool Convert_ActivityPartition(ToUmlConversionData data)
        {
            // Both properties use the same fallback argument for their context lookups.
            data.New.SetProperty(StringTable.ResolveString(26116), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26160), StringTable.ResolveString(26156))));
            data.New.SetProperty(StringTable.ResolveString(26146), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26335), StringTable.ResolveString(26156))));
            return true;
        }

        protected override bool Convert_AddStructuralFeatureValueAction(ToUmlConversionData data)
        {
            data.New.SetProperty(StringTable.ResolveString(26312), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26362), null)));
            return true;
        }

        protected override bool Convert_AddVariableValueAction(ToUmlConversionData data)
        {
            data.New.SetProperty(StringTable.ResolveString(26260), UmlTextMapper.NormalizeLinkName(data.Context.TrySplPropertyValue(StringTable.ResolveString(26300), null)));
            return true;
        }
    }
}

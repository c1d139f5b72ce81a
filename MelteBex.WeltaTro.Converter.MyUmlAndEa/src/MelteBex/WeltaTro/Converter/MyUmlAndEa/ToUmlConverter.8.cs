/*
 * Maps rows read from an EA database (connectors, objects, object states) and several
 * activity-related UML kinds into the converter's new representation. Methods tagged with
 * ConverterTypeRegistration are keyed by EA table, and the overrides handle specific UML element
 * types. Each method reads the source element from Original, Properties, OutReferences or
 * XRefEntries and writes to New, ConvertedReferences or the return list through AddToReturn. Every
 * method returns true, except Convert_Connector, which returns the result of WithYieldBreak when
 * either end is an association connector end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    using MelteBex.DataModels.EaDb;
    using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
    using MelteBex.DataModels.MyUml.Uml2.Classes;

    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        #region EaTable Conversions

        /// <summary>
        /// Copies attribute values as tags and references, then stops early if either end is an
        /// association connector end. Otherwise it copies connector properties as tags, splits the
        /// direction strings, builds both end objects and corrects aggregation ends that are both
        /// None.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_connector)]
        private bool Convert_Connector(ToUmlConversionData conversionData)
        {
            List<string> specificPropertiesToConvert;

            string editState;
            Identifier instanceType;
            Identifier assocSourceEnd;
            bool seAttrOrCombinedAttrToConvert;
            bool teAttrOrCombinedAttrToConvert;

            // Only the first target of each named out-reference is used, so a missing reference
            // leaves the end null.
            Identifier sourceEnd = conversionData.OutReferences.GetTargets("LeftEnd").FirstOrDefault();
            Identifier targetEnd = conversionData.OutReferences.GetTargets("RightEnd").FirstOrDefault();
            var attrValues = conversionData.OutReferences.GetTargets("AttrValue");

            // Empty identifiers are skipped. These tags and AttributeValue references are added
            // before the early exit below, so they remain even when the method yields break.
            foreach (var attr in attrValues.Where(x => x != Identifier.Empty))
            {
                conversionData.New.AddTag(IntermediateTagExt.Create("AttrValue", attr.Id, GuidGenerator.GetGuid("AttrValue", attr.Id), null, null));
                conversionData.ConvertedReferences.AddReference(conversionData.Identifier, attr, "AttributeValue");
            }

            // The flag is set only when the end object exists, comes from t_connectorend and has
            // EA type Association; a null sourceEnd leaves it false.
            seAttrOrCombinedAttrToConvert = false;
            if (sourceEnd != null)
            {
                var assocSourceEndObj = SourceRepository.GetObject(sourceEnd);
                if ((((assocSourceEndObj != null) && (assocSourceEndObj.GetEaTable() == EaTable.t_connectorend)) && (assocSourceEndObj.GetEaType() == AllEaTypes.Association)))
                {
                    seAttrOrCombinedAttrToConvert = true;
                }
            }

            teAttrOrCombinedAttrToConvert = false;
            if (targetEnd != null)
            {
                var assocTargetObj = SourceRepository.GetObject(targetEnd);
                if ((((assocTargetObj != null) && (assocTargetObj.GetEaTable() == EaTable.t_connectorend)) && (assocTargetObj.GetEaType() == AllEaTypes.Association)))
                {
                    teAttrOrCombinedAttrToConvert = true;
                }
            }

            // If either end matched, nothing else is converted for this connector.
            if (seAttrOrCombinedAttrToConvert || teAttrOrCombinedAttrToConvert)
            {
                return conversionData.WithYieldBreak();
            }

            // Visibility is taken from the converted Properties, while convertAction passes the
            // original convertAction value as its third argument.
            conversionData.New.SetProperty("visibility", ValueConverter.ConvertScope(conversionData.Properties.GetValue("visibility", null)));
            conversionData.New.SetProperty("convertAction", "NoConversion", conversionData.Original.GetProperty("convertAction", null, null));

            // These names are kept out of the generic tag copy below, and Dependency connectors
            // also exclude subject and target. Visibility is filtered separately in the loop.
            specificPropertiesToConvert = new List<string>() { "notes", "author", "scope" };
            if ((conversionData.Type == AllEaTypes.Dependency))
            {
                specificPropertiesToConvert.Add("subject");
                specificPropertiesToConvert.Add("target");
            }

            // Every other original property becomes a tag with the same name and value. For a
            // Dependency with notes, subject and Weight, only Weight is copied here, and it is set
            // again further down.
            foreach (var prop in conversionData.Original.Object.PropertyBag.Where(x => x.Name != "visibility"))
            {
                if ((specificPropertiesToConvert.Any(x => x == prop.Name) == false))
                {
                    conversionData.New.SetTag(prop.Name, prop.Value, null);
                }
            }

            var sourceMult = conversionData.Original.GetProperty("direction", null, null);
            var targetMult = conversionData.Original.GetProperty("destdirection", null, null);
            // The condition negates "both empty", so the BiDirectional rule runs when at least one
            // of direction or destdirection has a value.
            if ((String.IsNullOrEmpty(sourceMult) && String.IsNullOrEmpty(targetMult)) == false)
            {
                ApplyConversionRule(conversionData, "BiDirectional", null);
            }

            // The last character goes into the Ref tag and the rest into the direction tag. For
            // example, "XY" gives SourceDirection "X" and SourceDirectionRef "Y", and a
            // one-character value gives an empty SourceDirection.
            if (String.IsNullOrEmpty(sourceMult) == false)
            {
                conversionData.New.SetTag("SourceDirection", sourceMult.Substring(0, (sourceMult.Length - 1)), null);
                conversionData.New.SetTag("SourceDirectionRef", sourceMult.Substring((sourceMult.Length - 1), 1), null);
            }

            if (String.IsNullOrEmpty(targetMult) == false)
            {
                conversionData.New.SetTag("TargetDirection", targetMult.Substring(0, (targetMult.Length - 1)), null);
                conversionData.New.SetTag("TargetDirectionRef", targetMult.Substring((targetMult.Length - 1), 1), null);
            }

            // A fixed set of original properties is copied as tags, defaulting to empty except
            // IsRoot, which defaults to "0". These calls come after the loop, so they overwrite
            // any same-named tag it set.
            conversionData.New.SetTag("PDATA1", conversionData.Original.GetProperty("PDATA1", string.Empty, null), null);
            conversionData.New.SetTag("IsRoot", conversionData.Original.GetProperty("IsRoot", "0", null), null);
            conversionData.New.SetTag("PDATA2", conversionData.Original.GetProperty("PDATA2", string.Empty, null), null);
            conversionData.New.SetTag("PDATA3", conversionData.Original.GetProperty("PDATA3", string.Empty, null), null);
            conversionData.New.SetTag("PDATA4", conversionData.Original.GetProperty("PDATA4", string.Empty, null), null);
            conversionData.New.SetTag("PDATA5", conversionData.Original.GetProperty("PDATA5", string.Empty, null), null);
            conversionData.New.SetTag("StateFlags", conversionData.Original.GetProperty("StateFlags", string.Empty, null), null);
            conversionData.New.SetTag("ActionPoint", conversionData.Original.GetProperty("ActionPoint", string.Empty, null), null);
            conversionData.New.SetTag("Safeguard", conversionData.Original.GetProperty("Safeguard", string.Empty, null), null);
            conversionData.New.SetTag("Extra2", conversionData.Original.GetProperty("Extra2", string.Empty, null), null);
            conversionData.New.SetTag("seqno", conversionData.Original.GetProperty("seqno", string.Empty, null), null);
            conversionData.New.SetTag("Weight", conversionData.Original.GetProperty("Weight", string.Empty, null), null);
            conversionData.New.SetProperty("stereotype", ValueConverter.Convert(conversionData.Properties.GetValue("Stereotype", null)));

            // A missing SourceInstanceType reference produces an empty tag rather than no tag.
            instanceType = conversionData.OutReferences.GetTargets("SourceInstanceType").FirstOrDefault();
            conversionData.New.SetTag("SourceInstanceType", ((instanceType == null) ? string.Empty : instanceType.Id), null);

            // The connector's own identifier is passed to both CreateConnectorEnd calls below.
            assocSourceEnd = conversionData.Identifier;
            editState = conversionData.Original.GetProperty("EditState", "", null);
            // Navigability is true only for the exact string "true"; the "Unspecified" default and
            // every other value count as false.
            var sourceIsNavigable = (conversionData.Original.GetProperty("IsNavigable", "Unspecified", "false") == "true");
            var targetIsNavigable = (conversionData.Original.GetProperty("DestIsNavigable", "Unspecified", "false") == "true");

            // When a SourceDirectionRef tag exists, the first out-reference targeting
            // "UmlUtils:SourceDirectionRef" is re-added to ConvertedReferences under the name
            // SourceEnd, keeping its source and target.
            if (conversionData.New.GetTagAsIs("SourceDirectionRef", null) != null)
            {
                IntermediateReference toRemove = conversionData.OutReferences.FirstOrDefault(r => r.Target.Id == "UmlUtils:SourceDirectionRef");
                if ((toRemove != null))
                {
                    conversionData.ConvertedReferences.AddReference(toRemove.Source, toRemove.Target, "SourceEnd");
                }
            }

            // The end objects are stored on conversionData because the aggregation check at the
            // end reads their isComposite values. Both calls run before the assocEnds lookup.
            conversionData.SourceEndObject = CreateConnectorEnd(conversionData, true, sourceIsNavigable, sourceEnd, assocSourceEnd);
            conversionData.TargetEndObject = CreateConnectorEnd(conversionData, false, targetIsNavigable, targetEnd, assocSourceEnd);

            // Only the first assocEnds reference from this connector is used. Its target is
            // recorded as the assocEnd tag only when the repository object's Association.UMLEnd
            // info is LeftEnd, but the reference is removed whenever it is found.
            var assocIdentifier = conversionData.ConvertedReferences.FirstOrDefault(x => (x.Source == conversionData.Identifier && x.Name == "assocEnds"));
            if ((assocIdentifier != null))
            {
                var assocEnd = SourceRepository.GetObject(assocIdentifier.Target.Id);
                if ((assocEnd != null))
                {
                    if ((assocEnd.MetaInfo.GetInfoTag("Association.UMLEnd") == "LeftEnd"))
                    {
                        conversionData.New.SetTag("assocEnd", assocIdentifier.Target.Id, null);
                    }
                }

                conversionData.ConvertedReferences.Remove(assocIdentifier);
            }

            // && binds tighter than ||, so each clause pairs one navigability case with its
            // expected EditState: both ends with "both", target only with "destination", source
            // only with "source", and neither with "none". The tag is written only on a mismatch.
            // For example, source-only navigability with EditState "source" writes nothing, while
            // EditState "both" writes "both".
            if ((sourceIsNavigable & targetIsNavigable) && editState != "both" || (!sourceIsNavigable & targetIsNavigable)
                && editState != "destination" || (sourceIsNavigable && !targetIsNavigable) && editState != "source" || !sourceIsNavigable && !targetIsNavigable && editState != "none")
            {
                conversionData.New.SetTag("EditState", editState, null);
            }

            var ownedEndSource = conversionData.SourceEndObject.GetProperty("isComposite", null, null);
            var ownedEndTarget = conversionData.TargetEndObject.GetProperty("isComposite", null, null);
            // For Aggregation connectors whose two ends both have isComposite equal to the None
            // kind's invariant string, the target end is changed to Shared and a warning is logged
            // with the connector identifier.
            if (conversionData.Type == AllEaTypes.Aggregation && ownedEndSource == ownedEndTarget
                && ownedEndTarget == AggregationKinds.None.ToInvariantString())
            {
                conversionData.TargetEndObject.SetProperty("isComposite", AggregationKinds.Shared.ToInvariantString());
                fsm.Warn("Association with two none endTypes: {0}", conversionData.Identifier);
            }
            return true;
        }

        /// <summary>
        /// Converts an EA object row, taking visibility from the scope property.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_object)]
        private bool Convert_Object(ToUmlConversionData conversionData)
        {
            var visibility = conversionData.Original.GetProperty("scope", string.Empty, null);
            // Splitting on "|" and taking the second segment when there is one gives "b" for
            // "a|b", and also "b" for "a|b|c". A value without a pipe, including the empty
            // default, is used whole.
            var scope = visibility.Split(new string[] { "|" }, StringSplitOptions.None);
            var scopeResult = (scope.Length > 1) ? scope[1] : scope[0];

            conversionData.New.SetProperty("visibility", scopeResult);
            // convertAction receives the unsplit scope string, not the split result.
            conversionData.New.SetProperty("convertAction", "NoConversion", visibility);
            // Author is written as a tag in the MyUml namespace, defaulting to an empty string.
            conversionData.New.SetTagNs("author", "MyUml", conversionData.Original.GetProperty("author", "", null), null);
            ApplyConversionRule(conversionData, "Scope", new ConversionRule(new ConversionRule.PropertyGetter(conversionData.Original.GetProperty), ConversionRule.ObjectScope, Array.Empty<ConversionRuleArgument>()));
            return true;
        }

        [ConverterTypeRegistration(EaTable.t_objectstate)]
        private bool Convert_ObjectState(ToUmlConversionData conversionData)
        {
            // The notes property is filled from the original scope value, while the new subject
            // and scope properties are cleared to empty strings.
            conversionData.New.SetProperty("notes", conversionData.Original.GetProperty("scope", null, null));
            conversionData.New.SetProperty("convertAction", "NoConversion");
            conversionData.New.SetProperty("subject", string.Empty);
            conversionData.New.SetProperty("scope", string.Empty);
            ApplyConversionRule(conversionData, "State", new ConversionRule(new ConversionRule.PropertyGetter(conversionData.Original.GetProperty), ConversionRule.ObjectStateScope, Array.Empty<ConversionRuleArgument>()));
            return true;
        }

        #endregion

        /// <summary>
        /// Action kinds in this group only carry over the converted visibility.
        /// </summary>
        protected override bool Convert_Action(ToUmlConversionData data)
        {
            data.New.SetProperty("visibility", ValueConverter.Convert(data.Properties.GetValue("visibility", null)));
            return true;
        }

        protected override bool Convert_AcceptEventAction(ToUmlConversionData data)
        {
            data.New.SetProperty("visibility", ValueConverter.Convert(data.Properties.GetValue("visibility", null)));
            return true;
        }

        protected override bool Convert_Activity(ToUmlConversionData data)
        {
            // The first XRef entry that has a Behavior/SubObjects value supplies the Root
            // reference. If no entry has one, no Root reference is added.
            var xRefRoot = data.XRefEntries.FirstOrDefault(pko => pko.GetPropertyValue("Behavior", "SubObjects", null) != null);
            var rootRef = xRefRoot?.GetPropertyValue("Behavior", "SubObjects", null);
            if (rootRef != null)
            {
                data.ConvertedReferences.AddReference(data.Identifier, rootRef, "Root");
            }

            data.New.SetProperty("visibility", ValueConverter.Convert(data.Properties.GetValue("visibility", null)));
            data.New.SetProperty("scope", ValueConverter.Convert(data.Properties.GetValue("scope", null)));

            // Stereotype and PDATA1 are stored as tags, not properties, unlike visibility and
            // scope above.
            data.New.SetTag("Stereotype", data.Properties.GetValue("Stereotype", null), null);
            data.New.SetTag("PDATA1", data.Properties.GetValue("PDATA1", null), null);
            return true;
        }

        /// <summary>
        /// Creates a separate object for the node's realizing action and adds it to the returned
        /// results. The node and this object are linked both ways through RealizedParameterNode and
        /// RealizingAction references.
        /// </summary>
        protected override bool Convert_ActivityParameterNode(ToUmlConversionData data)
        {
            string fakeActivitiyGuid;
            Identifier functionalObject_id;
            ConversionObjectBuilder co;
            Identifier inReference_id;
            MetaInfoBuilder convertAcitvityParameterNodeMoB = new MetaInfoBuilder();

            // The identifier is looked up through the XRef entries by using a GUID derived from
            // the node id and "RealizingAction".
            fakeActivitiyGuid = GuidGenerator.GetGuid(data.Identifier.Id, "RealizingAction");
            functionalObject_id = GetExternalIdFromXRef(data, fakeActivitiyGuid, "RealizingAction");
            co = new ConversionObjectBuilder(functionalObject_id, convertAcitvityParameterNodeMoB, Options);
            // The info tag and CalculateEaType both act on the MetaInfoBuilder given to co. The EA
            // type is calculated only after all diagram flags have been set.
            convertAcitvityParameterNodeMoB.SetInfoTag(EaTable.t_xref);
            data.ConvertedReferences.AddReference(functionalObject_id, data.Identifier, "RealizedParameterNode");
            data.ConvertedReferences.AddReference(data.Identifier, functionalObject_id, "RealizingAction");
            co.SetProperty("DiagramFlagC", string.Empty);
            co.SetProperty("DiagramFlagD", "false");
            CreateActivityAttachmentReference(data, co, false);
            data.AddToReturn(CreateConverterInfoIdentifier(data.Original.Object, "ActivityRoot", co.Identifier));
            // The node's direction is attached to the new object as a Direction tagged value with
            // key index 0.
            data.AddToReturn(CreateTaggedValue(co.Identifier, data.Properties.GetValue("direction", null), new TagKey("Direction", 0), true));
            co.SetProperty("DiagramFlagE", data.Properties.GetValue("DiagramFlagE", null));
            co.SetProperty("DiagramFlagA", data.Original.GetProperty("DiagramFlagA", null, null));
            convertAcitvityParameterNodeMoB.CalculateEaType();

            // Only the first Extra1 target is used, and it is referenced from the new object
            // rather than from the node.
            inReference_id = data.OutReferences.GetTargets("Extra1").FirstOrDefault();
            if (inReference_id != null)
            {
                data.ConvertedReferences.AddReference(co.Identifier, inReference_id, "Extra1");
            }

            // The connector end is set on the builder before the finished object is added to the
            // return list.
            MyUmlTypeProvider.SetConnectorEnd(co.ObjectBuilder, this.SourceRepository, this);
            data.AddToReturn(co.Object);
            return true;
        }

        protected override bool Convert_ActivityPartition(ToUmlConversionData data)
        {
            // A missing autoSort or BoxColor defaults to "0" before conversion. The source key is
            // BoxColor, but the output property is named boxColor.
            data.New.SetProperty("autoSort", ValueConverter.Convert(data.Properties.GetValue("autoSort", "0")));
            data.New.SetProperty("boxColor", ValueConverter.Convert(data.Properties.GetValue("BoxColor", "0")));
            return true;
        }

        /// <summary>
        /// Like the other action kinds, this only copies the converted visibility.
        /// </summary>
        protected override bool Convert_AddStructuralFeatureValueAction(ToUmlConversionData data)
        {
            data.New.SetProperty("visibility", ValueConverter.Convert(data.Properties.GetValue("visibility", null)));
            return true;
        }

        protected override bool Convert_AddVariableValueAction(ToUmlConversionData data)
        {
            data.New.SetProperty("visibility", ValueConverter.Convert(data.Properties.GetValue("visibility", null)));
            return true;
        }
    }
}

/*
 * Fills in the UML side of converted EA database records, with one override per UML metatype; each
 * reads from data.Original and data.Context, writes properties and tags onto data.New, and returns
 * true. Several overrides do not resolve links directly but queue them in data.ConvertedReferences
 * as source/target pairs with a type label. Newly created objects such as clauses and constraint
 * bodies are handed back through data.AddToReturn. Some overrides clear Pdata slots before calling
 * the shared helpers AddConvertedElements or AddPropertyElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classification;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.SimpleTime;
using MelteBex.DataModels.MyUml.Uml2.UseCases;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        protected override bool Convert_CallBehaviorAction(ToUmlConversionData data)
        {
            // SingleOrDefault throws if more than one reference of this type is present, so at
            // most one is expected here.
            var firstDummyAction =
                data.ConvertedReferences.SingleOrDefault(r => r.Type == AllUmlTypes.CallBehaviorAction);
            if (firstDummyAction != null)
            {
                // The reference is removed and rebuilt with the same source and target, so that
                // its type label becomes "CallBehaviorAction_1".
                data.ConvertedReferences.Remove(firstDummyAction);
                data.ConvertedReferences.Add(new IntermediateReference(firstDummyAction.Source, firstDummyAction.Target, "CallBehaviorAction_1"));
            }
            return true;
        }

        protected override bool Convert_CallOperationAction(ToUmlConversionData data)
        {
            // Same pattern as for CallBehaviorAction: at most one matching reference is allowed,
            // and it is relabelled "CallOperationAction_1".
            var firstDummyAction =
                data.ConvertedReferences.SingleOrDefault(r => r.Type == AllUmlTypes.CallOperationAction);
            if (firstDummyAction != null)
            {
                data.ConvertedReferences.Remove(firstDummyAction);
                data.ConvertedReferences.Add(new IntermediateReference(firstDummyAction.Source, firstDummyAction.Target, "CallOperationAction_1"));
            }
            return true;
        }

        protected override bool Convert_Class(ToUmlConversionData data)
        {
            // Pdata4 is cleared for every record type, including types the switch does not handle;
            // those types get nothing else.
            data.Pdata4 = null;
            switch (data.Type)
            {
                case AllEaTypes.tLinkEnd:
                {
                    // Link ends are collected into ownedEnd without a tag mapping.
                    AddConvertedElements(data, nameof(CommunicationPath.ownedEnd), null);
                    break;
                }
                case AllEaTypes.tAssociation:
                {
                    // The association kind is copied from the original's meta info to a tag before
                    // its ends are converted.
                    data.New.SetTag(nameof(ToUmlConversionData.AssociationKind), data.Original.GetMetaInfo(nameof(ToUmlConversionData.AssociationKind)));
                    // Pdata1 to Pdata3 are cleared before AddConvertedElements runs.
                    data.Pdata1 = null;
                    data.Pdata2 = null;
                    data.Pdata3 = null;
                    // The property name is supplied as a deferred spec, so ReadOriginalProperty is
                    // only called when the mapping asks for it.
                    AddConvertedElements(data, nameof(Association.ownedEnd),
                        new TagMapping(data.Original.GetProperty, TagMapping.MappingTable19,
                            new[] { new DeferredPropertySpec("propertyName", () => ReadOriginalProperty(data), "") }));
                    break;
                }
            }
            return true;
        }

        protected override bool Convert_Classifier(ToUmlConversionData data)
        {
            // Flagged virtual objects skip all classifier conversion but still count as converted.
            if (VirtualObjects.IsFlagged(data.Original.Object.MetaInfo)) return true;
            // A missing cIsLeaf value falls back to StaticTerms.Off before normalization.
            data.New.SetProperty(nameof(Classifier.isFinalSpecialization), UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StaticTerms.cIsLeaf, StaticTerms.Off)));

            data.New.SetProperty(nameof(Classifier.isStub), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cRBStereotypeFull)));

            // The stereotype text is scanned by three separate patterns, and each one sets its own
            // tag.
            var rbstten = data.Original.GetProperty(StaticTerms.cRBStereotype, null);
            if (!string.IsNullOrEmpty(rbstten))
            {
                var matchesMTTxt = NamePattern.Matches(rbstten);
                if (matchesMTTxt.Count > 0)
                {
                    // All matches are joined with no separator; for example, matches "ab" and "cd"
                    // give "abcd". If a pattern has no match, its tag is not set.
                    var resultMTTxt = string.Concat(matchesMTTxt.OfType<Match>().Select(r => r.Value));
                    data.New.SetTag(StaticTerms.MTTxt, resultMTTxt);
                }
                var matchesMTBEx = TemplateRegex.Matches(rbstten);
                if (matchesMTBEx.Count > 0)
                {
                    var resultMTBEx = string.Concat(matchesMTBEx.OfType<Match>().Select(r => r.Value));
                    data.New.SetTag(StaticTerms.MTBEx, resultMTBEx);
                }
                var matchesMTBxt = PathPattern.Matches(rbstten);
                if (matchesMTBxt.Count > 0)
                {
                    var resultMTBxt = string.Concat(matchesMTBxt.OfType<Match>().Select(r => r.Value));
                    data.New.SetTag(StaticTerms.MTBxt, resultMTBxt);
                }
            }

            // Both values default to StaticTerms.Off when absent, and Off is also passed to SetTag
            // as its third argument.
            var ts = UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StaticTerms.TextState, StaticTerms.Off));
            data.New.SetTag(StaticTerms.TextState, ts, StaticTerms.Off);
            // The DisplayRep value is stored under the TextOverMode tag, not under its own name.
            var display = UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(StaticTerms.DisplayRep, StaticTerms.Off));
            data.New.SetTag(StaticTerms.TextOverMode, display, StaticTerms.Off);
            return true;
        }

        protected override bool Convert_CombinedFragment(ToUmlConversionData data)
        {
            // The operator text is parsed into InteractionOperatorKind, with alt as the fallback,
            // and written back as an invariant string.
            data.New.SetProperty(nameof(CombinedFragment.interactionOperator), 
                data.Original.GetMetaInfo(StaticTerms.InteractionOperator).ToEnum<InteractionOperatorKind>(InteractionOperatorKind.alt).ToInvariantString());
            return true;
        }

        protected override bool Convert_ConditionalNode(ToUmlConversionData data)
        {
            // The flags are written under TestIdentityAction property names and default to
            // StaticTerms.Off.
            data.New.SetProperty(nameof(TestIdentityAction.isAssured), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cIsAssured, StaticTerms.Off)));
            data.New.SetProperty(nameof(TestIdentityAction.isDeterminate), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cIsDeterminate, StaticTerms.Off)));
            
            // Each owned clause becomes a new Clause object, keyed by the guid stored in its
            // classifier value.
            foreach (var owningClause in data.OwnedClauses)
            {
                var eaSourceGuid =
                    owningClause.GetPropertyValueEx(StaticTerms.cClassifier, StaticTerms.Value, string.Empty);
                // If an object already exists for that guid, an error is recorded against the
                // conditional node and the clause is skipped, so each guid yields at most one
                // Clause.
                var currentRef = GetObject(eaSourceGuid);
                if (currentRef != null)
                {
                    AddError(data.Identifier, new ClauseReferencedMultipleTimesErrorInfo(owningClause.Identifier.Id, ErrorCode.Converter | ErrorCode.EaDb));
                    continue;
                }

                var clause = CreateConversionObject(eaSourceGuid, AllUmlTypes.Clause);
                // This links the new clause back to its owning conditional node.
                data.ConvertedReferences.AddReference(clause.Identifier, data.Identifier, nameof(Clause));

                // If the parsed predecessor text has no predecessorClauses key, the property is
                // set to an empty string.
                clause.SetProperty(nameof(Clause.predecessorClauses), XrefHelper.ParseClauseProperty(owningClause.GetPropertyValue("predecessor", StaticTerms.Value, "")).ValueByKey(nameof(Clause.predecessorClauses),""));

                // Only MOF entries whose parent is this clause's guid are considered; each lookup
                // below takes the first entry that matches its predicate.
                var mofEntries = data.MofPropEntries.Where(_ => _.Parent.Identifier == eaSourceGuid).ToList();

                var contentString = mofEntries.FirstOrDefault(IsExtendedValueA)
                    .GetPropertyValueEx("predecessor", StaticTerms.Value, string.Empty);
                // The A entry gives a single identifier, and a reference is added only when it
                // differs from Identifier.Empty.
                if (contentString != Identifier.Empty)
                {
                    data.ConvertedReferences.AddReference(clause.Identifier, contentString, $"{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.ConditionalNode)}::{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.Clause)}");
                }
                // The B entry holds an xref description that may list several guids; only ids that
                // pass IsValidXRefId become references.
                var contentIds = XrefHelper.XRefDescription2Guids(mofEntries.FirstOrDefault(IsExtendedValueB)
                    .GetPropertyValueEx("predecessor", StaticTerms.Value, string.Empty)).Where(XrefHelper.IsValidXRefId);
                foreach (var contentId in contentIds)
                {
                    data.ConvertedReferences.AddReference(clause.Identifier, contentId, $"{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.ConditionalNode)}::{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.Clause)}");
                }

                var assignIds = XrefHelper.XRefDescription2Guids(
                    mofEntries.FirstOrDefault(IsExtendedValueC)
                        .GetPropertyValueEx("predecessor", StaticTerms.Value, string.Empty))
                    .Where(XrefHelper.IsValidXRefId);
                // Ids from the C entry use the "IRElement::succeedors" label, unlike the
                // ConditionalNode::Clause label used for A, B, D and E.
                foreach (var assignId in assignIds)
                {
                    data.ConvertedReferences.AddReference(clause.Identifier, assignId, $"IRElement::succeedors");
                }

                var testIds = XrefHelper.XRefDescription2Guids(
                    mofEntries.FirstOrDefault(IsExtendedValueD)
                        .GetPropertyValueEx("predecessor", StaticTerms.Value, string.Empty))
                    .Where(XrefHelper.IsValidXRefId);
                foreach (var testId in testIds)
                {
                    data.ConvertedReferences.AddReference(clause.Identifier, testId, $"{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.ConditionalNode)}::{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.Clause)}");

                }

                var bodyIds = XrefHelper.XRefDescription2Guids(
                    mofEntries.FirstOrDefault(IsExtendedValueE)
                        .GetPropertyValueEx("predecessor", StaticTerms.Value, string.Empty))
                    .Where(XrefHelper.IsValidXRefId);
                foreach (var bodyId in bodyIds)
                {
                    data.ConvertedReferences.AddReference(clause.Identifier, bodyId, $"{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.ConditionalNode)}::{nameof(MelteBex.DataModels.MyUml.Uml2.Activity.Clause)}");
                }

                // The clause is returned only after all of its references have been queued.
                data.AddToReturn(clause.Object);
            }

            return true;
        }

        protected override bool Convert_Constraint(ToUmlConversionData data)
        {
            // Only records from the t_object table get these three-argument SetProperty calls,
            // with StaticTerms.EAJavascript as the middle argument.
            if (data.Table == EaTable.t_object)
            {
                data.New.SetProperty(nameof(MelteBex.DataModels.MyUml.Uml2.SimpleTime.Constraint.language), StaticTerms.EAJavascript, data.Original.GetProperty(StaticTerms.Code, string.Empty));
                data.New.SetProperty(nameof(MelteBex.DataModels.MyUml.Uml2.SimpleTime.Constraint.name), StaticTerms.EAJavascript, string.Empty);
                data.New.SetProperty(nameof(ValueSpecification.body), StaticTerms.EAJavascript, StaticTerms.EAJavascript);
            }
            // The body is read before it is cleared on the constraint; reversing these steps would
            // lose the text.
            var body = data.New.GetProperty(nameof(ValueSpecification.body), string.Empty);
            data.New.SetProperty(nameof(ValueSpecification.body), string.Empty);
            // The body text moves to a separate guid object that refers to this constraint under
            // "referenceName" with index 0.
            data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, body, new IndexedName("referenceName", 0), false));
            return true;
        }

        protected override bool Convert_ControlFlow(ToUmlConversionData data)
        {
            // Pdata2 is cleared before source and target are turned into property elements.
            data.Pdata2 = null;
            // Control flows use the cSource/cTarget keys with the flag set to true; enumeration
            // literals below use source/target with false.
            AddPropertyElement(data, StaticTerms.cSource, StaticTerms.cTarget, true);
            return true;
        }

        protected override bool Convert_DeploymentSpecification(ToUmlConversionData data)
        {
            // Both values are copied from the context as they are, without normalization.
            data.New.SetProperty(nameof(DeploymentSpecification.deploymentLocation), data.Context.ReadProperty(StaticTerms.CPDLocation));
            data.New.SetProperty(nameof(DeploymentSpecification.ConfigurationText), data.Context.ReadProperty(StaticTerms.cConfigurationText));
            return true;
        }

        protected override bool Convert_DestroyObjectAction(ToUmlConversionData data)
        {
            // Both flags go through NormalizeLinkName; no default is given to ReadProperty here.
            data.New.SetProperty(nameof(DestroyObjectAction.isDestroyLinks), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cIsDestroyLinken)));
            data.New.SetProperty(nameof(DestroyObjectAction.isDestroyOwnedObjects), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cIsDestroyOwnedObjects)));
            return true;
        }

        protected override bool Convert_EnumerationLiteral(ToUmlConversionData data)
        {
            // The definition text is normalized into the specification property.
            data.New.SetProperty(nameof(InstanceSpecification.specification), UmlTextMapper.NormalizeLinkName(data.Context.ReadProperty(StaticTerms.cDefinition)));
            AddPropertyElement(data, StaticTerms.source, StaticTerms.target, false);
            // A missing alias or guid is read as null before being set as a tag.
            data.New.SetTag(StaticTerms.stAlias, data.Original.GetProperty(StaticTerms.stAlias, null));
            data.New.SetTag(StaticTerms.stGuid, data.Original.GetProperty(StaticTerms.stGuid, null));
            return true;
        }

        protected override bool Convert_ExpansionRegion(ToUmlConversionData data)
        {
            // The mode comes from DisplayRep, with "parallel" as the default text; the record's
            // identifier is passed to ParseExpansionKind along with that text.
            data.New.SetProperty(nameof(ExpansionRegion.mode),
                ParseExpansionKind(data.Identifier, data.Context.ReadProperty(StaticTerms.DisplayRep, 
                    ExpansionKind.parallel.ToInvariantString())));

            return true;
        }
    }
}

/*
 * Converts source repository objects into UML intermediate objects, with each override handling
 * one element kind and every override shown returning true. Each override receives a
 * ToUmlConversionData that carries the original object, the builder for the new object (data.New),
 * a property context and reference lists. Most overrides copy context or original properties onto
 * data.New, often passing them through UmlTextMapper.NormalizeLinkName. Others rewrite entries in
 * data.ConvertedReferences, or query SourceRepository for owners and linked objects to pick a UML
 * type or relationship. Interaction and InteractionUse move some built elements into per-id
 * dictionaries on data instead of returning them with data.AddToReturn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion.Constants;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class EaDbToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        protected override bool Convert_Extension(ToUmlConversionData data)
        {
            // The context's "isLeaf" value, not an "isOrdered" value, is what gets normalized and
            // stored as the new object's IsOrdered property.
            data.New.SetProperty(Names.IsOrdered, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue("isLeaf", null)));
            return true;
        }

        /// <summary>
        /// Decides between fork, join and junction semantics. Nothing changes unless the node has
        /// at least one ChildOf in-reference.
        /// </summary>
        protected override bool Convert_ForkNode(ToUmlConversionData data)
        {
            var forkNodeUmlTypeFromDocStatementFetched = false;
            var inRefId = MetaInfoExtensions.GetSourceIdentifiers(data.InReferences, Names.ChildOf).FirstOrDefault();
            if (inRefId != null)
            {
                // The info tag is read from the object that owns the ChildOf source, not from the
                // source itself. Only a join keyword, compared case-insensitively, retypes the
                // node to JoinNode and enables the pseudostate branch.
                var fork = SourceRepository.GetObject(SourceRepository.GetOwner(inRefId));
                if (fork != null)
                {
                    var infoTag = fork.MetaInfo.GetInfoTag(ConverterConstants.MetaKeyInfoTag);
                    if (!string.IsNullOrEmpty(infoTag))
                    {
                        if (infoTag.Equals(ConverterConstants.KeywordJoin, StringComparison.OrdinalIgnoreCase))
                        {
                            forkNodeUmlTypeFromDocStatementFetched = true;
                            data.New.ObjectBuilder.MetaInfo.SetUmlType(AllUmlTypes.JoinNode);
                        }
                    }
                }
                // Counts the TargetOf in-references, meaning incoming flows. It is evaluated only
                // inside the ChildOf branch, so nodes without a parent never reach either count
                // test.
                var count = MetaInfoExtensions.GetSourceIdentifiers(data.InReferences, Names.TargetOf).Count();
                if (forkNodeUmlTypeFromDocStatementFetched)
                {
                    // Fork is the default kind. A History subtype takes precedence over the count
                    // and also enables the node, so a history node with three incoming flows is
                    // still DeepHistory. Otherwise, two or more incoming flows give Join and one
                    // gives Fork.
                    var pseudostatekind = PseudoStateKinds.Fork;
                    if (data.Original.GetMetaInfo(Names.KeywordSubtype) == ConverterConstants.KeywordHistory)
                    {
                        pseudostatekind = PseudoStateKinds.DeepHistory;
                        data.New.SetTag(Names.IsEnabled, ConverterConstants.StringValueTrue);
                    }
                    else if (count >= 2)
                        pseudostatekind = PseudoStateKinds.Join;
                    data.New.SetProperty(Names.PseudostateKind, pseudostatekind.ToInvariantString());
                }
                else if (count >= 2)
                    data.New.ObjectBuilder.MetaInfo.SetUmlType(AllUmlTypes.JunctionNode);
            }
            return true;
        }

        protected override bool Convert_Generalization(ToUmlConversionData data)
        {
            ConvertTemplateParameters(data);
            return true;
        }

        protected override bool Convert_Interaction(ToUmlConversionData data)
        {
            // Parameter-typed elements are not returned. They are stored by their own id, wrapped
            // with the converter Options, and a later element with the same id replaces the
            // earlier entry. All other elements are returned in build order.
            foreach (var element in BuildObjectElements(data.Identifier, data.XRefEntries))
            {
                var intermediateObject = element as IIntermediateObject;
                if (intermediateObject != null && intermediateObject.GetUmlType() == AllUmlTypes.Parameter)
                {
                    data.InteractionParametersByBehavior[intermediateObject.Identifier.Id] = new ConversionObjectBuilder(intermediateObject.ToBuilder(), Options);
                    continue;
                }
                data.AddToReturn(element);
            }
            return true;
        }

        protected override bool Convert_InteractionUse(ToUmlConversionData data)
        {
            // Mirrors Convert_Interaction for reference elements. InteractionUse objects are kept
            // as plain builders keyed by id instead of being returned.
            foreach (var element in BuildReferenceElements(data.Identifier, data.XRefEntries))
            {
                var intermediateObject = element as IIntermediateObject;
                if (intermediateObject != null && intermediateObject.GetUmlType() == AllUmlTypes.InteractionUse)
                {
                    data.InteractionUseArgumentsByBehavior[intermediateObject.Identifier.Id] = intermediateObject.ToBuilder();
                    continue;
                }
                data.AddToReturn(element);
            }
            return true;
        }

        protected override bool Convert_StateInvariant(ToUmlConversionData data)
        {
            // Only originals whose type keyword is the invariant keyword become Constraints. Any
            // other state invariant keeps the UML type it already had.
            if (data.Original.GetMetaInfo(Names.KeywordType) == ConverterConstants.KeywordInvariant)
                data.New.SetUmlType(AllUmlTypes.Constraint);
            return true;
        }

        protected override bool Convert_InstanceSpecification(ToUmlConversionData data)
        {
            // This is the same list object as data.ConvertedReferences. ToList takes a snapshot
            // because the loop adds to and removes from that list, which would break a live
            // enumeration.
            List<IntermediateReference> intermediateReferenceList = data.ConvertedReferences;
            foreach (var reference in intermediateReferenceList.Where(x => x.RelationshipType == ConverterConstants.ClassifierBehaviorElementType).ToList())
            {
                // Each classifier-behavior reference is replaced by an implements reference with
                // the same source and target. The new entry is appended to the end of the list
                // before the old one is removed.
                data.ConvertedReferences.AddReference(reference.Source, reference.Target, ConverterConstants.ImplementsRelationship);
                data.ConvertedReferences.Remove(reference);
            }
            return true;
        }

        protected override bool Convert_Lifeline(ToUmlConversionData data)
        {
            // Classifier conversion always runs first. Timeline elements are added only when the
            // element being converted is typed Interaction.
            Convert_Classifier(data);
            if (data.Type == AllUmlTypes.Interaction)
                AddTimelineElements(data);
            return true;
        }

        protected override bool Convert_LoopNode(ToUmlConversionData data)
        {
            // The context's PreExpression value is normalized and stored as the loop node's test
            // property.
            data.New.SetProperty(Names.KeywordTest, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.PreExpression, null)));
            return true;
        }

        protected override bool Convert_NamedElement(ToUmlConversionData data)
        {
            data.New.SetProperty(Names.Name, UmlTextMapper.NormalizeLinkName(data.Original.GetProperty(Names.Name)));
            // The stereotype defaults to an empty string when the original has none, and null is
            // passed as the third argument. The raw stereotype value is then copied separately
            // under its own key.
            SetPrimaryStereotype(data, data.Original.GetProperty(Names.Stereotype, string.Empty), null);
            data.New.SetProperty("WeltaTroEaStereotype", "metainfo.keyword.tag", data.Original.GetProperty("WeltaTroEaStereotype"));
            return true;
        }

        protected override bool Convert_ObjectFlow(ToUmlConversionData data)
        {
            // Pdata2 is cleared before the Multiplicity property element is added. Weight and
            // TransformationMode are then copied from the context after normalization.
            data.Pdata2 = null;
            AddPropertyElement(data, Names.Multiplicity, "metainfo.couldBeOptimized", true);
            data.New.SetProperty(Names.Weight, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.Weight, null)));
            data.New.SetProperty(Names.TransformationMode, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.TransformationMode, null)));
            return true;
        }

        protected override bool Convert_ObjectNode(ToUmlConversionData data)
        {
            data.New.SetProperty(Names.Ordering, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.Ordering, null)));
            // The upper bound is copied from the context's "upper" value without normalization,
            // unlike Ordering.
            data.New.SetProperty(Names.UpperBoundValue, data.Context.GetPropertyValue("upper", null));
            return true;
        }

        protected override bool Convert_OpaqueAction(ToUmlConversionData data)
        {
            // Uses the cached key predicate to find the first matching property entry. When that
            // entry's Value is null or empty, the node is tagged as represented in a diagram.
            var property = data.Context.PropertyEntries.FirstOrDefault(DelegateCache.Instance.HasMatchingKey);
            if (string.IsNullOrEmpty(property.Value))
                data.New.SetTag("mmt.metainfo.jointobejoinedinadiagram", "metainfo.isRepresentedInDiagram");
            data.New.SetProperty(Names.ClonedBehavior, data.Context.GetPropertyValue(Names.ActionText, null));
            return true;
        }

        protected override bool Convert_Operation(ToUmlConversionData data)
        {
            // The same property is read twice. The first copy is kept only if it parses as a Guid;
            // the parsed value is discarded and the original text is used.
            var property1 = data.Original.GetProperty("classifierreferenceprop", "");
            var empty = Guid.TryParse(property1, out var _) ? property1 : string.Empty;
            var property2 = data.Original.GetProperty("classifierreferenceprop", "");
            // A Guid-shaped value adds a reference from the operation to that id. Any other
            // non-empty value, for example "abc", is stored as a tag instead. An empty value adds
            // neither.
            if (!string.IsNullOrEmpty(empty))
                data.ConvertedReferences.AddReference(data.Identifier, (Identifier)empty, "IsAClassifierGoverningOperation");
            else if (!string.IsNullOrEmpty(property2))
                data.New.SetTag("mmt.metainfo.associatedclassifierconcretereference", property2);
            var owner = SourceRepository.GetOwner(data.Identifier);
            if (owner != null)
            {
                var objectOfType = SourceRepository.GetObject(owner);
                if (objectOfType != null)
                {
                    var eaType = objectOfType.GetEaType();
                    // Ownership references are added only when the owner object is a LegacyItem or
                    // a Class. The owneritemtype text then selects the relationship name, and
                    // these references point from the owner to the operation. Any other
                    // owneritemtype value adds no reference.
                    if (eaType == AllEaTypes.LegacyItem || eaType == AllEaTypes.Class)
                    {
                        var s = data.Original.GetProperty("owneritemtype", string.Empty);
                        if (s == "objectcontainer")
                            data.ConvertedReferences.AddReference(owner, data.Identifier, "operationownedby");
                        else if (s == "interface" || s == "metainfo.umlClass")
                            data.ConvertedReferences.AddReference(owner, data.Identifier, "operationcontainer");
                        else if (s == "formalparameter")
                            data.ConvertedReferences.AddReference(owner, data.Identifier, "formalparameterof");
                    }
                }
            }
            // The three fqn tags are read with "fqn" as a second key and a null default. The
            // field-names tag is read under its "mmt."-prefixed key, while the other two are read
            // without that prefix.
            data.New.SetTag("mmt.metainfo.fqnFieldNames", UmlTextMapper.NormalizeLinkName(data.Original.GetProperty("mmt.metainfo.fqnFieldNames", "fqn", null)));
            data.New.SetTag("mmt.metainfo.fqnMethodSuffix", UmlTextMapper.NormalizeLinkName(data.Original.GetProperty("metainfo.fqnMethodSuffix", "fqn", null)));
            data.New.SetTag("mmt.metainfo.fqnClassNames", UmlTextMapper.NormalizeLinkName(data.Original.GetProperty("metainfo.fqnClassNames", "fqn", null)));
            return true;
        }

        protected override bool Convert_Package(ToUmlConversionData data)
        {
            // The base_ProfileApplication value is copied from the context unchanged.
            data.New.SetProperty("base_ProfileApplication", data.Context.GetPropertyValue("base_ProfileApplication", null));
            return true;
        }

        protected override bool Convert_Parameter(ToUmlConversionData data)
        {
            // Adds two extra objects that link the parameter to its owner and to its type, each as
            // index 0 of its relationship name. These come from the context's owneritemref and
            // type_ref values.
            data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, data.Context.GetPropertyValue("owneritemref", null), new IndexedName("formalparameterof", 0), true));
            data.AddToReturn(CreateGuidObjectWithReference(data.Identifier, data.Context.GetPropertyValue("type_ref", null), new IndexedName("parameter.type", 0), true));
            data.New.SetProperty(Names.LowerBoundValue, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.LowerBoundValue, null)));
            data.New.SetProperty(Names.IsException, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.IsException, null)));
            AddPropertyElement(data, Names.IsUnique, "metainfo.couldBeOptimized", true);
            // The direction is copied raw from paramDirn, with no normalization.
            data.New.SetProperty(Names.KeywordDirection, data.Original.GetProperty("paramDirn"));
            return true;
        }

        protected override bool Convert_Pin(ToUmlConversionData data)
        {
            // The state object carries data so that its IsSourceOwnedGroupA and
            // IsSourceOwnedGroupB predicates can inspect the current conversion when removing
            // references.
            var state = new PinConversionState();
            state.ConversionData = data;
            data.Pdata1 = null;
            data.New.SetProperty(Names.Stream, data.Context.GetPropertyValue(Names.Stream, null));
            data.New.SetProperty(Names.UpperBoundValue, UmlTextMapper.NormalizeLinkName(data.Context.GetPropertyValue(Names.UpperBoundValue, null)));
            // StreamOrNotStream is copied only when the pin's own custom value is isStream or
            // isControlValue. The event type becomes a tag only when it is non-empty.
            var property = IntermediateObjectEaExtensions.GetCustomPropertyValue(data.Identifier, Names.StreamOrNotStream, "isStream", SourceRepository);
            if (property == "isStream" || property == "isControlValue")
                data.New.SetProperty(Names.StreamOrNotStream, data.Context.GetPropertyValue(Names.StreamOrNotStream, null));
            data.AddToReturn(BuildRefElements(data.Original.Object, "element", data.Identifier));
            var c = data.Context.GetPropertyValue(Names.EventType, null);
            if (!string.IsNullOrEmpty(c))
                data.New.SetTag("mmt.metainfo.isAsychronousSignal", c);
            var owner = SourceRepository.GetOwner(data.Identifier);
            if (owner != null)
            {
                var customPropertyValue = IntermediateObjectEaExtensions.GetCustomPropertyValue(owner, Names.StreamOrNotStream, "", SourceRepository);
                // The owner's custom value must be isStream or isControlType. Otherwise the method
                // returns early and skips all type and declaration handling below.
                if (!(customPropertyValue == "isStream") && !(customPropertyValue == "isControlType"))
                    return true;
                var ea = data.Original.GetProperty("bound", null, null);
                data.ConvertedReferences.RemoveAll(state.IsSourceOwnedGroupA);
                var declarationId = string.Empty;
                // The type lookup reads the repository's stored UseTypeInRepository link, not the
                // reference added from "bound" below. If several links exist, only the first
                // target is used.
                var ea1 = SourceRepository.GetOutReferences(data.Identifier, "UseTypeInRepository").Select(x => x.Target).FirstOrDefault();
                var objectOfType = SourceRepository.GetObject(ea1);
                // A non-empty bound value replaces group B references with a UseTypeInRepository
                // reference to the bound id. Group A references are removed in every case that
                // reaches this point.
                if (!string.IsNullOrEmpty(ea))
                {
                    data.ConvertedReferences.RemoveAll(state.IsSourceOwnedGroupB);
                    data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)ea, "UseTypeInRepository"));
                }
                if (objectOfType != null)
                {
                    var eaType = objectOfType.GetEaType();
                    if (eaType == AllEaTypes.Stream || eaType == AllEaTypes.Enumeration)
                        declarationId = objectOfType.Identifier.Id;
                }
                // A linked Stream or Enumeration yields a declaration reference. A linked object
                // of any other type, for example a Class, yields a tag holding its id, but only
                // when bound is set; otherwise nothing is recorded.
                if (!string.IsNullOrEmpty(declarationId))
                {
                    data.ConvertedReferences.Add(new IntermediateReference(data.Identifier, (Identifier)declarationId, "declarationOfPinMee"));
                }
                else if (objectOfType != null && !string.IsNullOrEmpty(ea))
                    data.New.SetTag("mmt.metainfo.isDeclarationOfPinWithMee", (string)objectOfType.Identifier);
            }
            return true;
        }
    }
}

/*
 * Maps UML elements of many kinds (properties, pseudostates, actions, regions, states, state
 * machines, signals, receptions, realizations and stereotypes) onto EA database targets by filling
 * in one shared ToEaDBConversionData record per element. Each handler sets the target table, the
 * EA type, the object type and meta info on the New builder, and stores extra values as pdata
 * entries or builder properties. Some handlers also add built rows to the record's return set. A
 * handler either returns true or ends early by returning data.WithYieldBreak(). Many action
 * handlers only call Convert_Action, AddSortedReferenceNames with pairs of resolved strings, or
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using static StringTable;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MySysML2;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion.Types;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.Utils;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Reads the property kind and drops elements that carry a given stereotype. It then maps
        /// the kind to a table and an EA type, records the isComposite and type values, and
        /// finishes with steps that depend on the chosen EA type.
        /// </summary>
        protected override bool Convert_Property(ToEaDBConversionData data)
        {
            // The default is string.Empty, so a missing kind reaches the parser as an empty string
            // rather than null.
            var propertyKind = data.Original.GetProperty(
                nameof(Property),
                string.Empty,
                nameof(PropertyKind));
            
            // The stereotype test runs before the kind is parsed, so a stereotyped element leaves
            // without any error being logged. The fully qualified name is three resolved parts
            // joined by a delimiter.
            if (data.Original.Object.HasStereotypeByFqn(SourceRepository, DelimitedStringExtensions.PrependWithDelimiter(ResolveString(53550), ResolveString(53712), ResolveString(53699))))
            {
                return data.WithYieldBreak();
            }
            
            var parsedKind = propertyKindParser(propertyKind);
            switch (parsedKind)
            {
                case PropertyKinds.Component:
                    // Component is accepted only on an UnmarshallAction. That case returns true at
                    // once, so none of the pdata entries or rows below are produced for it.
                    if (data.Original.Object.GetUmlType() == AllUmlTypes.UnmarshallAction)
                    {
                        return true;
                    }
                    // The doubled braces leave a literal {PropertyKind} placeholder in the message
                    // template, which the logger fills from the propertyKind argument. The enum's
                    // number is interpolated directly.
                    Logger2.LogError($"Property kind {(int)PropertyKinds.Component}: Property '{{PropertyKind}}' for '{data.Identifier}' is not valid because a Component is not allowed for that object type.", propertyKind);
                    return data.WithYieldBreak();
                    
                case PropertyKinds.ExecutionEnvironment:
                    // ExecutionEnvironment adds no rows in this switch. Only the tag, default
                    // value and multiplicity steps in the second switch apply to it.
                    data.Type = AllEaTypes.DiagramObject;
                    data.Table = EaTable.t_object;
                    data.ObjectType = ResolveString(53633);
                    break;
                case PropertyKinds.Node:
                    data.Type = AllEaTypes.Node;
                    data.Table = EaTable.t_object;
                    data.ObjectType = "Node";
                    data.New.SetMetaInfo(ResolveString(53669), ResolveString(53339));
                    
                    break;
                case PropertyKinds.Artifact:
                    data.Type = AllEaTypes.Element;
                    data.Table = EaTable.t_object;
                    data.ObjectType = "Artifact";
                    // The file name comes from a tag and is an empty string when the tag is
                    // absent.
                    data.New.SetProperty(nameof(ArtifactProperties.fileName), data.Original.GetTag(ResolveString(53330), string.Empty, null));
                    
                    // The null default means the block below runs only when the tag exists, even
                    // if its value is empty.
                    var url = data.Original.GetTag(ResolveString(53322), null, null);
                    
                    if (url != null)
                    {
                        // SingleOrDefault yields null when no out reference is in this group and
                        // throws when there is more than one.
                        var intermediateReference = MetaInfoExtensions.WhereGroupName(data.OutReferences, ResolveString(53374)).SingleOrDefault();
                        string val = string.Empty;
                        
                        if (intermediateReference != null)
                        {
                            val = intermediateReference.Target.Id;
                            // Any reference already recorded for this group is removed from
                            // ConvertedReferences, so that at most one reference built from the
                            // url is kept below.
                            if (data.ConvertedReferences.Contains(intermediateReference))
                            {
                                data.ConvertedReferences.Remove(intermediateReference);
                            }
                        }
                        
                        // The property gets the earlier reference's target id, or an empty string
                        // when there was none. For example, an existing reference to target "X"
                        // gives "X" here even when the url is new.
                        data.New.SetProperty(ResolveString(53365), val);

                        // An empty url still clears the old reference above but adds no new one. A
                        // non-empty url adds a reference from this element's id to the url in the
                        // same group.
                        if (!string.IsNullOrEmpty(url))
                        {
                            data.ConvertedReferences.Add(
                                new IntermediateReference(data.Identifier.Id, url, ResolveString(53374))
                            );
                        }
                    }
                    
                    var path = data.Original.GetProperty(nameof(ArtifactProperties.path), null, null);
                    
                    if (path != null)
                    {
                        // The path is lowercased before it is passed on, together with the
                        // resolved key and the name "path".
                        data.Context.sri(ResolveString(53274), path.ToLower(), nameof(ArtifactProperties.path), "");
                    }
                    
                    // Artifact rows are added here, before the isComposite, type and multiplicity
                    // values below are set, because the later switch on Element adds no rows.
                    data.AddToReturn(
                        ConvertBuilderObjects(data.New, EaTable.t_object)
                    );
                    
                    break;
                default:
                    // Every other parsed kind ends here, including whatever the parser returns for
                    // an empty or unknown kind, and becomes a tagged value in t_attribute.
                    data.Type = AllEaTypes.Stereotype;
                    data.Table = EaTable.t_attribute;
                    data.ObjectType = "Tagged value";
                    break;
            }
            
            // isComposite and type are recorded for each kind that gets this far. Both are first
            // passed through NullIfContainedIn with a single resolved string.
            data.SetPdataEntry(nameof(PropertyKind.isComposite), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(nameof(PropertyKind.isComposite), null, null), new[] { ResolveString(53255) }));
            data.SetPdataEntry("type", StringExtensions2.NullIfContainedIn(data.Original.GetProperty("type", null, null), new[] { ResolveString(53255) }));
            
            switch (data.Type)
            {
                // The three EA types that use t_object share one set of tag, default value and
                // multiplicity entries.
                case AllEaTypes.Element:
                case AllEaTypes.DiagramObject:
                case AllEaTypes.Node:
                    // The tag is read with a resolved default and then passed through
                    // NormalizeTypeAlias.
                    data.SetPdataEntry(ResolveString(53309), UmlTextMapper.NormalizeTypeAlias(data.Original.GetTag(ResolveString(53309), ResolveString(53255), null)));
                    // The default value of the lookup is the value specification referenced
                    // through defaultValue, so it is used only when the named property is missing.
                    data.SetPdataEntry(ResolveString(53294), data.Original.GetProperty(ResolveString(53286), IntermediateObject_UmlAndModelReaderOrientedExtensions.GetReferencedValueSpecificationValue(data.Identifier, SourceRepository, MyUmlReference.defaultValue, null), null));
                    data.SetPdataEntry(ResolveString(53461), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(ResolveString(53461), ResolveString(53255), null)));
                    data.SetPdataEntry(ResolveString(53499), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(ResolveString(53499), ResolveString(53255), null)));
                    // The multiplicity text is computed from the original object and set as a
                    // property on the New builder, not as a pdata entry.
                    data.New.SetProperty(ResolveString(53452), GetMultiplicityText(data.Original.Object));
                    break;
                case AllEaTypes.Stereotype:
                    // A tagged value adds both object rows and attribute rows built for
                    // t_attribute. Node and ExecutionEnvironment add no rows in this method.
                    data.AddToReturn(
                        ConvertBuilderObjects(data.New, EaTable.t_attribute)
                    );
                    data.AddToReturn(
                        ConvertBuilderAttributes(data.New, EaTable.t_attribute)
                    );
                    break;
            }
            
            return true;
        }

        protected override bool Convert_ProtocolStateMachine(ToEaDBConversionData data)
        {
            // Only the EA type is set. The table and object type keep whatever values the record
            // already holds.
            data.Type = AllEaTypes.Package;
            return true;
        }

        /// <summary>
        /// Maps each parsed pseudostate kind to its own EA type and meta info. Every kind is stored
        /// as a t_object row, and an unparsed kind is logged and dropped.
        /// </summary>
        protected override bool Convert_Pseudostate(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = ResolveString(56685);
            var kind = data.Original.GetProperty(nameof(Pseudostate.kind), string.Empty, null);
            var k = PseudoStateKindParser(kind);
            
            // The enum's default value stands for a kind that could not be parsed. The identifier
            // and the raw kind text are logged before the early return.
            if (k == default)
            {
                Logger2.LogError(ResolveString(56679), data.Identifier, kind);
                return data.WithYieldBreak();
            }

            switch (k)
            {
                case PseudoStateKinds.Choice:
                    data.Type = AllEaTypes.Choice;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56799));
                    break;

                case PseudoStateKinds.DeepHistory:
                    data.Type = AllEaTypes.DeepHistory;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56784));
                    break;

                case PseudoStateKinds.EntryPoint:
                    data.Type = AllEaTypes.EntryPoint;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56789));
                    break;

                case PseudoStateKinds.ExitPoint:
                    data.Type = AllEaTypes.ExitPoint;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56790));
                    break;

                case PseudoStateKinds.Initial:
                    data.Type = AllEaTypes.Initial;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56779));
                    break;

                case PseudoStateKinds.Junction:
                    data.Type = AllEaTypes.Junction;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56781));
                    // A Junction whose given tag is non-empty becomes a Synchronization, and a
                    // second SetMetaInfo call with the same first argument follows.
                    if (!string.IsNullOrEmpty(data.Original.GetTag(ResolveString(56782), "", null)))
                    {
                        data.Type = AllEaTypes.Synchronization;
                        data.New.SetMetaInfo(ResolveString(56793), ResolveString(56819));
                    }
                    break;

                case PseudoStateKinds.ShallowHistory:
                    data.Type = AllEaTypes.ShallowHistory;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56821));
                    break;

                // Join and Fork share one mapping. It also replaces the object type chosen above
                // and adds a connection pdata entry.
                case PseudoStateKinds.Join:
                case PseudoStateKinds.Fork:
                    data.ObjectType = ResolveString(56823);
                    data.SetPdataEntry("connection", ResolveString(56730));
                    data.Type = AllEaTypes.Synchronization;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56721));
                    break;

                case PseudoStateKinds.Terminate:
                    data.Type = AllEaTypes.Terminate;
                    data.New.SetMetaInfo(ResolveString(56793), ResolveString(56723));
                    break;

                default:
                    // Any parsed kind not listed above keeps the generic Pseudostate type and gets
                    // no meta info.
                    data.Type = AllEaTypes.Pseudostate;
                    return true;
            }
            
            return true;
        }

        protected override bool Convert_RaiseExceptionAction(ToEaDBConversionData data)
        {
            // The result of Convert_Action is not used, so this handler returns true whatever that
            // result is.
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_ReadExtentAction(ToEaDBConversionData data)
        {
            // A single AddSortedReferenceNames call with two resolved strings is the whole
            // conversion for this action.
            AddSortedReferenceNames(data, ResolveString(56358), ResolveString(56530));
            return true;
        }

        protected override bool Convert_ReadIsClassifiedObjectAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, ResolveString(56523), ResolveString(56560));
            AddSortedReferenceNames(data, ResolveString(56469), ResolveString(56453));
            // Two reference name pairs are added, and then the source value goes into pdata
            // through NullIfContainedIn.
            data.SetPdataEntry(nameof(ElementSource.source), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(nameof(ElementSource.source), null, null), new[] { ResolveString(57178) }));
            return true;
        }

        protected override bool Convert_ReadLinkAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_ReadLinkObjectEndAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_ReadLinkObjectEndQualifierAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_ReadSelfAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, ResolveString(57195), ResolveString(57104));
            return true;
        }

        protected override bool Convert_ReadStructuralFeatureAction(ToEaDBConversionData data)
        {
            // Three separate reference name pairs are added, one call each, in this order.
            AddSortedReferenceNames(data, ResolveString(57150), ResolveString(57289));
            AddSortedReferenceNames(data, ResolveString(57339), ResolveString(57334));
            AddSortedReferenceNames(data, ResolveString(57327), ResolveString(57316));
            return true;
        }

        protected override bool Convert_ReadVariableAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, ResolveString(57245), ResolveString(57234));
            return true;
        }

        protected override bool Convert_Realization(ToEaDBConversionData data)
        {
            // Realizations become connector rows rather than objects.
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Connector;
            data.ConnectorType = "Realization";
            return true;
        }

        protected override bool Convert_Reception(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_operation;
            data.Type = AllEaTypes.Method;
            // The return type property is normalized through NormalizeTypeAlias, with a resolved
            // default when it is missing.
            data.New.SetProperty(ResolveString(57223), UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(ResolveString(57223), ResolveString(57278), null)));
            // At most one out reference is expected under this name, because SingleOrDefault
            // throws if there are several.
            var ir = SourceRepository.GetOutReferences(data.Identifier, ResolveString(57264)).SingleOrDefault();

            if (ir != null)
            {
                // With a referenced target, the source is a stub name made from "EAStub_", the
                // target's string form and a resolved suffix.
                data.New.SetProperty(nameof(ElementSource.source), $"EAStub_{ir.Target}{ResolveString(56896)}");
            }
            else
            {
                // Without a target, the source tag is copied as it is and an error is logged. The
                // method still returns true, so conversion goes on for this element.
                data.New.SetProperty(nameof(ElementSource.source), data.Original.GetTag(nameof(ElementSource.source), null, null));
                Logger2.LogError($"The Reception '{data.Identifier.Id}' does not reference any Signal and cannot be imported to EA." );
            }
            
            return true;
        }
        
        protected override bool Convert_ReclassifyObjectAction(ToEaDBConversionData data)
        {
            // Convert_Action runs first, and then one reference name pair is added.
            Convert_Action(data);
            AddSortedReferenceNames(data, ResolveString(56837), ResolveString(56880));
            return true;
        }

        protected override bool Convert_ReduceAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }

        protected override bool Convert_Region(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            
            data.Type = AllEaTypes.Region;
            // Regions are t_object rows with their own EA type.
            data.ObjectType = ResolveString(56873);
            
            return true;
        }

        protected override bool Convert_RemoveStructuralFeatureValueAction(ToEaDBConversionData data)
        {
            // Five reference name pairs are added, followed by a source pdata entry filtered in
            // the same way as the other actions in this file.
            AddSortedReferenceNames(data, ResolveString(56878), ResolveString(57081));
            AddSortedReferenceNames(data, ResolveString(56989), ResolveString(56975));
            AddSortedReferenceNames(data, ResolveString(57067), ResolveString(57063));
            AddSortedReferenceNames(data, ResolveString(57021), ResolveString(55643));
            AddSortedReferenceNames(data, ResolveString(55655), ResolveString(55560));
            
            data.SetPdataEntry(nameof(ElementSource.source), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(nameof(ElementSource.source), null, null), new[] { ResolveString(55667) }));
            
            return true;
        }

        protected override bool Convert_RemoveVariableValueAction(ToEaDBConversionData data)
        {
            // Two reference name pairs are added, and then the source value is filtered into
            // pdata.
            AddSortedReferenceNames(data, ResolveString(55587), ResolveString(55760));
            AddSortedReferenceNames(data, ResolveString(55794), ResolveString(55790));
            
            data.SetPdataEntry(nameof(ElementSource.source), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(nameof(ElementSource.source), null, null), new[] { ResolveString(55804) }));
            
            return true;
        }

        protected override bool Convert_ReplyAction(ToEaDBConversionData data)
        {
            // Convert_Action runs before the two reference name pairs are added.
            Convert_Action(data);
            AddSortedReferenceNames(data, ResolveString(55780), ResolveString(55703));
            AddSortedReferenceNames(data, ResolveString(55680), ResolveString(55720));
            return true;
        }

        protected override bool Convert_SendObjectAction(ToEaDBConversionData data)
        {
            // Convert_Action runs before the two reference name pairs are added.
            Convert_Action(data);
            AddSortedReferenceNames(data, ResolveString(55374), ResolveString(55420));
            AddSortedReferenceNames(data, ResolveString(55386), ResolveString(55369));
            return true;
        }

        protected override bool Convert_SendSignalAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, ResolveString(55412), ResolveString(55395));
            return true;
        }

        protected override bool Convert_SequenceNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.SequenceNode;
            data.ObjectType = ResolveString(55320);
            // Besides the table and type, a sequence node gets a fixed meta info pair.
            data.New.SetMetaInfo(ResolveString(55315), ResolveString(55359));
            
            return true;
        }

        protected override bool Convert_Signal(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Signal;
            data.ObjectType = ResolveString(55514);
            
            return true;
        }

        protected override bool Convert_StartClassifierBehaviorAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            // Convert_Action runs before the single reference name pair is added.
            AddSortedReferenceNames(data, ResolveString(55551), ResolveString(55451));
            return true;
        }

        protected override bool Convert_StartObjectBehaviorAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, ResolveString(55438), ResolveString(55468));
            return true;
        }

        protected override bool Convert_State(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.State;
            data.ObjectType = ResolveString(56094);
            // Two tags are copied onto the New builder with the same resolved default that is also
            // used as the meta info value below.
            data.New.SetProperty(ResolveString(56182), data.Original.GetTag(ResolveString(56182), ResolveString(56159), null));
            data.New.SetProperty(ResolveString(55461), data.Original.GetTag(ResolveString(55461), ResolveString(56159), null));
            data.New.SetMetaInfo(ResolveString(56130), ResolveString(56159));
            return true;
        }

        protected override bool Convert_StateInvariant(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.InteractionState;
            data.ObjectType = ResolveString(56262);
            // A StateInvariant is stored as an InteractionState t_object row with its own meta
            // info.
            data.New.SetMetaInfo(ResolveString(56279), ResolveString(56258));
            return true;
        }

        protected override bool Convert_StateMachine(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.StateMachine;
            data.ObjectType = ResolveString(56195);
            return true;
        }

        protected override bool Convert_Stereotype(ToEaDBConversionData data)
        {
            // Stereotypes become StereotypeConstraint entries in t_objectproperties, unless they
            // are skipped below.
            data.Table = EaTable.t_objectproperties;
            data.Type = AllEaTypes.StereotypeConstraint;
            var n = data.Original.GetProperty(nameof(Stereotype.name), string.Empty, ResolveString(55922));
            
            // An ordinal, case-sensitive prefix test on the name drops matching stereotypes
            // through WithYieldBreak. The name defaults to string.Empty, so a missing name does
            // not match a non-empty prefix.
            if (n.StartsWith(ResolveString(56247), StringComparison.Ordinal))
            {
                return data.WithYieldBreak();
            }

            return true;
        }
    }
}

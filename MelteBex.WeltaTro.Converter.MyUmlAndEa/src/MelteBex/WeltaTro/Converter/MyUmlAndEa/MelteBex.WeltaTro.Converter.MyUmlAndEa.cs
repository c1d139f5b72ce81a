/*
 * Maps each kind of UML source element onto the row shape of the EaDb target by filling in one
 * shared ToEaDBConversionData per element. Each override picks a target table, with element-like
 * kinds mostly going to DiagramObjects and relationship kinds to DiagramLinks, then sets the type
 * and the object or connector type. Some overrides also copy or filter properties from
 * data.Original into pdata, tag data.New with metadata, or add extra items to the data's return
 * set, such as tagged elements, references or nested elements. Every override returns true except
 * Convert_Event, which returns the result of the base signal-event conversion.
 * ApplyStereotypeMapping is a separate helper that can redirect an element to another table.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// A deployment becomes a link row rather than an object, so only ConnectorType
        /// (Dependency) is set and ObjectType is left as it was.
        /// </summary>
        protected override bool Convert_Deployment(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.Deployment;
            data.Table = EaTable.DiagramLinks;
            data.ConnectorType = EaType.Dependency.ToInvariantString();

            return true;
        }

        /// <summary>
        /// A deployment specification is stored as an Artifact object whose ea_guid and Object_ID
        /// are copied unchanged from the source, so the target row keeps the source's identity
        /// values.
        /// </summary>
        protected override bool Convert_DeploymentSpecification(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.Artifact;
            data.ObjectType = EaType.Artifact.ToInvariantString();
            data.SetPdataEntry(EaField.ea_guid, data.Original.GetProperty(EaField.ea_guid));
            data.SetPdataEntry(EaField.Object_ID, data.Original.GetProperty(EaField.Object_ID));
            // The source name is passed through NullIfContainedIn with an empty string as the only
            // listed value before it is stored.
            data.SetPdataEntry(EaField.Name, StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaField.Name), new[] { string.Empty }));

            return true;
        }

        /// <summary>
        /// Only adds action-target data and filters two action fields; Table and Type are left as
        /// they were before this call.
        /// </summary>
        protected override bool Convert_DestroyObjectAction(ToEaDBConversionData data)
        {
            // Collects the names of the element's ActionTarget references under the key that the
            // resolved string gives.
            AddSortedReferenceNames(data, nameof(MelteBex.DataModels.MyUml.Constants.MyUmlReference.ActionTarget), StringTable.ResolveString(50325));

            // SubAction and Action are each passed through NullIfContainedIn with "DestroyObject"
            // as the listed value before being stored.
            data.SetPdataEntry(EaField.SubAction, StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaField.SubAction), new[] { "DestroyObject" }));
            data.SetPdataEntry(EaField.Action, StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaField.Action), new[] { "DestroyObject" }));

            return true;
        }

        protected override bool Convert_Device(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.Object;
            data.ObjectType = EaType.Node.ToInvariantString();

            return true;
        }

        protected override bool Convert_Enumeration(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.Enumeration;
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Enumeration.ToInvariantString();

            return true;
        }

        /// <summary>
        /// Convert a UML EnumerationLiteral into an Enum-value (similar to an Attribute)
        /// </summary>
        protected override bool Convert_EnumerationLiteral(ToEaDBConversionData data)
        {
            // Enumeration literals go to the attribute table rather than to diagram objects, so
            // each literal becomes an attribute-like row of its enumeration.
            data.Table = EaTable.T_Attribute;
            data.Type = AllEaTypes.Attribute;
            // One property, keyed by a resolved string, is copied after being passed through
            // NullIfContainedIn with another resolved string as the listed value.
            data.SetPdataEntry(StringTable.ResolveString(50973), StringExtensions2.NullIfContainedIn(data.Original.GetProperty(StringTable.ResolveString(50973)), new[] { StringTable.ResolveString(50962) }));

            return true;
        }

        protected override bool Convert_Event(ToEaDBConversionData data)
        {
            // The yield-break flag is set on data first, and the call then goes to
            // base.Convert_SignalEvent, so any Convert_SignalEvent override in this class is
            // bypassed and the base result is returned as is.
            data.WithYieldBreak();

            return base.Convert_SignalEvent(data);
        }

        /// <summary>
        /// Convert the UML ExceptionHandler into an EA DiagramObjects (Element of type 'Object')
        /// </summary>
        protected override bool Convert_ExceptionHandler(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.ExceptionHandler;
            data.ObjectType = EaType.Object.ToInvariantString();

            return true;
        }

        /// <summary>
        /// Convert the UML ExecutionEnvironment into an EA DiagramObjects (Element of type 'Component' and not 'Package')
        /// </summary>
        protected override bool Convert_ExecutionEnvironment(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Component.ToInvariantString();
            data.Type = AllEaTypes.Component;

            return true;
        }

        /// <summary>
        /// Convert the UML ExpansionNode into an EA DiagramObjects (Element of type 'ExpansionNode')
        /// </summary>
        protected override bool Convert_ExpansionNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.ExpansionNode.ToInvariantString();
            data.Type = AllEaTypes.ExpansionNode;

            return true;
        }

        /// <summary>
        /// Convert the UML ExpansionRegion into an EA DiagramObjects (Element of type 'InteractionPart' and not 'Part')
        /// </summary>
        protected override bool Convert_ExpansionRegion(ToEaDBConversionData data)
        {
            // RegionKind falls back to "undefined" when missing, and the value is lower-cased
            // before storing, so "Parallel" is stored as "parallel".
            var na = data.Original.GetProperty(EaField.RegionKind, "undefined", null);

            // The UmlType metadata on the new element is set to the ExpansionNode value, while
            // Type below is set to ExpansionRegion.
            data.New.SetMetaInfo(MetaInfo.UmlType, MetaInfo.ExpansionNode);
            data.SetPdataEntry(EaField.RegionKind, na.ToLower());

            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.InteractionPart.ToInvariantString();
            data.Type = AllEaTypes.ExpansionRegion;

            return true;
        }

        protected override bool Convert_Extend(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramLinks;
            data.Type = AllEaTypes.Extend;
            data.ConnectorType = EaType.Extension.ToInvariantString();
            // Extend is an Extension connector that carries the literal stereotype label
            // "<<extend>>" as its SubType.
            data.SubType = "<<extend>>";

            return true;
        }

        protected override bool Convert_Extension(ToEaDBConversionData data)
        {
            // Only the connector type and SubType are set here, so Table and Type keep whatever
            // values the data held before this call.
            data.ConnectorType = EaType.Association.ToInvariantString();
            // The styled metaclass label is the value passed to NullIfContainedIn when filtering
            // the source SubType.
            data.SetPdataEntry(EaField.SubType, StringExtensions2.NullIfContainedIn(data.Original.GetProperty(EaField.SubType), new[] { "<color=blue><size:12><<metaclass>></size></color>" }));
            return true;
        }

        /// <summary>
        /// Convert the UML FinalState into an EA DiagramObjects
        /// </summary>
        protected override bool Convert_FinalState(ToEaDBConversionData data)
        {
            // FinalState and FlowFinalNode are told apart in the target only by their object type
            // and SubClassId: this one uses a State object with the FinalNode subclass id.
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.State.ToInvariantString();
            data.Type = AllEaTypes.FinalState;
            data.New.SetMetaInfo(MetaInfo.SubClassId, MetaInfo.FinalNode);

            return true;
        }

        protected override bool Convert_FlowFinalNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.FlowFinalNode;
            data.ObjectType = EaType.FinalState.ToInvariantString();
            // The flow final node uses the FinalState object type together with the FinalState
            // subclass id.
            data.New.SetMetaInfo(MetaInfo.SubClassId, MetaInfo.FinalState);
            return true;
        }

        protected override bool Convert_ForkNode(ToEaDBConversionData data)
        {
            // Fork and join nodes share the SyncBar type, and only the SubType entry tells them
            // apart ("Fork" here, the Join constant in Convert_JoinNode).
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.SyncBar;
            data.ObjectType = EaType.SyncBar.ToInvariantString();
            data.SetPdataEntry(EaField.SubType, "Fork");
            return true;
        }

        protected override bool Convert_Gate(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.InteractionPart.ToInvariantString();
            data.Type = AllEaTypes.Gate;

            return true;
        }

        protected override bool Convert_Generalization(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramLinks;
            data.ConnectorType = EaType.Generalization.ToInvariantString();
            data.Type = AllEaTypes.Generalization;

            return true;
        }

        protected override bool Convert_Include(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramLinks;
            // Include links use the UseCase connector type and carry the literal "<<include>>" as
            // SubType, which tells them apart from other use-case links.
            data.ConnectorType = EaType.UseCase.ToInvariantString();
            data.Type = AllEaTypes.UseCase;
            data.SubType = "<<include>>";

            return true;
        }

        protected override bool Convert_InformationFlow(ToEaDBConversionData data)
        {
            data.Type = AllEaTypes.Relation;
            data.ConnectorType = EaType.Dependency.ToInvariantString();

            // All Conveyed targets are joined into one comma-separated string, so targets A and B
            // give "A, B".
            var references = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, "Conveyed");
            var conv = string.Join(", ", references);

            // Table is set before the tagged element is built, because CreateTaggedElements
            // receives data.Table as its table argument.
            data.Table = EaTable.DiagramLinks;
            // No tagged element is added when the element has no Conveyed references, because the
            // joined string is then empty.
            if (!string.IsNullOrEmpty(conv))
            {
                data.AddToReturn(CreateTaggedElements(data.New, data.Table, "Conveyed", conv, MetaInfo.ObjectFlow));
            }
            return true;
        }

        protected override bool Convert_InformationItem(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.Class;

            return true;
        }

        protected override bool Convert_InitialNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Pseudostate.ToInvariantString();
            data.Type = AllEaTypes.Pseudostate;
            data.New.SetMetaInfo(MetaInfo.SubClassId, MetaInfo.InitialNode);

            return true;
        }

        /// <summary>
        /// Convert the UML InputPin by adding an extra property
        /// </summary>
        protected override bool Convert_InputPin(ToEaDBConversionData data)
        {
            data.SetPdataEntry(StringTable.ResolveString(49726), StringTable.ResolveString(49708));

            return true;
        }

        /// <summary>
        /// Convert the UML InstanceSpecification into an EA DiagramObjects (Element of type 'Object' and not 'Class')
        /// </summary>
        protected override bool Convert_InstanceSpecification(ToEaDBConversionData data)
        {
            // Each Classifier target yields one IntermediateReference from this element to that
            // target, labelled "OUT: Classifier"; with no classifiers nothing is added.
            foreach (var i in MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, "Classifier"))
            {
                data.AddToReturn(new IntermediateReference(data.Identifier, i, "OUT: Classifier"));
            }
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Object.ToInvariantString();
            data.Type = AllEaTypes.InstanceSpec;

            return true;
        }

        protected override bool Convert_Interaction(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Interaction.ToInvariantString();
            data.Type = AllEaTypes.Interaction;

            return true;
        }

        protected override bool Convert_InteractionFragment(ToEaDBConversionData data)
        {
            // Interaction fragments get the ActivityPartition type but no ObjectType, so
            // ObjectType keeps its earlier value.
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.ActivityPartition;

            return true;
        }

        protected override bool Convert_InteractionUse(ToEaDBConversionData data)
        {
            // The owner decides the subclass: when it is a Lifeline the element is marked as an
            // InteractionOccurrence, and otherwise as an InteractionUse.
            var uu = GetOwnerObject(data.Original.Object);

            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.StateNode.ToInvariantString();
            data.Type = AllEaTypes.StateNode;

            // Table, ObjectType and Type are the same for both branches; only the SubClassId
            // metadata differs.
            if (uu.GetUmlType() != AllUmlTypes.Lifeline)
            {
                data.New.SetMetaInfo(MetaInfo.SubClassId, MetaInfo.InteractionUse);
                return true;
            }

            data.New.SetMetaInfo(MetaInfo.SubClassId, MetaInfo.InteractionOccurrence);
            return true;
        }

        protected override bool Convert_Interface(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.Interface;
            data.ObjectType = EaType.Interface.ToInvariantString();

            return true;
        }

        protected override bool Convert_InterfaceRealization(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramLinks;
            data.Type = AllEaTypes.InterfaceRealization;
            data.ConnectorType = EaType.InterfaceRealization.ToInvariantString();

            return true;
        }

        /// <summary>
        /// Convert the UML InterruptibleActivityRegion into an EA DiagramObjects (Element of type 'Action')
        /// </summary>
        protected override bool Convert_InterruptibleActivityRegion(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Action.ToInvariantString();
            data.Type = AllEaTypes.ActivityRegion;

            return true;
        }

        protected override bool Convert_JoinNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            data.Type = AllEaTypes.SyncBar;
            data.ObjectType = EaType.SyncBar.ToInvariantString();
            data.SetPdataEntry(EaField.SubType, EaField_EaValueConstants.Join);
            return true;
        }

        /// <summary>
        /// Lifeline as EA diagram object, for interactions, needs special treatment with the name
        /// </summary>
        protected override bool Convert_Lifeline(ToEaDBConversionData data)
        {
            // Table and ObjectType are set before the branch, so profile-typed and plain lifelines
            // share the Lifeline object type.
            data.Table = EaTable.DiagramObjects;
            data.ObjectType = EaType.Lifeline.ToInvariantString();

            // SplitHyphenatedTag returns a type string and gives back a profile name through the
            // out parameter.
            var t = SplitHyphenatedTag(data.Original.Object, out var profileName);

            // The profile path needs both a type string equal to ProfileType and a non-null
            // profile name; if either is missing, the element falls through to a plain Lifeline.
            if (t == AllEaTypes.ProfileType.ToInvariantString() && profileName != null)
            {
                data.Type = AllEaTypes.ProfileType;

                data.New.SetMetaInfo(MetaInfo.ProfileName, profileName);
                // Nested elements built from the source object are added to the return set only on
                // the profile path.
                data.AddToReturn(CreateNestedElements(data.Original.Object));

                return true;
            }

            data.Type = AllEaTypes.Lifeline;

            return true;
        }

        /// <summary>
        /// Loop nodes are derived from actions.
        /// </summary>
        protected override bool Convert_LoopNode(ToEaDBConversionData data)
        {
            // A loop node is written as an Action object, with its test and several groups of
            // reference names carried over.
            data.Table = EaTable.DiagramObjects;

            data.New.SetMetaInfo(StringTable.ResolveString(51628), StringTable.ResolveString(51291));
            // Test falls back to "Looptest" when the source has none.
            data.SetPdataEntry(EaField.Test, data.Original.GetProperty(EaField.Test, "Looptest", null));
            // Each call copies the sorted names of one reference kind under a target key; the keys
            // come from the string table and are passed in as they are.
            AddSortedReferenceNames(data, StringTable.ResolveString(53155), StringTable.ResolveString(52753));
            AddSortedReferenceNames(data, StringTable.ResolveString(53026), StringTable.ResolveString(53215));
            AddSortedReferenceNames(data, StringTable.ResolveString(53219), StringTable.ResolveString(53160));
            AddSortedReferenceNames(data, StringTable.ResolveString(51270), StringTable.ResolveString(51298));
            AddSortedReferenceNames(data, StringTable.ResolveString(51272), StringTable.ResolveString(51265));
            AddSortedReferenceNames(data, StringTable.ResolveString(52770), StringTable.ResolveString(52966));
            AddSortedReferenceNames(data, StringTable.ResolveString(52908), StringTable.ResolveString(51553));
            AddSortedReferenceNames(data, StringTable.ResolveString(51516), StringTable.ResolveString(51653));

            // Object type and Type are assigned only after all reference names are added, so both
            // end as Action.
            data.ObjectType = EaType.Action.ToInvariantString();
            data.Type = AllEaTypes.Action;
            return true;
        }

        protected override bool Convert_Manifestation(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramLinks;
            data.ConnectorType = EaType.Realisation.ToInvariantString();
            data.Type = AllEaTypes.Realisation;

            return true;
        }

        protected override bool Convert_MergeNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.DiagramObjects;
            // Merge nodes map to the Precedence type and object type.
            data.Type = AllEaTypes.Precedence;
            data.ObjectType = EaType.Precedence.ToInvariantString();

            return true;
        }

        protected override bool Convert_Model(ToEaDBConversionData data)
        {
            // A model goes to T_Object as a Package, not to DiagramObjects like most element
            // kinds.
            data.Type = AllEaTypes.Package;
            data.Table = EaTable.T_Object;
            return true;
        }

        /// <summary>
        /// Returns true when it leaves data untouched and false when it has redirected the element
        /// to table; the only other result is that of WithYieldBreak.
        /// </summary>
        bool ApplyStereotypeMapping(ToEaDBConversionData data, EaTable table, string fqn = null, bool yieldBreak = false)
        {
            var tableName = table.ToInvariantString();

            if (fqn == null)
            {
                // Without an explicit fqn, the stereotype name is built by PrependWithDelimiter
                // from the table name and two resolved strings.
                fqn = DelimitedStringExtensions.PrependWithDelimiter(tableName, StringTable.ResolveString(52169), StringTable.ResolveString(52206));
            }

            var umlType = data.Original.GetMetaInfo(MetaInfo.UmlType);
            var hasStereotype = data.Original.Object.HasStereotypeByFqn(SourceRepository, fqn);

            // Nothing is changed unless the source has the stereotype or its UmlType metadata
            // equals the table name; either one is enough.
            if (!hasStereotype && umlType != tableName)
            {
                return true;
            }

            // When yieldBreak is requested, the element is not redirected and the WithYieldBreak
            // result is returned.
            if (yieldBreak)
            {
                return data.WithYieldBreak();
            }

            // Type is reset to its default and Table is replaced by the given table; this is the
            // only path that returns false.
            data.Type = default;
            data.Table = table;
            return false;
        }
    }
}

/*
 * Declares the activity part of the UML-style model as interfaces whose members carry metadata
 * attributes. Constraint gives each member's multiplicity and whether it is read-only or derived:
 * UpperBound uint.MaxValue marks collections and 1 marks single values. Implementation says how a
 * value is obtained: Parent, Children, AncestorOfType, XmlOnly under a stored name, Always with an
 * expression, or CodeDerived from another member. DefaultValue gives initial values. Nodes, edges
 * and groups link through Activity, Incomings/Outgoings and SuperGroup/SubGroups. Conditional,
 * loop and expansion-region nodes are both structured nodes and groups, so they carry both sets of
 * members.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;

namespace MelteBex.DataModels.MyUml.Uml2.Activity
{
    /// <summary>
    /// Outgoings and Incomings have no Implementation attribute, unlike most members in this file.
    /// They are read-only and may hold any number of edges, so neither can be replaced through this
    /// interface.
    /// </summary>
    [Class(true)]
    public interface IMyActivityNode : IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject
    {
        [Implementation(ImplementationType.Parent)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyActivity Activity { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyActivityEdge> Outgoings { get; }

        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyActivityEdge> Incomings { get; }
    }

    /// <summary>
    /// Combines the named-element members with IDirectable and IConnection, so an edge is both a
    /// model element and a directed connection between nodes.
    /// </summary>
    [Class(true)]
    public interface IMyActivityEdge : IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IDirectable, IConnection
    {
        /// <summary>
        /// Guard, and Weight below, both require exactly one value specification (LowerBound 1) yet
        /// remain settable, so leaving either unset falls outside the declared multiplicity.
        /// </summary>
        [Implementation(ImplementationType.XmlOnly, "Guard")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification Guard { get; set; }

        [Implementation(ImplementationType.Parent)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyActivity Activity { get; }

        [Implementation(ImplementationType.XmlOnly, "InGroups")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyActivityGroup> InGroups { get; }

        [Implementation(ImplementationType.XmlOnly, "RedefinedEdges")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyActivityEdge> RedefinedEdges { get; }

        /// <summary>
        /// Marked AncestorOfType rather than Parent, so it can resolve to an enclosing structured
        /// node above the edge's direct owner. Activity above is marked Parent.
        /// </summary>
        [Implementation(ImplementationType.AncestorOfType)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsReadOnly = true)]
        IMyStructuredActivityNode InStructuredNode { get; }

        /// <summary>
        /// Optional single region reference (0..1), stored under "Interrupts" and settable, unlike
        /// the read-only collections around it.
        /// </summary>
        [Implementation(ImplementationType.XmlOnly, "Interrupts")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyInterruptibleActivityRegion Interrupts { get; set; }

        [Implementation(ImplementationType.XmlOnly, "Weight")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification Weight { get; set; }
    }

    /// <summary>
    /// SuperGroup is marked Parent and SubGroups Children, so nesting follows containment and both
    /// are flagged derived and read-only. InActivity uses AncestorOfType, so it still reaches the
    /// activity when the group sits inside other groups.
    /// </summary>
    [Class(true)]
    public interface IMyActivityGroup : IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IActivityNodeAndEdgesOwner
    {
        [Implementation(ImplementationType.AncestorOfType)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        IMyActivity InActivity { get; }

        [Implementation(ImplementationType.Parent)]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        IMyActivityGroup SuperGroup { get; }

        [Implementation(ImplementationType.Children)]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyActivityGroup> SubGroups { get; }
    }

    /// <summary>
    /// Tests needs at least one executable node, while Bodies may be empty. PredecessorClauses and
    /// SuccessorClauses order clauses relative to each other, and Decider is the single required
    /// output pin.
    /// </summary>
    public interface IMyClause : IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject
    {
        [Implementation(ImplementationType.XmlOnly, "Test")]
        [Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> Tests { get; }

        [Implementation(ImplementationType.XmlOnly, "ClauseBody")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> Bodies { get; }

        [Implementation(ImplementationType.XmlOnly, "Clause_Predecessor")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyClause> PredecessorClauses { get; }

        [Implementation(ImplementationType.XmlOnly, "Clause_Successor")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyClause> SuccessorClauses { get; }

        [Implementation(ImplementationType.XmlOnly, "Decider")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyOutputPin Decider { get; set; }

        [Implementation(ImplementationType.XmlOnly, "ClauseBodyOutput")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyOutputPin> BodyOutputs { get; }
    }

    /// <summary>
    /// Clauses carries no Implementation attribute but is marked derived and read-only, and it
    /// needs at least one clause.
    /// </summary>
    public interface IMyConditionalNode : IMyStructuredActivityNode, IMyActivityGroup
    {

        [Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyClause> Clauses { get; }

        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsAssured { get; set; }

        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsDeterminate { get; set; }

        [Implementation(ImplementationType.XmlOnly, "Result")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyOutputPin> Results { get; }
    }

    public interface IMyExpansionNode : IMyObjectNode, IMyTypedElement
    {
        /// <summary>
        /// Settable although flagged derived. A non-null value here, or in RegionAsOutput, is what
        /// places the node in the owning region's InputElements or OutputElements.
        /// </summary>
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpansionRegion RegionAsInput { get; set; }

        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
        IMyExpansionRegion RegionAsOutput { get; set; }
    }

    public interface IMyExpansionRegion : IMyStructuredActivityNode, IMyActivityGroup
    {
        /// <summary>
        /// The default is written as the enum member's name text rather than as an ExpansionKind
        /// value; Ordering on object nodes does the same.
        /// </summary>
        [DefaultValue("Iterative")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        ExpansionKind Mode { get; set; }

        /// <summary>
        /// Recomputed from this expression on each read: the owned expansion nodes whose
        /// RegionAsInput is non-null. For example, owned nodes A (RegionAsInput set) and B (only
        /// RegionAsOutput set) give InputElements {A} and OutputElements {B}. LowerBound 1 requires
        /// at least one input node.
        /// </summary>
        [Implementation(ImplementationType.Always, "OwnedElements.OfType<IMyExpansionNode>().Where(a => a.RegionAsInput != null)")]
        [Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyExpansionNode> InputElements { get; }

        [Implementation(ImplementationType.Always, "OwnedElements.OfType<IMyExpansionNode>().Where(a => a.RegionAsOutput != null)")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyExpansionNode> OutputElements { get; }
    }

    public interface IMyJoinNode : IMyControlNode
    {
        /// <summary>
        /// Defaults to true, while every other boolean flag in this file defaults to false.
        /// </summary>
        [DefaultValue(true)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsCombineDuplicate { get; set; }

        [Implementation(ImplementationType.XmlOnly, "JoinSpec")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification JoinSpec { get; set; }
    }

    /// <summary>
    /// Uses the stored names "Test", "Decider" and "Result", the same ones IMyClause and
    /// IMyConditionalNode use, so those three members are read under matching names across these
    /// types.
    /// </summary>
    public interface IMyLoopNode : IMyStructuredActivityNode, IMyActivityGroup
    {
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsTestedFirst { get; set; }

        [Implementation(ImplementationType.XmlOnly, "LoopNodeSetupPart")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> SetupParts { get; }

        [Implementation(ImplementationType.XmlOnly, "LoopNodeBodyPart")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> BodyParts { get; }

        /// <summary>
        /// At least one test node is required, while setup and body parts may be empty.
        /// </summary>
        [Implementation(ImplementationType.XmlOnly, "Test")]
        [Constraint(LowerBound = 1, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyExecutableNode> Tests { get; }

        [Implementation(ImplementationType.XmlOnly, "Decider")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyOutputPin Decider { get; set; }

        [Implementation(ImplementationType.XmlOnly, "Result")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyOutputPin> Results { get; }

        [Implementation(ImplementationType.XmlOnly, "LoopNodeLoopVariable")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyOutputPin> LoopVariables { get; }

        [Implementation(ImplementationType.XmlOnly, "LoopNodeBodyOutput")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyOutputPin> BodyOutputs { get; }

        [Implementation(ImplementationType.XmlOnly, "LoopNodeLoopVariableInput")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyInputPin> LoopVariableInputs { get; }
    }

    public interface IMyObjectFlow : IMyActivityEdge
    {
        /// <summary>
        /// Both flags default to false and are single required booleans.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsMulticast { get; set; }

        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsMultireceive { get; set; }
    }

    /// <summary>
    /// Ordering defaults to the text "FIFO". UpperBound is a required value specification that
    /// shares its name with the Constraint property but is a model member.
    /// </summary>
    [Class(true)]
    public interface IMyObjectNode : IMyActivityNode, IMyTypedElement
    {
        [DefaultValue("FIFO")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        ObjectNodeOrderingKind Ordering { get; set; }

        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsControlType { get; set; }

        [Implementation(ImplementationType.XmlOnly, "InStates")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsReadOnly = true)]
        IEnumerable<IMyState> InStates { get; }

        /// <summary>
        /// Optional behaviour (0..1), stored under "Selection".
        /// </summary>
        [Implementation(ImplementationType.XmlOnly, "Selection")]
        [Constraint(LowerBound = 0, UpperBound = 1)]
        IMyBehavior Selection { get; set; }

        [Implementation(ImplementationType.XmlOnly, "UpperBound")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyValueSpecification UpperBound { get; set; }
    }

    /// <summary>
    /// Requires exactly one parameter, stored under "Parameter".
    /// </summary>
    public interface IMyActivityParameterNode : IMyObjectNode
    {
        [Implementation(ImplementationType.XmlOnly, "Parameter")]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        IMyParameter Parameter { get; set; }
    }

    /// <summary>
    /// SuperPartition is CodeDerived from SuperGroup, and SubPartitions filters SubGroups with
    /// OfType. Partitions therefore reuse the group nesting and drop sub-groups that are not
    /// partitions. For example, sub-groups {P1 partition, R region} give SubPartitions {P1}.
    /// </summary>
    public interface IMyActivityPartition : IMyActivityGroup, IClassifierRepresenter
    {
        /// <summary>
        /// IsDimension and IsExternal default to false.
        /// </summary>
        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsDimension { get; set; }

        [DefaultValue(false)]
        [Constraint(LowerBound = 1, UpperBound = 1)]
        bool IsExternal { get; set; }

        [Implementation(ImplementationType.CodeDerived, "SuperGroup")]
        [Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true, IsReadOnly = true)]
        IMyActivityPartition SuperPartition { get; }

        [Implementation(ImplementationType.Always, "SubGroups.OfType<{retType}>()")]
        [Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true, IsReadOnly = true)]
        IEnumerable<IMyActivityPartition> SubPartitions { get; }
    }
}

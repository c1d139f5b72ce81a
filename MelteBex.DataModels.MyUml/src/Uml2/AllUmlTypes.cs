using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
namespace MelteBex.DataModels.MyUml.Uml2
{
    /// <summary>
    /// Contains all uml type enumeration values, which are represented as discriminators in the various MelteBex.DataModels.MyUml* file formats.
    /// </summary>
    public enum AllUmlTypes
    {
        /// <summary>
        /// Specifies that a value hasn't been explicitly set
        /// </summary>
        Unknown = 0,
        None,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.Abstraction
        /// </summary>
        Abstraction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.AcceptCallAction
        /// </summary>
        AcceptCallAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.AcceptEventAction
        /// </summary>
        AcceptEventAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ActionExecutionSpecification
        /// </summary>
        ActionExecutionSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ActionInputPin
        /// </summary>
        ActionInputPin,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.Activity
        /// </summary>
        Activity,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ActivityFinalNode
        /// </summary>
        ActivityFinalNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ActivityParameterNode
        /// </summary>
        ActivityParameterNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ActivityPartition
        /// </summary>
        ActivityPartition,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.Actor
        /// </summary>
        Actor,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.AddStructuralFeatureValueAction
        /// </summary>
        AddStructuralFeatureValueAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.AddVariableValueAction
        /// </summary>
        AddVariableValueAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.AnyReceiveEvent
        /// </summary>
        AnyReceiveEvent,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.Artifact
        /// </summary>
        Artifact,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Association
        /// </summary>
        Association,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.AssociationClass
        /// </summary>
        AssociationClass,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.BehaviorExecutionSpecification
        /// </summary>
        BehaviorExecutionSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.BroadcastSignalAction
        /// </summary>
        BroadcastSignalAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CallBehaviorAction
        /// </summary>
        CallBehaviorAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.CallEvent
        /// </summary>
        CallEvent,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CallOperationAction
        /// </summary>
        CallOperationAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.CentralBufferNode
        /// </summary>
        CentralBufferNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.ChangeEvent
        /// </summary>
        ChangeEvent,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Classes.Class
        /// </summary>
        Class,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.ClassifierTemplateParameter
        /// </summary>
        ClassifierTemplateParameter,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.Clause
        /// </summary>
        Clause,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ClearAssociationAction
        /// </summary>
        ClearAssociationAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ClearStructuralFeatureAction
        /// </summary>
        ClearStructuralFeatureAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ClearVariableAction
        /// </summary>
        ClearVariableAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StructuredClassifiers.Collaboration
        /// </summary>
        Collaboration,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StructuredClassifiers.CollaborationUse
        /// </summary>
        CollaborationUse,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.CombinedFragment
        /// </summary>
        CombinedFragment,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.Comment
        /// </summary>
        Comment,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.CommunicationPath
        /// </summary>
        CommunicationPath,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StructuredClassifiers.Component
        /// </summary>
        Component,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Components.ComponentRealization
        /// </summary>
        ComponentRealization,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ConditionalNode
        /// </summary>
        ConditionalNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.ConnectableElementTemplateParameter
        /// </summary>
        ConnectableElementTemplateParameter,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ConnectionPointReference
        /// </summary>
        ConnectionPointReference,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Connector
        /// </summary>
        Connector,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ConnectorEnd
        /// </summary>
        ConnectorEnd,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ConsiderIgnoreFragment
        /// </summary>
        ConsiderIgnoreFragment,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.Constraint
        /// </summary>
        Constraint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Continuation
        /// </summary>
        Continuation,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ControlFlow
        /// </summary>
        ControlFlow,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CreateLinkAction
        /// </summary>
        CreateLinkAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CreateLinkObjectAction
        /// </summary>
        CreateLinkObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CreateObjectAction
        /// </summary>
        CreateObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.DataStoreNode
        /// </summary>
        DataStoreNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.DataType
        /// </summary>
        DataType,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.DecisionNode
        /// </summary>
        DecisionNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Dependencies.Dependency
        /// </summary>
        Dependency,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.Deployment
        /// </summary>
        Deployment,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.DeploymentSpecification
        /// </summary>
        DeploymentSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.DestroyLinkAction
        /// </summary>
        DestroyLinkAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.DestroyObjectAction
        /// </summary>
        DestroyObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.DestructionOccurrenceSpecification
        /// </summary>
        DestructionOccurrenceSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.Device
        /// </summary>
        Device,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Duration
        /// </summary>
        Duration,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.DurationConstraint
        /// </summary>
        DurationConstraint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.DurationInterval
        /// </summary>
        DurationInterval,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.DurationObservation
        /// </summary>
        DurationObservation,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.IMyUmlElement
        /// </summary>
        Element,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Packages.ElementImport
        /// </summary>
        ElementImport,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.SimpleClassifiers.Enumeration
        /// </summary>
        Enumeration,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.SimpleClassifiers.EnumerationLiteral
        /// </summary>
        EnumerationLiteral,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ExceptionHandler
        /// </summary>
        ExceptionHandler,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.ExecutionEnvironment
        /// </summary>
        ExecutionEnvironment,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ExecutionOccurrenceSpecification
        /// </summary>
        ExecutionOccurrenceSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ExecutionSpecification
        /// </summary>
        ExecutionSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ExpansionNode
        /// </summary>
        ExpansionNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ExpansionRegion
        /// </summary>
        ExpansionRegion,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Expression
        /// </summary>
        Expression,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.UseCaseRelationships.Extend
        /// </summary>
        Extend,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.Extension
        /// </summary>
        Extension,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.ExtensionEnd
        /// </summary>
        ExtensionEnd,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.UseCaseRelationships.ExtensionPoint
        /// </summary>
        ExtensionPoint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.FinalState
        /// </summary>
        FinalState,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.FlowFinalNode
        /// </summary>
        FlowFinalNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ForkNode
        /// </summary>
        ForkNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.FunctionBehavior
        /// </summary>
        FunctionBehavior,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Gate
        /// </summary>
        Gate,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Classification.Generalization
        /// </summary>
        Generalization,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Classifiers.GeneralizationSet
        /// </summary>
        GeneralizationSet,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.GeneralOrdering
        /// </summary>
        GeneralOrdering,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.UseCaseRelationships.Include
        /// </summary>
        Include,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Dependencies.InformationFlow
        /// </summary>
        InformationFlow,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.InformationItem
        /// </summary>
        InformationItem,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.InitialNode
        /// </summary>
        InitialNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.InputPin
        /// </summary>
        InputPin,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Instances.InstanceSpecification
        /// </summary>
        InstanceSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Instances.InstanceValue
        /// </summary>
        InstanceValue,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.Interaction
        /// </summary>
        Interaction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.InteractionConstraint
        /// </summary>
        InteractionConstraint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.InteractionOperand
        /// </summary>
        InteractionOperand,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.InteractionUse
        /// </summary>
        InteractionUse,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.SimpleClassifiers.Interface
        /// </summary>
        Interface,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.SimpleClassifiers.InterfaceRealization
        /// </summary>
        InterfaceRealization,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.ModelElements.InterruptibleActivityRegion
        /// </summary>
        InterruptibleActivityRegion,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Interval
        /// </summary>
        Interval,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IntervalConstraint
        /// </summary>
        IntervalConstraint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.JoinNode
        /// </summary>
        JoinNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Lifeline
        /// </summary>
        Lifeline,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.LinkEndCreationData
        /// </summary>
        LinkEndCreationData,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.LinkEndData
        /// </summary>
        LinkEndData,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.LinkEndDestructionData
        /// </summary>
        LinkEndDestructionData,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralBoolean
        /// </summary>
        LiteralBoolean,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralInteger
        /// </summary>
        LiteralInteger,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralNull
        /// </summary>
        LiteralNull,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralReal
        /// </summary>
        LiteralReal,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralString
        /// </summary>
        LiteralString,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.LiteralUnlimitedNatural
        /// </summary>
        LiteralUnlimitedNatural,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.LoopNode
        /// </summary>
        LoopNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.Manifestation
        /// </summary>
        Manifestation,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.MergeNode
        /// </summary>
        MergeNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.Message
        /// </summary>
        Message,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.MessageOccurrenceSpecification
        /// </summary>
        MessageOccurrenceSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Packages.Model
        /// </summary>
        Model,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Deployments.Node
        /// </summary>
        Node,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ObjectFlow
        /// </summary>
        ObjectFlow,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.OccurrenceSpecification
        /// </summary>
        OccurrenceSpecification,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.OpaqueAction
        /// </summary>
        OpaqueAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.OpaqueBehavior
        /// </summary>
        OpaqueBehavior,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.OpaqueExpression
        /// </summary>
        OpaqueExpression,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Classes.Operation
        /// </summary>
        Operation,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.OperationTemplateParameter
        /// </summary>
        OperationTemplateParameter,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.OutputPin
        /// </summary>
        OutputPin,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Packages.Package
        /// </summary>
        Package,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Packages.PackageImport
        /// </summary>
        PackageImport,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Packages.PackageMerge
        /// </summary>
        PackageMerge,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Parameter
        /// </summary>
        Parameter,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ParameterSet
        /// </summary>
        ParameterSet,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.PartDecomposition
        /// </summary>
        PartDecomposition,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StructuredClassifiers.Port
        /// </summary>
        Port,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.SimpleClassifiers.PrimitiveType
        /// </summary>
        PrimitiveType,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Profiles.Profile
        /// </summary>
        Profile,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Property
        /// </summary>
        Property,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.ProtocolConformance
        /// </summary>
        ProtocolConformance,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.ProtocolStateMachine
        /// </summary>
        ProtocolStateMachine,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.ProtocolTransition
        /// </summary>
        ProtocolTransition,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Vertices.Pseudostate
        /// </summary>
        Pseudostate,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Instances.QualifierValue
        /// </summary>
        QualifierValue,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.RaiseExceptionAction
        /// </summary>
        RaiseExceptionAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadExtentAction
        /// </summary>
        ReadExtentAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadIsClassifiedObjectAction
        /// </summary>
        ReadIsClassifiedObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadLinkAction
        /// </summary>
        ReadLinkAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadLinkObjectEndAction
        /// </summary>
        ReadLinkObjectEndAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadLinkObjectEndQualifierAction
        /// </summary>
        ReadLinkObjectEndQualifierAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadSelfAction
        /// </summary>
        ReadSelfAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadStructuralFeatureAction
        /// </summary>
        ReadStructuralFeatureAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReadVariableAction
        /// </summary>
        ReadVariableAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Dependencies.Realization
        /// </summary>
        Realization,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Reception
        /// </summary>
        Reception,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReclassifyObjectAction
        /// </summary>
        ReclassifyObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.RedefinableTemplateSignature
        /// </summary>
        RedefinableTemplateSignature,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReduceAction
        /// </summary>
        ReduceAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.Region
        /// </summary>
        Region,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.RemoveStructuralFeatureValueAction
        /// </summary>
        RemoveStructuralFeatureValueAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.RemoveVariableValueAction
        /// </summary>
        RemoveVariableValueAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ReplyAction
        /// </summary>
        ReplyAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.SendObjectAction
        /// </summary>
        SendObjectAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.SendSignalAction
        /// </summary>
        SendSignalAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.SequenceNode
        /// </summary>
        SequenceNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Signal
        /// </summary>
        Signal,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.SignalEvent
        /// </summary>
        SignalEvent,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Instances.Slot
        /// </summary>
        Slot,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.StartClassifierBehaviorAction
        /// </summary>
        StartClassifierBehaviorAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.StartObjectBehaviorAction
        /// </summary>
        StartObjectBehaviorAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.State
        /// </summary>
        State,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interaction.StateInvariant
        /// </summary>
        StateInvariant,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.StateMachine
        /// </summary>
        StateMachine,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Profiles.Stereotype
        /// </summary>
        Stereotype,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.StringExpression
        /// </summary>
        StringExpression,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.StructuredActivityNode
        /// </summary>
        StructuredActivityNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Substitution.Substitution
        /// </summary>
        Substitution,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.TemplateBinding
        /// </summary>
        TemplateBinding,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.TemplateParameter
        /// </summary>
        TemplateParameter,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.TemplateParameterSubstitution
        /// </summary>
        TemplateParameterSubstitution,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Templates.TemplateSignature
        /// </summary>
        TemplateSignature,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.TestIdentityAction
        /// </summary>
        TestIdentityAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.TimeConstraint
        /// </summary>
        TimeConstraint,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.TimeEvent
        /// </summary>
        TimeEvent,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.TimeExpression
        /// </summary>
        TimeExpression,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.TimeInterval
        /// </summary>
        TimeInterval,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.TimeObservation
        /// </summary>
        TimeObservation,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.StateMachines.Transition
        /// </summary>
        Transition,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Trigger
        /// </summary>
        Trigger,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.UnmarshallAction
        /// </summary>
        UnmarshallAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Classification.Usage
        /// </summary>
        Usage,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.UseCases.UseCase
        /// </summary>
        UseCase,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Interactions.ValuePin
        /// </summary>
        ValuePin,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.ValueSpecificationAction
        /// </summary>
        ValueSpecificationAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.Variable
        /// </summary>
        Variable,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.StartOwnedBehaviorAction
        /// </summary>
        StartOwnedBehaviorAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.WriteVariableAction
        /// </summary>
        WriteVariableAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.WriteLinkAction
        /// </summary>
        WriteLinkAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.WriteStructuralFeatureAction
        /// </summary>
        WriteStructuralFeatureAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Activity.ObjectNode
        /// </summary>
        ObjectNode,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.Diagram
        /// </summary>
        ea_Diagram,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.DiagramFrame
        /// </summary>
        ea_DiagramFrame,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.DiagramObject
        /// </summary>
        ea_DiagramObject,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.DiagramLink
        /// </summary>
        ea_DiagramLink,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.HyperlinkAction
        /// </summary>
        ea_HyperlinkAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Ea.AcceptEventTimerAction
        /// </summary>
        ea_AcceptEventTimerAction,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.Argument
        /// </summary>
        Argument,
        /// <summary>
        /// Represents class MelteBex.DataModels.MyUml.Uml2.Actions.CallAction
        /// </summary>
        CallAction,
        /// <summary>
        /// Tag definition (stereotype) and tag definition value read from a UML profile (047 EaProfileReader)
        /// </summary>
        AstahTagDefinition,
        AstahTagDefinitionValue
    }
}

// ReSharper disable once CheckNamespace
using System;

using MelteBex.DataModels.MyUml.Uml2;

using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Converters
{
    public partial class UmlTypeConverter<T> : ConverterBase where T : class
    {
        public UmlTypeConverter(IModelReader sourceRepository, ConversionOptions options) : base(sourceRepository, options) { }

        /// <summary>
        /// Returns true only when every step in the chain chosen for umlType returns true. The same
        /// conversionData reference goes to each step in turn, so a step can rely on whatever
        /// earlier steps of the same chain left in it. A false result does not say which step
        /// failed.
        /// </summary>
        public bool ConvertUmlType(AllUmlTypes umlType, T conversionData)
        {
            // Each case joins its steps with &&, which short-circuits. The first step that returns
            // false ends the chain, and no later step runs. Steps that already ran are not undone
            // here, so conversionData may be partly filled when the method returns false. For
            // example, if the fourth of ten steps fails, steps one to three have already acted and
            // steps five to ten never run.
            switch (umlType)
            {
                // None has its own case, so it does not fall into the default false. Its result is
                // whatever Convert_None returns.
                case AllUmlTypes.None: return Convert_None(conversionData);
                // Chains list parent-metaclass steps before the kind's own step, which comes last.
                // The order differs from kind to kind, as this chain opening with
                // Convert_Directable shows. Because steps share conversionData and stop at the
                // first failure, reordering a chain can change both the result and which steps
                // run.
                case AllUmlTypes.Abstraction: return Convert_Directable(conversionData) && Convert_Connection(conversionData) && Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Relationship(conversionData) && Convert_DirectedRelationship(conversionData) && Convert_Dependency(conversionData) && Convert_Abstraction(conversionData);
                // In a single-step case the result is exactly that step's result, with no parent
                // steps run first.
                case AllUmlTypes.AcceptCallAction: return Convert_AcceptCallAction(conversionData);
                case AllUmlTypes.AcceptEventAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_AcceptEventAction(conversionData);
                case AllUmlTypes.ActionExecutionSpecification: return Convert_ActionExecutionSpecification(conversionData);
#if OTHER_VERSION // first dispatch: names ~100 kinds AllUmlTypes lacks and ~75 Convert_ steps that exist nowhere; built: the per-kind helper chains below
                // This is the same chain as AcceptEventAction without its final
                // Convert_AcceptEventAction step. Changes to the shared prefix usually need to be
                // mirrored across the action kinds.
                case AllUmlTypes.Action: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData);
                // ActivityFinalNode and FlowFinalNode share the first six steps, through
                // Convert_FinalNode, and differ only in their last step.
                case AllUmlTypes.ActivityFinalNode: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_FinalNode(conversionData) && Convert_ActivityFinalNode(conversionData);
                case AllUmlTypes.ActivityPartition: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityGroup(conversionData) && Convert_ActivityPartition(conversionData);
                case AllUmlTypes.ActivityRegion: return Convert_ActivityStructuredNode(conversionData);
                case AllUmlTypes.Activity: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Behavior(conversionData) && Convert_Class(conversionData) && Convert_Element(conversionData) && Convert_Activity(conversionData);
                case AllUmlTypes.Actor: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Classifier(conversionData) && Convert_BehavioredClassifier(conversionData) && Convert_Class(conversionData) && Convert_Namespace(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_Actor(conversionData);
                case AllUmlTypes.Addition: return Convert_Operation(conversionData);
                case AllUmlTypes.AddStructuralFeatureValueAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_StructuralFeatureAction(conversionData) && Convert_WriteStructuralFeatureAction(conversionData) && Convert_AddStructuralFeatureValueAction(conversionData);
                case AllUmlTypes.AddVariableValueAction: return Convert_VariableAction(conversionData) && Convert_WriteVariableAction(conversionData) && Convert_AddVariableValueAction(conversionData);
                case AllUmlTypes.Any: return Convert_ValueSpecification(conversionData);
                // Area, Arrow, Diamond, Dimension, Extent, Hexagon, LineNumber, RoundRectangle and
                // Triangle all map to the single Convert_SwimlaneGeometry step, so they convert
                // alike here.
                case AllUmlTypes.Area: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Arrow: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Artifact: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_Element(conversionData) && Convert_Artifact(conversionData);
                case AllUmlTypes.Association: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_Relationship(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Namespace(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_Type(conversionData) && Convert_Element(conversionData) && Convert_Association(conversionData);
                case AllUmlTypes.AssociationClass: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Connectable(conversionData) && Convert_Relationship(conversionData) && Convert_Association(conversionData) && Convert_Class(conversionData) && Convert_Classifier(conversionData) && Convert_Type(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_AssociationClass(conversionData);
                case AllUmlTypes.ClassAttribute: return Convert_Classifier(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ConnectableElement(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_StructuralFeature(conversionData) && Convert_FeatureExt(conversionData) && Convert_Feature(conversionData) && Convert_Property(conversionData) && Convert_Attribute(conversionData);
                case AllUmlTypes.BehaviorParameterMapping: return Convert_UmlElement(conversionData) && Convert_ParameterMapping(conversionData) && Convert_BehaviorParameterMapping(conversionData);
                case AllUmlTypes.BehaviorState: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_Class(conversionData) && Convert_Behavior(conversionData) && Convert_Element(conversionData) && Convert_State(conversionData) && Convert_BehaviorState(conversionData);
                case AllUmlTypes.Bound: return Convert_ValueSpecification(conversionData);
                case AllUmlTypes.BroadcastSignalAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CallAction(conversionData) && Convert_InvocationAction(conversionData) && Convert_BroadcastSignalAction(conversionData);
                case AllUmlTypes.CallBehaviorAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CallAction(conversionData) && Convert_InvocationAction(conversionData) && Convert_CallBehaviorAction(conversionData);
                case AllUmlTypes.CallEvent: return Convert_UmlElement(conversionData) && Convert_MessageEvent(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_CallEvent(conversionData);
                case AllUmlTypes.CallOperationAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CallAction(conversionData) && Convert_InvocationAction(conversionData) && Convert_CallOperationAction(conversionData);
                case AllUmlTypes.ChangeEvent: return Convert_UmlElement(conversionData) && Convert_Event(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_ChangeEvent(conversionData);
                // Class has no step named after the kind itself. Convert_Class runs in the middle
                // of the chain, and Convert_Element runs last.
                case AllUmlTypes.Class: return Convert_Classifier(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Class(conversionData) && Convert_Element(conversionData);
                case AllUmlTypes.ClassifierTemplateParameter: return Convert_NamedElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_TemplateParameter(conversionData) && Convert_ClassifierTemplateParameter(conversionData);
                case AllUmlTypes.Clause: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ExecutionBranch(conversionData) && Convert_Element(conversionData) && Convert_Clause(conversionData);
                case AllUmlTypes.ClearAssociationAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_ClearAssociationAction(conversionData);
                case AllUmlTypes.ClearStructuralFeatureAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_StructuralFeatureAction(conversionData) && Convert_WriteStructuralFeatureAction(conversionData) && Convert_ClearStructuralFeatureAction(conversionData);
                case AllUmlTypes.ClearVariableAction: return Convert_VariableAction(conversionData) && Convert_WriteVariableAction(conversionData) && Convert_ClearVariableAction(conversionData);
                case AllUmlTypes.Collaboration: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_StructuredClassifier(conversionData) && Convert_BehavioredClassifier(conversionData) && Convert_Class(conversionData) && Convert_Element(conversionData) && Convert_Collaboration(conversionData);
                case AllUmlTypes.CollaborationUse: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_CollaborationUse(conversionData);
                case AllUmlTypes.Color: return Convert_Layout(conversionData);
                case AllUmlTypes.Combined: return Convert_Fragment(conversionData) && Convert_UmlElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Combined(conversionData);
                case AllUmlTypes.CombinedFragment: return Convert_Connectable(conversionData) && Convert_Time(conversionData) && Convert_Fragment(conversionData) && Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_CombinedFragment(conversionData);
                case AllUmlTypes.Comment: return Convert_UmlElement(conversionData) && Convert_Comment(conversionData);
                case AllUmlTypes.ExecutionBranch: return Convert_UmlElement(conversionData) && Convert_StateMachineExtension(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_ControlFlowNode(conversionData) && Convert_ExecutionBranch(conversionData);
                case AllUmlTypes.ConnectableElementTemplateParameter: return Convert_NamedElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_TemplateParameter(conversionData) && Convert_ConnectableElementTemplateParameter(conversionData);
                case AllUmlTypes.ConnectionPointReference: return Convert_UmlElement(conversionData) && Convert_Vertex(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_PseudoState(conversionData) && Convert_NamedElement(conversionData) && Convert_State(conversionData) && Convert_StateRoot(conversionData) && Convert_ConnectionPointReference(conversionData);
                case AllUmlTypes.ConstraintsClassifiermember: return Convert_UmlElement(conversionData) && Convert_Constraints(conversionData);
                case AllUmlTypes.CreateLinkAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CreateLinkAction(conversionData);
                // This chain matches CreateObjectAction's steps except that Convert_Element is
                // absent, and both end in Convert_CreateObjectAction.
                case AllUmlTypes.CreateLinkObjectAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CreateObjectAction(conversionData);
                case AllUmlTypes.CreateObjectAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_CreateObjectAction(conversionData);
                case AllUmlTypes.DataStoreNode: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_Node(conversionData) && Convert_Element(conversionData) && Convert_DataStoreNode(conversionData);
                case AllUmlTypes.DataType: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Classifier(conversionData) && Convert_Namespace(conversionData) && Convert_PackageableElement(conversionData) && Convert_DataType(conversionData);
                case AllUmlTypes.DataValue: return Convert_Layout(conversionData);
                // Decision and InitialNode run identical chains ending in Convert_ControlNode. A
                // change to one does not carry over to the other on its own.
                case AllUmlTypes.Decision: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ControlNode(conversionData);
                case AllUmlTypes.DecisionNode: return Convert_UmlElement(conversionData) && Convert_Hidden(conversionData) && Convert_Namespace(conversionData) && Convert_DecisionNode(conversionData);
                case AllUmlTypes.DeepHistoryVertex: return Convert_UmlElement(conversionData) && Convert_Vertex(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PseudoState(conversionData) && Convert_DeepHistoryVertex(conversionData);
                // Deployment, Model, MultipleValueAction, Profile, ProtocolMachine, Timing and
                // VirtualInstance all reduce to the single Convert_Book step.
                case AllUmlTypes.Deployment: return Convert_Book(conversionData);
                // Destroy and DestroyObjectAction run identical chains that end in
                // Convert_DestroyObjectAction.
                case AllUmlTypes.Destroy: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_DestroyObjectAction(conversionData);
                case AllUmlTypes.DestroyLinkAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_DestroyLinkAction(conversionData);
                case AllUmlTypes.DestroyObjectAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_DestroyObjectAction(conversionData);
                case AllUmlTypes.DestructionOccurrenceSpecification: return Convert_Connectable(conversionData) && Convert_RedefinableElement(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Time(conversionData) && Convert_OccurrenceSpecification(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_DestructionOccurrenceSpecification(conversionData);
                case AllUmlTypes.Device: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_NamedElement(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_Node(conversionData) && Convert_Element(conversionData) && Convert_Device(conversionData);
                case AllUmlTypes.Diamond: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Dimension: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Document: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_NamedElement(conversionData) && Convert_Content(conversionData) && Convert_Element(conversionData) && Convert_Document(conversionData);
                case AllUmlTypes.DuplicateValueAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_DuplicateValueAction(conversionData);
                case AllUmlTypes.Dynamic: return Convert_ElementPropertyForm(conversionData);
                case AllUmlTypes.End: return Convert_MultiplicityElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_TypedElement(conversionData) && Convert_TemplateParameterSubstitutionClassifiermember(conversionData);
                case AllUmlTypes.Ends: return Convert_Appearance(conversionData);
                // Several kinds ending in member or ClassPropertyOfRelationships share the single
                // Convert_Container step.
                case AllUmlTypes.EnumerationClassPropertyOfRelationshipsClassifiermember: return Convert_Container(conversionData);
                // EnumerationDiamond, ExtensionDiamond, ManifestationDiamond and Optional share
                // the single Convert_Cardinality step.
                case AllUmlTypes.EnumerationDiamond: return Convert_Cardinality(conversionData);
                case AllUmlTypes.EnumerationLiteral: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_InstanceSpecification(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_DeployedArtifact(conversionData) && Convert_PackageableElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_Element(conversionData) && Convert_EnumerationLiteral(conversionData);
                case AllUmlTypes.ExceptionHandler: return Convert_Element(conversionData) && Convert_UmlElement(conversionData) && Convert_ExceptionHandler(conversionData);
                case AllUmlTypes.ExecutionEnvironment: return Convert_Node(conversionData);
                case AllUmlTypes.ExecutionSpecification: return Convert_InteractionFragment(conversionData);
                case AllUmlTypes.ExecutionSpecificationStartFinishRoundRect: return Convert_ExecutionSpecification(conversionData);
                case AllUmlTypes.ExpansionNode: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ObjectNode(conversionData) && Convert_Element(conversionData) && Convert_ExpansionNode(conversionData);
                case AllUmlTypes.Extension: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Class(conversionData) && Convert_Classifier(conversionData) && Convert_Element(conversionData) && Convert_Relationship(conversionData) && Convert_Association(conversionData) && Convert_Type(conversionData) && Convert_Extension(conversionData);
                case AllUmlTypes.ExtensionClassPropertyOfRelationships: return Convert_Container(conversionData);
                case AllUmlTypes.ExtensionDiamond: return Convert_Cardinality(conversionData);
                case AllUmlTypes.Extent: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.FinalState: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Vertex(conversionData) && Convert_State(conversionData) && Convert_StateRoot(conversionData) && Convert_FinalState(conversionData);
                case AllUmlTypes.FinalStateAct: return Convert_UmlElement(conversionData) && Convert_Layout(conversionData);
                case AllUmlTypes.FlowFinalNode: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_FinalNode(conversionData) && Convert_FlowFinalNode(conversionData);
                case AllUmlTypes.ForkNode: return Convert_Connectable(conversionData) && Convert_Hidden(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ControlNode(conversionData) && Convert_ForkNode(conversionData);
                case AllUmlTypes.Fragment: return Convert_UmlElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_NamedElement(conversionData) && Convert_Namespace(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Fragment(conversionData);
                case AllUmlTypes.GeneralizationSet: return Convert_Package(conversionData);
                case AllUmlTypes.GeneralOrdering: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_PackageableElement(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_GeneralOrdering(conversionData);
                case AllUmlTypes.Generic: return Convert_CentralBufferNode(conversionData);
                case AllUmlTypes.GeometryConstraint: return Convert_Constraints(conversionData);
                case AllUmlTypes.GeometryConstraintDistance: return Convert_GeometryConstraint(conversionData);
                case AllUmlTypes.Hexagon: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.HighestMultiplicity: return Convert_UmlElement(conversionData) && Convert_Multiplicity(conversionData);
                case AllUmlTypes.InceptionOccurrenceSpecification: return Convert_Connectable(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Time(conversionData) && Convert_RedefinableElement(conversionData) && Convert_OccurrenceSpecification(conversionData) && Convert_NamedElement(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_InceptionOccurrenceSpecification(conversionData);
                case AllUmlTypes.InformationFlow: return Convert_ClassMemberExtension(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_UmlComment(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_DirectedRelationship(conversionData) && Convert_Relationship(conversionData) && Convert_Element(conversionData) && Convert_InformationFlow(conversionData);
                case AllUmlTypes.InformationItem: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Type(conversionData) && Convert_Element(conversionData) && Convert_InformationItem(conversionData);
                case AllUmlTypes.InitialNode: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ControlNode(conversionData);
                case AllUmlTypes.Input: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Class(conversionData) && Convert_Classifier(conversionData) && Convert_Behavior(conversionData) && Convert_Element(conversionData) && Convert_State(conversionData) && Convert_Input(conversionData);
                case AllUmlTypes.InputExpansion: return Convert_Extended(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_StateMachineExtension(conversionData) && Convert_Element(conversionData) && Convert_State(conversionData) && Convert_StateRoot(conversionData) && Convert_InputExpansion(conversionData);
                case AllUmlTypes.Instance: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Entity(conversionData) && Convert_Instance(conversionData);
                case AllUmlTypes.InteractionOperand: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Namespace(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_InteractionOperand(conversionData);
                case AllUmlTypes.InteractionUse: return Convert_Fragment(conversionData) && Convert_TypedElement(conversionData) && Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_InteractionFragment(conversionData) && Convert_Element(conversionData) && Convert_InteractionUse(conversionData);
                case AllUmlTypes.InterruptibleActivityRegion: return Convert_ActivityRegion(conversionData) && Convert_ActivityStructuredNode(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_InterruptibleActivityRegion(conversionData);
                case AllUmlTypes.Intersection: return Convert_ConnectableElement(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_StructuralFeature(conversionData) && Convert_FeatureExt(conversionData) && Convert_Feature(conversionData) && Convert_Property(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Element(conversionData) && Convert_Operation(conversionData) && Convert_Intersection(conversionData);
                case AllUmlTypes.IsClassifierAbstract: return Convert_UmlElement(conversionData) && Convert_ClassifierMetaContainer(conversionData) && Convert_Constraints(conversionData);
                case AllUmlTypes.IsFinal: return Convert_UmlElement(conversionData) && Convert_Constraints(conversionData);
                case AllUmlTypes.IsLeaf: return Convert_UmlElement(conversionData) && Convert_ClassifierMetaContainer(conversionData) && Convert_Constraints(conversionData);
                // Join stops after the four common naming steps and runs no step named after the
                // kind. PinSet below has the same chain.
                case AllUmlTypes.Join: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData);
                case AllUmlTypes.JoinNode: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ControlNode(conversionData) && Convert_JoinNode(conversionData);
                case AllUmlTypes.Lifeline: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_VerticalLayoutProperty(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Lifeline(conversionData);
                case AllUmlTypes.Line: return Convert_NoSection(conversionData);
                case AllUmlTypes.LineNumber: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.LinkEndCreationData: return Convert_UmlElement(conversionData) && Convert_LinkEndData(conversionData);
                case AllUmlTypes.LinkEndDestructionData: return Convert_UmlElement(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_LinkEndData(conversionData) && Convert_NamedElement(conversionData) && Convert_LinkEndDestructionData(conversionData);
                // This is the longest chain in the switch, with sixteen steps. A failure late in
                // the chain leaves the earlier fifteen steps already applied.
                case AllUmlTypes.Literal: return Convert_Connectable(conversionData) && Convert_TypedElement(conversionData) && Convert_ValueSpecification(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_Element(conversionData) && Convert_InstanceSpecification(conversionData) && Convert_Classifier(conversionData) && Convert_Type(conversionData) && Convert_Namespace(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_DeployedArtifact(conversionData) && Convert_Literal(conversionData);
                case AllUmlTypes.LocalPrecondition: return Convert_RedefinableElement(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Constraints(conversionData) && Convert_LocalPrecondition(conversionData);
                case AllUmlTypes.ManifestationDiamond: return Convert_Cardinality(conversionData);
                case AllUmlTypes.Message: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Message(conversionData);
                case AllUmlTypes.MetricsShadow: return Convert_Swimlane(conversionData);
                case AllUmlTypes.Model: return Convert_Book(conversionData);
                case AllUmlTypes.MultiplicityElement: return Convert_Element(conversionData) && Convert_MultiplicityElement(conversionData);
                case AllUmlTypes.MultipleValueAction: return Convert_Book(conversionData);
                // NamedElement runs Convert_Element after Convert_NamedElement, while Namespace
                // below runs it before Convert_Namespace.
                case AllUmlTypes.NamedElement: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData);
                case AllUmlTypes.Namespace: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Namespace(conversionData);
                case AllUmlTypes.NestedClassifierClasselementmember: return Convert_NamedElement(conversionData) && Convert_ClassElementMember(conversionData);
                case AllUmlTypes.NestingEnd: return Convert_Element(conversionData) && Convert_NamedElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_NestingEndClassifiermember(conversionData);
                case AllUmlTypes.Node: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Class(conversionData) && Convert_PackageableElement(conversionData) && Convert_Classifier(conversionData) && Convert_NamedElement(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_Element(conversionData) && Convert_Node(conversionData);
                case AllUmlTypes.NoneAct: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Layout(conversionData);
                case AllUmlTypes.Note: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Note(conversionData);
                case AllUmlTypes.NoteAct: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_Connector(conversionData) && Convert_Layout(conversionData);
                case AllUmlTypes.ObjectFlow: return Convert_ClassMemberExtension(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_UmlComment(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_ActivityEdge(conversionData) && Convert_Element(conversionData) && Convert_DirectedRelationship(conversionData) && Convert_Relationship(conversionData) && Convert_ObjectFlow(conversionData);
                case AllUmlTypes.ObjectNode: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_TypedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_Element(conversionData) && Convert_ObjectNode(conversionData);
                case AllUmlTypes.Occurrence: return Convert_Time(conversionData);
                // OMGStandardPrimitiveDataType and PrimitiveDataType map to the single
                // Convert_Primitive step. Primitive itself runs the full chain ending in
                // Convert_Primitive.
                case AllUmlTypes.OMGStandardPrimitiveDataType: return Convert_Primitive(conversionData);
                case AllUmlTypes.OperationMethodisQuerymember: return Convert_Container(conversionData);
                case AllUmlTypes.OperationMethodorReceptionMethodmember: return Convert_Container(conversionData);
                case AllUmlTypes.OperationTemplateParameter: return Convert_NamedElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_TemplateParameter(conversionData) && Convert_OperationTemplateParameter(conversionData);
                case AllUmlTypes.Operator: return Convert_InstanceSpecification(conversionData) && Convert_ValueSpecification(conversionData) && Convert_TypedElement(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_ParameterableElement(conversionData) && Convert_Element(conversionData) && Convert_Classifier(conversionData) && Convert_Type(conversionData) && Convert_Namespace(conversionData) && Convert_DeploymentTarget(conversionData) && Convert_DeployedArtifact(conversionData) && Convert_Operator(conversionData);
                case AllUmlTypes.Optional: return Convert_Cardinality(conversionData);
                case AllUmlTypes.Orientation: return Convert_Layout(conversionData);
                case AllUmlTypes.Package: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_Package(conversionData);
                case AllUmlTypes.PackageFacade: return Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_PackageFacade(conversionData);
                case AllUmlTypes.Parameter: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ConnectableElement(conversionData) && Convert_ConnectableParameter(conversionData) && Convert_ParameterableElement(conversionData) && Convert_Element(conversionData) && Convert_Feature(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_TypedElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Parameter(conversionData);
                case AllUmlTypes.ParameterSet: return Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Connectable(conversionData) && Convert_RedefinableElementPort(conversionData);
                case AllUmlTypes.PartDecomposition: return Convert_Abstraction(conversionData);
                case AllUmlTypes.Partition: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Partition(conversionData);
                case AllUmlTypes.PinSet: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData);
                case AllUmlTypes.PointIn: return Convert_UmlElement(conversionData) && Convert_PseudoState(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_StateRoot(conversionData) && Convert_NamedElement(conversionData) && Convert_State(conversionData) && Convert_Vertex(conversionData) && Convert_PointIn(conversionData);
                // Predecessors and Reference share the single Convert_String step.
                case AllUmlTypes.Predecessors: return Convert_String(conversionData);
                case AllUmlTypes.Primitive: return Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Classifier(conversionData) && Convert_Namespace(conversionData) && Convert_PackageableElement(conversionData) && Convert_DataType(conversionData) && Convert_Primitive(conversionData);
                case AllUmlTypes.PrimitiveDataType: return Convert_Primitive(conversionData);
                case AllUmlTypes.Private: return Convert_ElementPropertyForm(conversionData);
                case AllUmlTypes.Profile: return Convert_Book(conversionData);
                case AllUmlTypes.Projection: return Convert_ValueSpecification(conversionData);
                case AllUmlTypes.ProtocolMachine: return Convert_Book(conversionData);
                case AllUmlTypes.ProtocolStateMachine: return Convert_StateMachine(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_StateMachineExtension(conversionData) && Convert_BehavioredClassifier(conversionData) && Convert_Classifier(conversionData) && Convert_Behavior(conversionData) && Convert_Class(conversionData) && Convert_Element(conversionData) && Convert_ProtocolStateMachine(conversionData);
                case AllUmlTypes.PseudoState: return Convert_UmlElement(conversionData) && Convert_Vertex(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PseudoState(conversionData);
                case AllUmlTypes.Qualifier: return Convert_UmlElement(conversionData) && Convert_ValueNotation(conversionData);
                case AllUmlTypes.RaiseExceptionAction: return Convert_Element(conversionData) && Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_RaiseExceptionAction(conversionData);
                case AllUmlTypes.ReadExtentAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_TypedElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_ReadExtentAction(conversionData);
                case AllUmlTypes.ReadIsClassifiedObjectAction: return Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_ReadIsClassifiedObjectAction(conversionData);
                case AllUmlTypes.ReadLinkAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_LinkAction(conversionData) && Convert_ReadLinkAction(conversionData);
                case AllUmlTypes.ReadLinkObjectEndAction: return Convert_LinkEndAction(conversionData) && Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_ReadLinkObjectEndAction(conversionData);
                case AllUmlTypes.ReadLinkObjectEndQualifierAction: return Convert_LinkEndAction(conversionData) && Convert_UmlElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_ReadLinkObjectEndQualifierAction(conversionData);
                case AllUmlTypes.ReadSelfAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_ReadSelfAction(conversionData);
                case AllUmlTypes.ReadStructuralFeatureAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_StructuralFeatureAction(conversionData) && Convert_ReadStructuralFeatureAction(conversionData);
                case AllUmlTypes.ReadVariableAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_VariableAction(conversionData) && Convert_ReadVariableAction(conversionData);
                case AllUmlTypes.Region: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Element(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Region(conversionData);
                // Reception and Near share the single Convert_BehavioralFeature step.
                case AllUmlTypes.Reception: return Convert_BehavioralFeature(conversionData);
                case AllUmlTypes.ReceptionMethodisAbstractmember: return Convert_Container(conversionData);
                case AllUmlTypes.Reference: return Convert_String(conversionData);
                case AllUmlTypes.ReferenceProxy: return Convert_UmlElement(conversionData) && Convert_Comment(conversionData) && Convert_Constraints(conversionData);
                case AllUmlTypes.RegionFilter: return Convert_UmlElement(conversionData) && Convert_FilterType(conversionData);
                case AllUmlTypes.RemoveStructuralFeatureValueAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_ExecutableNode(conversionData) && Convert_Action(conversionData) && Convert_StructuralFeatureAction(conversionData) && Convert_WriteStructuralFeatureAction(conversionData) && Convert_RemoveStructuralFeatureValueAction(conversionData);
                case AllUmlTypes.RemoveVariableValueAction: return Convert_VariableAction(conversionData) && Convert_WriteVariableAction(conversionData) && Convert_RemoveVariableValueAction(conversionData);
                case AllUmlTypes.ReplyAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_ReplyAction(conversionData);
                case AllUmlTypes.Role: return Convert_UmlElement(conversionData) && Convert_ElementPropertyForm(conversionData) && Convert_ConnectableElement(conversionData) && Convert_TypedElement(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_MultiplicityElement(conversionData) && Convert_Element(conversionData) && Convert_Role(conversionData);
                case AllUmlTypes.RoundRectangle: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Route: return Convert_Layout(conversionData);
                case AllUmlTypes.Save: return Convert_Orientation(conversionData);
                case AllUmlTypes.ScheduleableComponentHideShadow: return Convert_Parent(conversionData);
                case AllUmlTypes.SendObjectAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_SendObjectAction(conversionData);
                case AllUmlTypes.SendSignalAction: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ActivityNode(conversionData) && Convert_Action(conversionData) && Convert_ExecutableNode(conversionData) && Convert_InputPinActions(conversionData) && Convert_SendSignalAction(conversionData);
                // This chain ends in Convert_SwitchLine and has no step named after the kind.
                case AllUmlTypes.SendValueAction: return Convert_UmlElement(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_Color(conversionData) && Convert_SwitchLine(conversionData);
                case AllUmlTypes.SequenceNumbers: return Convert_AttributeAssociation(conversionData);
                case AllUmlTypes.ShallowHistoryVertex: return Convert_UmlElement(conversionData) && Convert_Vertex(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_PseudoState(conversionData) && Convert_ShallowHistoryVertex(conversionData);
                case AllUmlTypes.SignalEvent: return Convert_UmlElement(conversionData) && Convert_MessageEvent(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_SignalEvent(conversionData);
                case AllUmlTypes.Slot: return Convert_UmlElement(conversionData) && Convert_Element(conversionData) && Convert_Slot(conversionData);
                case AllUmlTypes.State: return Convert_Connectable(conversionData) && Convert_UmlElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_Vertex(conversionData) && Convert_State(conversionData) && Convert_Element(conversionData) && Convert_StateRoot(conversionData);
                case AllUmlTypes.StateMachine: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Behavior(conversionData) && Convert_PackageableElement(conversionData) && Convert_Class(conversionData) && Convert_Classifier(conversionData) && Convert_StateMachineExtension(conversionData) && Convert_BehavioredClassifier(conversionData) && Convert_Element(conversionData) && Convert_StateMachine(conversionData);
                case AllUmlTypes.StructuredActivityNode: return Convert_UmlElement(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_StructuredActivityNode(conversionData);
                case AllUmlTypes.Subsystem: return Convert_UmlElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_Element(conversionData) && Convert_Connectable(conversionData) && Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_Namespace(conversionData) && Convert_Class(conversionData) && Convert_BehavioredClassifier(conversionData) && Convert_Behavior(conversionData) && Convert_Classifier(conversionData) && Convert_Subsystem(conversionData);
                case AllUmlTypes.SwimlaneGeometry: return Convert_Swimlane(conversionData);
                case AllUmlTypes.Time: return Convert_NamedElementExt(conversionData) && Convert_NamedElement(conversionData) && Convert_ValueSpecification(conversionData) && Convert_Element(conversionData) && Convert_UmlElement(conversionData) && Convert_Time(conversionData);
                case AllUmlTypes.Timing: return Convert_Book(conversionData);
                case AllUmlTypes.Transition: return Convert_UmlElement(conversionData) && Convert_NamedElement(conversionData) && Convert_Namespace(conversionData) && Convert_Element(conversionData) && Convert_RedefinableElement(conversionData) && Convert_Transition(conversionData);
                case AllUmlTypes.Triangle: return Convert_SwimlaneGeometry(conversionData);
                case AllUmlTypes.Upper: return Convert_MultiplicityElement(conversionData);
                case AllUmlTypes.Use: return Convert_ClassMemberExtension(conversionData) && Convert_NamedElement(conversionData) && Convert_UmlElement(conversionData) && Convert_PackageableElement(conversionData) && Convert_RedefinableElement(conversionData) && Convert_NamedElementExt(conversionData) && Convert_DirectedRelationship(conversionData) && Convert_Relationship(conversionData) && Convert_Element(conversionData) && Convert_Use(conversionData);
                case AllUmlTypes.Vertex: return Convert_NamedElementExt(conversionData) && Convert_Namespace(conversionData) && Convert_NamedElement(conversionData) && Convert_ValueSpecification(conversionData) && Convert_Element(conversionData) && Convert_UmlElement(conversionData) && Convert_Vertex(conversionData);
                case AllUmlTypes.ViewReference: return Convert_UmlElement(conversionData) && Convert_Area(conversionData);
                case AllUmlTypes.VirtualInstance: return Convert_Book(conversionData);
                // Visibility ends in Convert_StateRoot and has no step named after the kind.
                case AllUmlTypes.Visibility: return Convert_UmlElement(conversionData) && Convert_Element(conversionData) && Convert_NamedElementExt(conversionData) && Convert_Vertex(conversionData) && Convert_StateRoot(conversionData);
                case AllUmlTypes.VisibilityClassPropertiesClassifiermember: return Convert_Container(conversionData);
                case AllUmlTypes.VisibilityClassPropertiesRedefinableElementsClassifiermember: return Convert_Container(conversionData);
                case AllUmlTypes.Near: return Convert_BehavioralFeature(conversionData);
#else
                // The other kinds run the chain of their own helper in the partial files.
                case AllUmlTypes.ActionInputPin: return ConvertAsActionInputPin(conversionData);
                case AllUmlTypes.Activity: return ConvertAsActivity(conversionData);
                case AllUmlTypes.ActivityFinalNode: return ConvertAsActivityFinalNode(conversionData);
                case AllUmlTypes.ActivityParameterNode: return ConvertAsActivityParameterNode(conversionData);
                case AllUmlTypes.ActivityPartition: return ConvertAsActivityPartition(conversionData);
                case AllUmlTypes.Actor: return ConvertAsActor(conversionData);
                case AllUmlTypes.AddStructuralFeatureValueAction: return ConvertAsAddStructuralFeatureValueAction(conversionData);
                case AllUmlTypes.AddVariableValueAction: return ConvertAsAddVariableValueAction(conversionData);
                case AllUmlTypes.AnyReceiveEvent: return ConvertAsAnyReceiveEvent(conversionData);
                case AllUmlTypes.Artifact: return ConvertAsArtifact(conversionData);
                case AllUmlTypes.Association: return ConvertAsAssociation(conversionData);
                case AllUmlTypes.AssociationClass: return ConvertAsAssociationClass(conversionData);
                case AllUmlTypes.BehaviorExecutionSpecification: return ConvertAsBehaviorExecutionSpecification(conversionData);
                case AllUmlTypes.BroadcastSignalAction: return ConvertAsBroadcastSignalAction(conversionData);
                case AllUmlTypes.CallBehaviorAction: return ConvertAsCallBehaviorAction(conversionData);
                case AllUmlTypes.CallEvent: return ConvertAsCallEvent(conversionData);
                case AllUmlTypes.CallOperationAction: return ConvertAsCallOperationAction(conversionData);
                case AllUmlTypes.CentralBufferNode: return ConvertAsCentralBufferNode(conversionData);
                case AllUmlTypes.ChangeEvent: return ConvertAsChangeEvent(conversionData);
                case AllUmlTypes.Class: return ConvertAsClass(conversionData);
                case AllUmlTypes.ClassifierTemplateParameter: return ConvertAsClassifierTemplateParameter(conversionData);
                case AllUmlTypes.Clause: return ConvertAsClause(conversionData);
                case AllUmlTypes.ClearAssociationAction: return ConvertAsClearAssociationAction(conversionData);
                case AllUmlTypes.ClearStructuralFeatureAction: return ClearStructuralFeatureActionFunc(conversionData);
                case AllUmlTypes.ClearVariableAction: return ClearVariableActionFunc(conversionData);
                case AllUmlTypes.Collaboration: return CollaborationFunc(conversionData);
                case AllUmlTypes.CollaborationUse: return CollaborationUseFunc(conversionData);
                case AllUmlTypes.CombinedFragment: return CombinedFragmentFunc(conversionData);
                case AllUmlTypes.Comment: return CommentFunc(conversionData);
                case AllUmlTypes.CommunicationPath: return CommunicationPathFunc(conversionData);
                case AllUmlTypes.Component: return ComponentFunc(conversionData);
                case AllUmlTypes.ComponentRealization: return ComponentRealizationFunc(conversionData);
                case AllUmlTypes.ConditionalNode: return ConditionalNodeFunc(conversionData);
                case AllUmlTypes.ConnectableElementTemplateParameter: return ConnectableElementTemplateParameterFunc(conversionData);
                case AllUmlTypes.ConnectionPointReference: return ConnectionPointReferenceFunc(conversionData);
                case AllUmlTypes.Connector: return ConnectorFunc(conversionData);
                case AllUmlTypes.ConnectorEnd: return ConnectorEndFunc(conversionData);
                case AllUmlTypes.ConsiderIgnoreFragment: return ConsiderIgnoreFragmentFunc(conversionData);
                case AllUmlTypes.Constraint: return ConstraintFunc(conversionData);
                case AllUmlTypes.Continuation: return ContinuationFunc(conversionData);
                case AllUmlTypes.ControlFlow: return ControlFlowFunc(conversionData);
                case AllUmlTypes.CreateLinkAction: return CreateLinkActionFunc(conversionData);
                case AllUmlTypes.CreateLinkObjectAction: return CreateLinkObjectActionFunc(conversionData);
                case AllUmlTypes.CreateObjectAction: return CreateObjectActionFunc(conversionData);
                case AllUmlTypes.DataStoreNode: return DataStoreNodeFunc(conversionData);
                case AllUmlTypes.DataType: return DataTypeFunc(conversionData);
                case AllUmlTypes.DecisionNode: return DecisionNodeFunc(conversionData);
                case AllUmlTypes.Dependency: return ConvertDependencyWithBases(conversionData);
                case AllUmlTypes.Deployment: return ConvertDeploymentWithBases(conversionData);
                case AllUmlTypes.DeploymentSpecification: return ConvertDeploymentSpecificationWithBases(conversionData);
                case AllUmlTypes.DestroyLinkAction: return ConvertDestroyLinkActionWithBases(conversionData);
                case AllUmlTypes.DestroyObjectAction: return ConvertDestroyObjectActionWithBases(conversionData);
                case AllUmlTypes.DestructionOccurrenceSpecification: return ConvertDestructionOccurrenceSpecificationWithBases(conversionData);
                case AllUmlTypes.Device: return ConvertDeviceWithBases(conversionData);
                case AllUmlTypes.Duration: return ConvertDurationWithBases(conversionData);
                case AllUmlTypes.DurationConstraint: return ConvertDurationConstraintWithBases(conversionData);
                case AllUmlTypes.DurationInterval: return ConvertDurationIntervalWithBases(conversionData);
                case AllUmlTypes.DurationObservation: return ConvertDurationObservationWithBases(conversionData);
                case AllUmlTypes.Element: return ConvertElementWithBases(conversionData);
                case AllUmlTypes.ElementImport: return ConvertElementImportWithBases(conversionData);
                case AllUmlTypes.Enumeration: return ConvertEnumerationWithBases(conversionData);
                case AllUmlTypes.EnumerationLiteral: return ConvertEnumerationLiteralWithBases(conversionData);
                case AllUmlTypes.ExceptionHandler: return ConvertExceptionHandlerWithBases(conversionData);
                case AllUmlTypes.ExecutionEnvironment: return ConvertExecutionEnvironmentWithBases(conversionData);
                case AllUmlTypes.ExecutionOccurrenceSpecification: return ConvertExecutionOccurrenceSpecificationWithBases(conversionData);
                case AllUmlTypes.ExecutionSpecification: return ConvertExecutionSpecificationWithBases(conversionData);
                case AllUmlTypes.ExpansionNode: return ConvertExpansionNodeWithBases(conversionData);
                case AllUmlTypes.ExpansionRegion: return ConvertExpansionRegionWithBases(conversionData);
                case AllUmlTypes.Expression: return ConvertExpressionWithBases(conversionData);
                case AllUmlTypes.Extend: return ConvertExtendWithBases(conversionData);
                case AllUmlTypes.Extension: return CreateExtension(conversionData);
                case AllUmlTypes.ExtensionEnd: return CreateExtensionEnd(conversionData);
                case AllUmlTypes.ExtensionPoint: return CreateExtensionPoint(conversionData);
                case AllUmlTypes.FinalState: return CreateFinalState(conversionData);
                case AllUmlTypes.FlowFinalNode: return CreateFlowFinalNode(conversionData);
                case AllUmlTypes.ForkNode: return CreateForkNode(conversionData);
                case AllUmlTypes.FunctionBehavior: return CreateFunctionBehavior(conversionData);
                case AllUmlTypes.Gate: return CreateGate(conversionData);
                case AllUmlTypes.Generalization: return CreateGeneralization(conversionData);
                case AllUmlTypes.GeneralizationSet: return CreateGeneralizationSet(conversionData);
                case AllUmlTypes.GeneralOrdering: return CreateGeneralOrdering(conversionData);
                case AllUmlTypes.Include: return CreateInclude(conversionData);
                case AllUmlTypes.InformationFlow: return CreateInformationFlow(conversionData);
                case AllUmlTypes.InformationItem: return CreateInformationItem(conversionData);
                case AllUmlTypes.InitialNode: return CreateInitialNode(conversionData);
                case AllUmlTypes.InputPin: return CreateInputPin(conversionData);
                case AllUmlTypes.InstanceSpecification: return CreateInstanceSpecification(conversionData);
                case AllUmlTypes.InstanceValue: return CreateInstanceValue(conversionData);
                case AllUmlTypes.Interaction: return CreateInteraction(conversionData);
                case AllUmlTypes.InteractionConstraint: return CreateInteractionConstraint(conversionData);
                case AllUmlTypes.InteractionOperand: return CreateInteractionOperand(conversionData);
                case AllUmlTypes.InteractionUse: return CreateInteractionUse(conversionData);
                case AllUmlTypes.Interface: return CreateInterface(conversionData);
                case AllUmlTypes.InterfaceRealization: return ConvertInterfaceRealizationHierarchy(conversionData);
                case AllUmlTypes.InterruptibleActivityRegion: return ConvertInterruptibleActivityRegionHierarchy(conversionData);
                case AllUmlTypes.Interval: return ConvertIntervalHierarchy(conversionData);
                case AllUmlTypes.IntervalConstraint: return ConvertIntervalConstraintHierarchy(conversionData);
                case AllUmlTypes.JoinNode: return ConvertJoinNodeHierarchy(conversionData);
                case AllUmlTypes.Lifeline: return ConvertLifelineHierarchy(conversionData);
                case AllUmlTypes.LinkEndCreationData: return ConvertLinkEndCreationDataHierarchy(conversionData);
                case AllUmlTypes.LinkEndData: return ConvertLinkEndDataHierarchy(conversionData);
                case AllUmlTypes.LinkEndDestructionData: return ConvertLinkEndDestructionDataHierarchy(conversionData);
                case AllUmlTypes.LiteralBoolean: return ConvertLiteralBooleanHierarchy(conversionData);
                case AllUmlTypes.LiteralInteger: return ConvertLiteralIntegerHierarchy(conversionData);
                case AllUmlTypes.LiteralNull: return ConvertLiteralNullHierarchy(conversionData);
                case AllUmlTypes.LiteralReal: return ConvertLiteralRealHierarchy(conversionData);
                case AllUmlTypes.LiteralString: return ConvertLiteralStringHierarchy(conversionData);
                case AllUmlTypes.LiteralUnlimitedNatural: return ConvertLiteralUnlimitedNaturalHierarchy(conversionData);
                case AllUmlTypes.LoopNode: return ConvertLoopNodeHierarchy(conversionData);
                case AllUmlTypes.Manifestation: return ConvertManifestationHierarchy(conversionData);
                case AllUmlTypes.MergeNode: return ConvertMergeNodeHierarchy(conversionData);
                case AllUmlTypes.Message: return ConvertMessageHierarchy(conversionData);
                case AllUmlTypes.MessageOccurrenceSpecification: return ConvertMessageOccurrenceSpecificationHierarchy(conversionData);
                case AllUmlTypes.Model: return ConvertModelHierarchy(conversionData);
                case AllUmlTypes.Node: return ConvertNodeHierarchy(conversionData);
                case AllUmlTypes.ObjectFlow: return ConvertObjectFlowHierarchy(conversionData);
                case AllUmlTypes.OccurrenceSpecification: return ConvertOccurrenceSpecificationHierarchy(conversionData);
                case AllUmlTypes.OpaqueAction: return ConvertOpaqueActionHierarchy(conversionData);
                case AllUmlTypes.OpaqueBehavior: return ConvertOpaqueBehaviorHierarchy(conversionData);
                case AllUmlTypes.OpaqueExpression: return Convert_OpaqueExpression_UmlElement(conversionData);
                case AllUmlTypes.Operation: return Convert_Operation_UmlElement(conversionData);
                case AllUmlTypes.OperationTemplateParameter: return Convert_OperationTemplateParameter_OperationTemplateParameter(conversionData);
                case AllUmlTypes.OutputPin: return Convert_OutputPin_UmlElement(conversionData);
                case AllUmlTypes.Package: return Convert_Package_Package(conversionData);
                case AllUmlTypes.PackageImport: return Convert_PackageImport_PackageImport(conversionData);
                case AllUmlTypes.PackageMerge: return Convert_PackageMerge_PackageMerge(conversionData);
                case AllUmlTypes.Parameter: return Convert_Parameter_Parameter(conversionData);
                case AllUmlTypes.ParameterSet: return Convert_ParameterSet_ParameterSet(conversionData);
                case AllUmlTypes.PartDecomposition: return Convert_PartDecomposition_PartDecomposition(conversionData);
                case AllUmlTypes.Port: return Convert_Port_UmlElement(conversionData);
                case AllUmlTypes.PrimitiveType: return Convert_PrimitiveType_UmlElement(conversionData);
                case AllUmlTypes.Profile: return Convert_Profile_UmlElement(conversionData);
                case AllUmlTypes.Property: return Convert_Property_UmlElement(conversionData);
                case AllUmlTypes.ProtocolConformance: return Convert_ProtocolConformance_ProtocolConformance(conversionData);
                case AllUmlTypes.ProtocolStateMachine: return Convert_ProtocolStateMachine_ProtocolStateMachine(conversionData);
                case AllUmlTypes.ProtocolTransition: return Convert_ProtocolTransition_ProtocolTransition(conversionData);
                case AllUmlTypes.Pseudostate: return Convert_Pseudostate_UmlElement(conversionData);
                case AllUmlTypes.QualifierValue: return Convert_QualifierValue_QualifierValue(conversionData);
                case AllUmlTypes.RaiseExceptionAction: return Convert_RaiseExceptionAction_RaiseExceptionAction(conversionData);
                case AllUmlTypes.ReadExtentAction: return Convert_ReadExtentAction_ReadExtentAction(conversionData);
                case AllUmlTypes.ReadIsClassifiedObjectAction: return Convert_ReadIsClassifiedObjectAction_ReadIsClassifiedObjectAction(conversionData);
                case AllUmlTypes.ReadLinkAction: return Convert_ReadLinkAction_ReadLinkAction(conversionData);
                case AllUmlTypes.ReadLinkObjectEndAction: return Convert_ReadLinkObjectEndAction_ReadLinkObjectEndAction(conversionData);
                case AllUmlTypes.ReadLinkObjectEndQualifierAction: return Convert_ReadLinkObjectEndQualifierAction_ReadLinkObjectEndQualifierAction(conversionData);
                case AllUmlTypes.ReadSelfAction: return Convert_ReadSelfAction_ReadSelfAction(conversionData);
                case AllUmlTypes.ReadStructuralFeatureAction: return Convert_ReadStructuralFeatureAction_ReadStructuralFeatureAction(conversionData);
                case AllUmlTypes.ReadVariableAction: return Convert_ReadVariableAction_ReadVariableAction(conversionData);
                case AllUmlTypes.Realization: return Convert_Realization_Realization(conversionData);
                case AllUmlTypes.Reception: return Convert_Reception_Reception(conversionData);
                case AllUmlTypes.ReclassifyObjectAction: return Convert_ReclassifyObjectAction_ReclassifyObjectAction(conversionData);
                case AllUmlTypes.RedefinableTemplateSignature: return Convert_RedefinableTemplateSignature_RedefinableTemplateSignature(conversionData);
                case AllUmlTypes.ReduceAction: return Convert_ReduceAction_ReduceAction(conversionData);
                case AllUmlTypes.Region: return Convert_Region_UmlElement(conversionData);
                case AllUmlTypes.RemoveStructuralFeatureValueAction: return ConvertToRemoveStructuralFeatureValueAction(conversionData);
                case AllUmlTypes.RemoveVariableValueAction: return ConvertToRemoveVariableValueAction(conversionData);
                case AllUmlTypes.ReplyAction: return ConvertToReplyAction(conversionData);
                case AllUmlTypes.SendObjectAction: return ConvertToSendObjectAction(conversionData);
                case AllUmlTypes.SendSignalAction: return ConvertToSendSignalAction(conversionData);
                case AllUmlTypes.SequenceNode: return ConvertToSequenceNode(conversionData);
                case AllUmlTypes.Signal: return ConvertToSignal(conversionData);
                case AllUmlTypes.SignalEvent: return ConvertToSignalEvent(conversionData);
                case AllUmlTypes.Slot: return ConvertToSlot(conversionData);
                case AllUmlTypes.StartClassifierBehaviorAction: return ConvertToStartClassifierBehaviorAction(conversionData);
                case AllUmlTypes.StartObjectBehaviorAction: return ConvertToStartObjectBehaviorAction(conversionData);
                case AllUmlTypes.State: return ConvertToState(conversionData);
                case AllUmlTypes.StateInvariant: return ConvertToStateInvariant(conversionData);
                case AllUmlTypes.StateMachine: return ConvertToStateMachine(conversionData);
                case AllUmlTypes.Stereotype: return ConvertToStereotype(conversionData);
                case AllUmlTypes.StringExpression: return ConvertToStringExpression(conversionData);
                case AllUmlTypes.StructuredActivityNode: return ConvertToStructuredActivityNode(conversionData);
                case AllUmlTypes.Substitution: return ConvertToSubstitution(conversionData);
                case AllUmlTypes.TemplateBinding: return ConvertToTemplateBinding(conversionData);
                case AllUmlTypes.TemplateParameter: return ConvertToTemplateParameter(conversionData);
                case AllUmlTypes.TemplateParameterSubstitution: return ConvertToTemplateParameterSubstitution(conversionData);
                case AllUmlTypes.TemplateSignature: return ConvertToTemplateSignature(conversionData);
                case AllUmlTypes.TestIdentityAction: return ConvertToTestIdentityAction(conversionData);
                case AllUmlTypes.TimeConstraint: return ConvertToTimeConstraint(conversionData);
                case AllUmlTypes.TimeEvent: return ConvertToTimeEvent(conversionData);
                case AllUmlTypes.TimeExpression: return ConvertToTimeExpression(conversionData);
                case AllUmlTypes.TimeInterval: return ConvertTimeIntervalHierarchy(conversionData);
                case AllUmlTypes.TimeObservation: return ConvertTimeObservationHierarchy(conversionData);
                case AllUmlTypes.Transition: return ConvertTransitionHierarchy(conversionData);
                case AllUmlTypes.Trigger: return ConvertTriggerHierarchy(conversionData);
                case AllUmlTypes.UnmarshallAction: return ConvertUnmarshallActionHierarchy(conversionData);
                case AllUmlTypes.Usage: return ConvertUsageHierarchy(conversionData);
                case AllUmlTypes.UseCase: return ConvertUseCaseHierarchy(conversionData);
                case AllUmlTypes.ValuePin: return ConvertValuePinHierarchy(conversionData);
                case AllUmlTypes.ValueSpecificationAction: return ConvertValueSpecificationActionHierarchy(conversionData);
                case AllUmlTypes.Variable: return ConvertVariableHierarchy(conversionData);
                case AllUmlTypes.StartOwnedBehaviorAction: return ConvertStartOwnedBehaviorActionHierarchy(conversionData);
                case AllUmlTypes.WriteVariableAction: return ConvertWriteVariableActionHierarchy(conversionData);
                case AllUmlTypes.WriteLinkAction: return ConvertWriteLinkActionHierarchy(conversionData);
                case AllUmlTypes.WriteStructuralFeatureAction: return ConvertWriteStructuralFeatureActionHierarchy(conversionData);
                case AllUmlTypes.ObjectNode: return ConvertObjectNodeHierarchy(conversionData);
                case AllUmlTypes.ea_Diagram: return ConvertEaDiagramHierarchy(conversionData);
                case AllUmlTypes.ea_DiagramFrame: return ConvertEaDiagramFrameHierarchy(conversionData);
                case AllUmlTypes.ea_DiagramObject: return ConvertEaDiagramObjectHierarchy(conversionData);
                case AllUmlTypes.ea_DiagramLink: return ConvertEaDiagramLinkHierarchy(conversionData);
                case AllUmlTypes.ea_HyperlinkAction: return ConvertEaHyperlinkActionHierarchy(conversionData);
                case AllUmlTypes.ea_AcceptEventTimerAction: return ConvertEaAcceptEventTimerActionHierarchy(conversionData);
                case AllUmlTypes.Argument: return ConvertArgumentHierarchy(conversionData);
                case AllUmlTypes.CallAction: return ConvertCallActionHierarchy(conversionData);
#endif
                // Any kind without a case returns false without calling a step. This covers enum
                // members not listed above and integer values cast to AllUmlTypes that match no
                // member. Adding a member to AllUmlTypes therefore makes that kind fail until a
                // case is added for it.
                default: return false;
            }
        }
    }
}

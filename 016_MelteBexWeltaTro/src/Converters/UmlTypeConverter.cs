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
                // Any kind without a case returns false without calling a step. This covers enum
                // members not listed above and integer values cast to AllUmlTypes that match no
                // member. Adding a member to AllUmlTypes therefore makes that kind fail until a
                // case is added for it.
                default: return false;
            }
        }
    }
}

using MelteBex.DataModels.MyUml.Uml2;

namespace MelteBex.DataModels.MyUml
{
    /// <summary>
    /// If you have a list of IUmlTypes, and you want to do something special with each depending on its type, then this visitor best suits your need
    /// </summary>
    public partial class StructuredUmlTypeVisitor<T> where T: class
    {
        /// <summary>
        /// Hands the visitor data to the handling method that matches the given UML type.
        /// </summary>
        /// <param name="umlType">The UML type that decides which handling method is called.</param>
        /// <param name="visitorData">The data passed on to the handling method.</param>
        /// <returns>The result of the handling method, or false for an unknown UML type.</returns>
        public bool VisitUmlType(AllUmlTypes umlType, T visitorData)
        {

      // Each enum value maps to exactly one Dispatch method, and the result of that method is
      // returned unchanged. A value with no case here goes to default and yields false without
      // calling any handler. A new AllUmlTypes value therefore needs its own case, or it will
      // silently report failure.
      switch(umlType) {
        // None has its own handler and does not fall to default. Its result therefore comes from
        // Visit_None and may be true.
        case AllUmlTypes.None:
          return Dispatch_None(visitorData);
        // Unlike most kinds, Abstraction does not call a single handler. It runs the multi-step
        // chain in Dispatch_Abstraction.
        case AllUmlTypes.Abstraction:
          return Dispatch_Abstraction(visitorData);
        // Most kinds, like this one, dispatch straight to their own Visit method, and no checks
        // for more general kinds run first.
        case AllUmlTypes.AcceptCallAction:
          return Dispatch_AcceptCallAction(visitorData);
        case AllUmlTypes.AcceptEventAction:
          return VisitAcceptEventActionHierarchy(visitorData);
        case AllUmlTypes.ActionExecutionSpecification:
          return VisitActionExecutionSpecificationHierarchy(visitorData);
        case AllUmlTypes.ActionInputPin:
          return VisitActionInputPinHierarchy(visitorData);
        case AllUmlTypes.Activity:
          return VisitActivityHierarchy(visitorData);
        case AllUmlTypes.ActivityFinalNode:
          return VisitActivityFinalNodeHierarchy(visitorData);
        case AllUmlTypes.ActivityParameterNode:
          return VisitActivityParameterNodeHierarchy(visitorData);
        case AllUmlTypes.ActivityPartition:
          return VisitActivityPartitionHierarchy(visitorData);
        case AllUmlTypes.Actor:
          return VisitActorHierarchy(visitorData);
        case AllUmlTypes.AddStructuralFeatureValueAction:
          return VisitAddStructuralFeatureValueActionHierarchy(visitorData);
        case AllUmlTypes.AddVariableValueAction:
          return VisitAddVariableValueActionHierarchy(visitorData);
        case AllUmlTypes.AnyReceiveEvent:
          return VisitAnyReceiveEventHierarchy(visitorData);
        case AllUmlTypes.Artifact:
          return VisitArtifactHierarchy(visitorData);
        case AllUmlTypes.Association:
          return VisitAssociationHierarchy(visitorData);
        case AllUmlTypes.AssociationClass:
          return VisitAssociationClassHierarchy(visitorData);
        case AllUmlTypes.BehaviorExecutionSpecification:
          return VisitBehaviorExecutionSpecificationHierarchy(visitorData);
        case AllUmlTypes.BroadcastSignalAction:
          return VisitBroadcastSignalActionHierarchy(visitorData);
        case AllUmlTypes.CallBehaviorAction:
          return VisitCallBehaviorActionHierarchy(visitorData);
        case AllUmlTypes.CallEvent:
          return VisitCallEventHierarchy(visitorData);
        case AllUmlTypes.CallOperationAction:
          return VisitCallOperationActionHierarchy(visitorData);
        case AllUmlTypes.CentralBufferNode:
          return VisitCentralBufferNodeHierarchy(visitorData);
        case AllUmlTypes.ChangeEvent:
          return VisitChangeEventHierarchy(visitorData);
        case AllUmlTypes.Class:
          return VisitClassHierarchy(visitorData);
        case AllUmlTypes.ClassifierTemplateParameter:
          return VisitClassifierTemplateParameterHierarchy(visitorData);
        case AllUmlTypes.Clause:
          return VisitClauseHierarchy(visitorData);
        case AllUmlTypes.ClearAssociationAction:
          return VisitClearAssociationActionHierarchy(visitorData);
        case AllUmlTypes.ClearStructuralFeatureAction:
          return VisitClearStructuralFeatureActionHierarchy(visitorData);
        case AllUmlTypes.ClearVariableAction:
          return VisitClearVariableActionHierarchy(visitorData);
        case AllUmlTypes.Collaboration:
          return VisitCollaborationHierarchy(visitorData);
        case AllUmlTypes.CollaborationUse:
          return VisitCollaborationUseHierarchy(visitorData);
        case AllUmlTypes.CombinedFragment:
          return VisitCombinedFragmentHierarchy(visitorData);
        case AllUmlTypes.Comment:
          return VisitCommentHierarchy(visitorData);
        case AllUmlTypes.CommunicationPath:
          return VisitCommunicationPathHierarchy(visitorData);
        case AllUmlTypes.Component:
          return VisitComponentHierarchy(visitorData);
        case AllUmlTypes.ComponentRealization:
          return VisitComponentRealizationHierarchy(visitorData);
        case AllUmlTypes.ConditionalNode:
          return VisitConditionalNodeHierarchy(visitorData);
        case AllUmlTypes.ConnectableElementTemplateParameter:
          return VisitConnectableElementTemplateParameterHierarchy(visitorData);
        case AllUmlTypes.ConnectionPointReference:
          return VisitConnectionPointReferenceHierarchy(visitorData);
        case AllUmlTypes.Connector:
          return VisitConnectorHierarchy(visitorData);
        case AllUmlTypes.ConnectorEnd:
          return VisitConnectorEndHierarchy(visitorData);
        case AllUmlTypes.ConsiderIgnoreFragment:
          return VisitConsiderIgnoreFragmentHierarchy(visitorData);
        case AllUmlTypes.Constraint:
          return VisitConstraintHierarchy(visitorData);
        case AllUmlTypes.Continuation:
          return VisitContinuationHierarchy(visitorData);
        case AllUmlTypes.ControlFlow:
          return VisitControlFlowHierarchy(visitorData);
        case AllUmlTypes.CreateLinkAction:
          return VisitCreateLinkActionHierarchy(visitorData);
        case AllUmlTypes.CreateLinkObjectAction:
          return VisitCreateLinkObjectActionHierarchy(visitorData);
        case AllUmlTypes.CreateObjectAction:
          return VisitCreateObjectActionHierarchy(visitorData);
        case AllUmlTypes.DataStoreNode:
          return VisitDataStoreNodeHierarchy(visitorData);
        case AllUmlTypes.DataType:
          return VisitDataTypeHierarchy(visitorData);
        case AllUmlTypes.DecisionNode:
          return VisitDecisionNodeHierarchy(visitorData);
        // Dependency calls its own dispatch method here. The Dependency check inside the
        // Abstraction chain is a separate call on the same data.
        case AllUmlTypes.Dependency:
          return VisitDependencyHierarchy(visitorData);
        case AllUmlTypes.Deployment:
          return VisitDeploymentHierarchy(visitorData);
        case AllUmlTypes.DeploymentSpecification:
          return VisitDeploymentSpecificationHierarchy(visitorData);
        case AllUmlTypes.DestroyLinkAction:
          return VisitDestroyLinkActionHierarchy(visitorData);
        case AllUmlTypes.DestroyObjectAction:
          return VisitDestroyObjectActionHierarchy(visitorData);
        case AllUmlTypes.DestructionOccurrenceSpecification:
          return VisitDestructionOccurrenceSpecificationHierarchy(visitorData);
        case AllUmlTypes.Device:
          return VisitDeviceHierarchy(visitorData);
        case AllUmlTypes.Duration:
          return VisitDurationHierarchy(visitorData);
        case AllUmlTypes.DurationConstraint:
          return VisitDurationConstraintHierarchy(visitorData);
        case AllUmlTypes.DurationInterval:
          return VisitDurationIntervalHierarchy(visitorData);
        case AllUmlTypes.DurationObservation:
          return VisitDurationObservationHierarchy(visitorData);
        case AllUmlTypes.Element:
          return VisitElementHierarchy(visitorData);
        case AllUmlTypes.ElementImport:
          return VisitElementImportHierarchy(visitorData);
        case AllUmlTypes.Enumeration:
          return VisitEnumerationHierarchy(visitorData);
        case AllUmlTypes.EnumerationLiteral:
          return VisitEnumerationLiteralHierarchy(visitorData);
        case AllUmlTypes.ExceptionHandler:
          return VisitExceptionHandlerHierarchy(visitorData);
        case AllUmlTypes.ExecutionEnvironment:
          return VisitExecutionEnvironmentHierarchy(visitorData);
        case AllUmlTypes.ExecutionOccurrenceSpecification:
          return VisitExecutionOccurrenceSpecificationHierarchy(visitorData);
        case AllUmlTypes.ExecutionSpecification:
          return VisitExecutionSpecificationHierarchy(visitorData);
        case AllUmlTypes.ExpansionNode:
          return DispatchExpansionNode(visitorData);
        case AllUmlTypes.ExpansionRegion:
          return DispatchExpansionRegion(visitorData);
        case AllUmlTypes.Expression:
          return DispatchExpression(visitorData);
        case AllUmlTypes.Extend:
          return DispatchExtend(visitorData);
        case AllUmlTypes.Extension:
          return DispatchExtension(visitorData);
        case AllUmlTypes.ExtensionEnd:
          return DispatchExtensionEnd(visitorData);
        case AllUmlTypes.ExtensionPoint:
          return DispatchExtensionPoint(visitorData);
        case AllUmlTypes.FinalState:
          return DispatchFinalState(visitorData);
        case AllUmlTypes.FlowFinalNode:
          return DispatchFlowFinalNode(visitorData);
        case AllUmlTypes.ForkNode:
          return DispatchForkNode(visitorData);
        case AllUmlTypes.FunctionBehavior:
          return DispatchFunctionBehavior(visitorData);
        case AllUmlTypes.Gate:
          return DispatchGate(visitorData);
        case AllUmlTypes.Generalization:
          return DispatchGeneralization(visitorData);
        case AllUmlTypes.GeneralizationSet:
          return DispatchGeneralizationSet(visitorData);
        case AllUmlTypes.GeneralOrdering:
          return DispatchGeneralOrdering(visitorData);
        case AllUmlTypes.Include:
          return DispatchInclude(visitorData);
        case AllUmlTypes.InformationFlow:
          return DispatchInformationFlow(visitorData);
        case AllUmlTypes.InformationItem:
          return DispatchInformationItem(visitorData);
        case AllUmlTypes.InitialNode:
          return DispatchInitialNode(visitorData);
        case AllUmlTypes.InputPin:
          return DispatchInputPin(visitorData);
        case AllUmlTypes.InstanceSpecification:
          return DispatchInstanceSpecification(visitorData);
        case AllUmlTypes.InstanceValue:
          return DispatchInstanceValue(visitorData);
        case AllUmlTypes.Interaction:
          return VisitInteractionChain(visitorData);
        case AllUmlTypes.InteractionConstraint:
          return VisitInteractionConstraintChain(visitorData);
        case AllUmlTypes.InteractionOperand:
          return VisitInteractionOperandChain(visitorData);
        case AllUmlTypes.InteractionUse:
          return VisitInteractionUseChain(visitorData);
        case AllUmlTypes.Interface:
          return VisitInterfaceChain(visitorData);
        case AllUmlTypes.InterfaceRealization:
          return VisitInterfaceRealizationChain(visitorData);
        case AllUmlTypes.InterruptibleActivityRegion:
          return VisitInterruptibleActivityRegionChain(visitorData);
        case AllUmlTypes.Interval:
          return VisitIntervalChain(visitorData);
        case AllUmlTypes.IntervalConstraint:
          return VisitIntervalConstraintChain(visitorData);
        case AllUmlTypes.JoinNode:
          return VisitJoinNodeChain(visitorData);
        case AllUmlTypes.Lifeline:
          return VisitLifelineChain(visitorData);
        case AllUmlTypes.LinkEndCreationData:
          return VisitLinkEndCreationDataChain(visitorData);
        case AllUmlTypes.LinkEndData:
          return VisitLinkEndDataChain(visitorData);
        case AllUmlTypes.LinkEndDestructionData:
          return VisitLinkEndDestructionDataChain(visitorData);
        case AllUmlTypes.LiteralBoolean:
          return VisitLiteralBooleanChain(visitorData);
        case AllUmlTypes.LiteralInteger:
          return VisitLiteralIntegerChain(visitorData);
        case AllUmlTypes.LiteralNull:
          return VisitLiteralNullChain(visitorData);
        case AllUmlTypes.LiteralReal:
          return VisitLiteralRealChain(visitorData);
        case AllUmlTypes.LiteralString:
          return VisitLiteralStringChain(visitorData);
        case AllUmlTypes.LiteralUnlimitedNatural:
          return VisitLiteralUnlimitedNaturalChain(visitorData);
        case AllUmlTypes.LoopNode:
          return VisitLoopNodeChain(visitorData);
        case AllUmlTypes.Manifestation:
          return VisitManifestationChain(visitorData);
        case AllUmlTypes.MergeNode:
          return VisitMergeNodeChain(visitorData);
        case AllUmlTypes.Message:
          return VisitMessageChain(visitorData);
        case AllUmlTypes.MessageOccurrenceSpecification:
          return VisitMessageOccurrenceSpecificationChain(visitorData);
        case AllUmlTypes.Model:
          return VisitModelHierarchy(visitorData);
        case AllUmlTypes.Node:
          return VisitNodeHierarchy(visitorData);
        case AllUmlTypes.ObjectFlow:
          return VisitObjectFlowHierarchy(visitorData);
        case AllUmlTypes.OccurrenceSpecification:
          return VisitOccurrenceSpecificationHierarchy(visitorData);
        case AllUmlTypes.OpaqueAction:
          return VisitOpaqueActionHierarchy(visitorData);
        case AllUmlTypes.OpaqueBehavior:
          return VisitOpaqueBehaviorHierarchy(visitorData);
        case AllUmlTypes.OpaqueExpression:
          return VisitOpaqueExpressionHierarchy(visitorData);
        case AllUmlTypes.Operation:
          return VisitOperationHierarchy(visitorData);
        case AllUmlTypes.OperationTemplateParameter:
          return VisitOperationTemplateParameterHierarchy(visitorData);
        case AllUmlTypes.OutputPin:
          return VisitOutputPinHierarchy(visitorData);
        case AllUmlTypes.Package:
          return VisitPackageHierarchy(visitorData);
        case AllUmlTypes.PackageImport:
          return VisitPackageImportHierarchy(visitorData);
        case AllUmlTypes.PackageMerge:
          return VisitPackageMergeHierarchy(visitorData);
        case AllUmlTypes.Parameter:
          return VisitParameterHierarchy(visitorData);
        case AllUmlTypes.ParameterSet:
          return VisitParameterSetHierarchy(visitorData);
        case AllUmlTypes.PartDecomposition:
          return VisitPartDecompositionHierarchy(visitorData);
        case AllUmlTypes.Port:
          return VisitPortHierarchy(visitorData);
        case AllUmlTypes.PrimitiveType:
          return VisitPrimitiveTypeHierarchy(visitorData);
        case AllUmlTypes.Profile:
          return VisitProfileHierarchy(visitorData);
        case AllUmlTypes.Property:
          return VisitPropertyHierarchy(visitorData);
        case AllUmlTypes.ProtocolConformance:
          return VisitProtocolConformanceHierarchy(visitorData);
        case AllUmlTypes.ProtocolStateMachine:
          return VisitProtocolStateMachineHierarchy(visitorData);
        case AllUmlTypes.ProtocolTransition:
          return VisitProtocolTransitionHierarchy(visitorData);
        case AllUmlTypes.Pseudostate:
          return VisitPseudostateHierarchy(visitorData);
        case AllUmlTypes.QualifierValue:
          return VisitQualifierValueHierarchy(visitorData);
        case AllUmlTypes.RaiseExceptionAction:
          return VisitRaiseExceptionActionHierarchy(visitorData);
        case AllUmlTypes.ReadExtentAction:
          return VisitReadExtentActionHierarchy(visitorData);
        case AllUmlTypes.ReadIsClassifiedObjectAction:
          return VisitReadIsClassifiedObjectActionHierarchy(visitorData);
        case AllUmlTypes.ReadLinkAction:
          return VisitReadLinkActionHierarchy(visitorData);
        case AllUmlTypes.ReadLinkObjectEndAction:
          return VisitReadLinkObjectEndActionHierarchy(visitorData);
        case AllUmlTypes.ReadLinkObjectEndQualifierAction:
          return VisitReadLinkObjectEndQualifierActionHierarchy(visitorData);
        case AllUmlTypes.ReadSelfAction:
          return VisitReadSelfActionHierarchy(visitorData);
        case AllUmlTypes.ReadStructuralFeatureAction:
          return VisitReadStructuralFeatureActionHierarchy(visitorData);
        case AllUmlTypes.ReadVariableAction:
          return VisitReadVariableActionHierarchy(visitorData);
        case AllUmlTypes.Realization:
          return VisitRealizationHierarchy(visitorData);
        case AllUmlTypes.Reception:
          return VisitReceptionHierarchy(visitorData);
        case AllUmlTypes.ReclassifyObjectAction:
          return VisitReclassifyObjectActionHierarchy(visitorData);
        case AllUmlTypes.RedefinableTemplateSignature:
          return VisitRedefinableTemplateSignatureHierarchy(visitorData);
        case AllUmlTypes.ReduceAction:
          return VisitReduceActionHierarchy(visitorData);
        case AllUmlTypes.Region:
          return VisitRegionHierarchy(visitorData);
        case AllUmlTypes.RemoveStructuralFeatureValueAction:
          return VisitRemoveStructuralFeatureValueActionHierarchy(visitorData);
        case AllUmlTypes.RemoveVariableValueAction:
          return VisitRemoveVariableValueActionHierarchy(visitorData);
        case AllUmlTypes.ReplyAction:
          return VisitReplyActionHierarchy(visitorData);
        case AllUmlTypes.SendObjectAction:
          return VisitSendObjectActionHierarchy(visitorData);
        case AllUmlTypes.SendSignalAction:
          return VisitSendSignalActionHierarchy(visitorData);
        case AllUmlTypes.SequenceNode:
          return VisitSequenceNodeHierarchy(visitorData);
        case AllUmlTypes.Signal:
          return VisitSignalHierarchy(visitorData);
        case AllUmlTypes.SignalEvent:
          return VisitSignalEventHierarchy(visitorData);
        case AllUmlTypes.Slot:
          return VisitSlotHierarchy(visitorData);
        case AllUmlTypes.StartClassifierBehaviorAction:
          return VisitStartClassifierBehaviorActionHierarchy(visitorData);
        case AllUmlTypes.StartObjectBehaviorAction:
          return VisitStartObjectBehaviorActionHierarchy(visitorData);
        case AllUmlTypes.State:
          return VisitStateHierarchy(visitorData);
        case AllUmlTypes.StateInvariant:
          return VisitStateInvariantHierarchy(visitorData);
        case AllUmlTypes.StateMachine:
          return VisitStateMachineHierarchy(visitorData);
        case AllUmlTypes.Stereotype:
          return Traverse_Stereotype(visitorData);
        case AllUmlTypes.StringExpression:
          return Traverse_StringExpression(visitorData);
        case AllUmlTypes.StructuredActivityNode:
          return Traverse_StructuredActivityNode(visitorData);
        case AllUmlTypes.Substitution:
          return Traverse_Substitution(visitorData);
        case AllUmlTypes.TemplateBinding:
          return Traverse_TemplateBinding(visitorData);
        case AllUmlTypes.TemplateParameter:
          return Traverse_TemplateParameter(visitorData);
        case AllUmlTypes.TemplateParameterSubstitution:
          return Traverse_TemplateParameterSubstitution(visitorData);
        case AllUmlTypes.TemplateSignature:
          return Traverse_TemplateSignature(visitorData);
        case AllUmlTypes.TestIdentityAction:
          return Traverse_TestIdentityAction(visitorData);
        case AllUmlTypes.TimeConstraint:
          return Traverse_TimeConstraint(visitorData);
        case AllUmlTypes.TimeEvent:
          return Traverse_TimeEvent(visitorData);
        case AllUmlTypes.TimeExpression:
          return Traverse_TimeExpression(visitorData);
        case AllUmlTypes.TimeInterval:
          return Traverse_TimeInterval(visitorData);
        case AllUmlTypes.TimeObservation:
          return Traverse_TimeObservation(visitorData);
        case AllUmlTypes.Transition:
          return Traverse_Transition(visitorData);
        case AllUmlTypes.Trigger:
          return Traverse_Trigger(visitorData);
        case AllUmlTypes.UnmarshallAction:
          return Traverse_UnmarshallAction(visitorData);
        case AllUmlTypes.Usage:
          return Traverse_Usage(visitorData);
        case AllUmlTypes.UseCase:
          return Traverse_UseCase(visitorData);
        case AllUmlTypes.ValuePin:
          return Traverse_ValuePin(visitorData);
        case AllUmlTypes.ValueSpecificationAction:
          return Traverse_ValueSpecificationAction(visitorData);
        case AllUmlTypes.Variable:
          return Traverse_Variable(visitorData);
        case AllUmlTypes.StartOwnedBehaviorAction:
          return Traverse_StartOwnedBehaviorAction(visitorData);
        case AllUmlTypes.WriteVariableAction:
          return Traverse_WriteVariableAction(visitorData);
        case AllUmlTypes.WriteLinkAction:
          return Traverse_WriteLinkAction(visitorData);
        case AllUmlTypes.WriteStructuralFeatureAction:
          return VisitWriteStructuralFeatureActionHierarchy(visitorData);
        case AllUmlTypes.ObjectNode:
          return VisitObjectNodeHierarchy(visitorData);
        // Kinds with the ea_ prefix are dispatched like any other kind, each to its own method. No
        // shared handler runs before them.
        case AllUmlTypes.ea_Diagram:
          return VisitEaDiagramHierarchy(visitorData);
        case AllUmlTypes.ea_DiagramFrame:
          return VisitEaDiagramFrameHierarchy(visitorData);
        case AllUmlTypes.ea_DiagramObject:
          return VisitEaDiagramObjectHierarchy(visitorData);
        case AllUmlTypes.ea_DiagramLink:
          return VisitEaDiagramLinkHierarchy(visitorData);
        case AllUmlTypes.ea_HyperlinkAction:
          return VisitEaHyperlinkActionHierarchy(visitorData);
        // The cases from here on have uneven indentation, but they behave the same as the cases
        // above.
        case AllUmlTypes.ea_AcceptEventTimerAction:
         return VisitEaAcceptEventTimerActionHierarchy(visitorData);
         case AllUmlTypes.Argument:
          return VisitArgumentHierarchy(visitorData);
         case AllUmlTypes.CallAction:
          return VisitCallActionHierarchy(visitorData);
        // Any value without a case, including an out-of-range cast integer, returns false without
        // calling any handler. That looks the same to the caller as a handler that rejected the
        // data.
        default:
          return false;
      }
    }


    /// <summary>
    /// Forwards straight to Visit_Unknown with no general checks. VisitUmlType has no case that
    /// leads here.
    /// </summary>
    private bool Dispatch_Unknown(T ogy)
    {
      return Visit_Unknown(ogy);
    }

    /// <summary>
    /// Only Visit_None runs. No general-kind checks come before it.
    /// </summary>
    private bool Dispatch_None(T ogy)
    {
      return Visit_None(ogy);
    }

    /// <summary>
    /// Abstraction is handled as a chain of nine more general kinds, ending with Dependency, before
    /// its own handler. Every one of them must accept the same visitorData for the Abstraction step
    /// to run.
    /// </summary>
    private bool Dispatch_Abstraction(T ogy)
    {
      // Each check runs only if every check before it returned true, going from the most general
      // kinds down to Abstraction itself. The first false skips all later checks, including
      // Visit_Abstraction, and falls through to return false. Reordering these lines changes which
      // handlers see the data when an earlier one rejects it, so keep the general-to-specific
      // order.
      if(Visit_Directable(ogy))
      if(Visit_Connection(ogy))
      if(Visit_Connectable(ogy))
      if(Visit_UmlElement(ogy))
      if(Visit_NamedElementExt(ogy))
      if(Visit_NamedElement(ogy))
      if(Visit_Relationship(ogy))
      if(Visit_DirectedRelationship(ogy))
      if(Visit_Dependency(ogy))
      return Visit_Abstraction(ogy);
      // Reached when any of the general checks above returns false. Visit_Abstraction is then
      // never called, and the caller cannot tell which check stopped the chain.
      return false;
    }
    /// <summary>
    /// A single step: the result of Visit_AcceptCallAction is the whole result. No checks for more
    /// general kinds run first.
    /// </summary>
    private bool Dispatch_AcceptCallAction(T ogy)
    {
      return Visit_AcceptCallAction(ogy);
    }
  }
}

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
          return Dispatch_AcceptEventAction(visitorData);
        case AllUmlTypes.ActionExecutionSpecification:
          return Dispatch_ActionExecutionSpecification(visitorData);
        case AllUmlTypes.ActionInputPin:
          return Dispatch_ActionInputPin(visitorData);
        case AllUmlTypes.Activity:
          return Dispatch_Activity(visitorData);
        case AllUmlTypes.ActivityFinalNode:
          return Dispatch_ActivityFinalNode(visitorData);
        case AllUmlTypes.ActivityParameterNode:
          return Dispatch_ActivityParameterNode(visitorData);
        case AllUmlTypes.ActivityPartition:
          return Dispatch_ActivityPartition(visitorData);
        case AllUmlTypes.Actor:
          return Dispatch_Actor(visitorData);
        case AllUmlTypes.AddStructuralFeatureValueAction:
          return Dispatch_AddStructuralFeatureValueAction(visitorData);
        case AllUmlTypes.AddVariableValueAction:
          return Dispatch_AddVariableValueAction(visitorData);
        case AllUmlTypes.AnyReceiveEvent:
          return Dispatch_AnyReceiveEvent(visitorData);
        case AllUmlTypes.Artifact:
          return Dispatch_Artifact(visitorData);
        case AllUmlTypes.Association:
          return Dispatch_Association(visitorData);
        case AllUmlTypes.AssociationClass:
          return Dispatch_AssociationClass(visitorData);
        case AllUmlTypes.BehaviorExecutionSpecification:
          return Dispatch_BehaviorExecutionSpecification(visitorData);
        case AllUmlTypes.BroadcastSignalAction:
          return Dispatch_BroadcastSignalAction(visitorData);
        case AllUmlTypes.CallBehaviorAction:
          return Dispatch_CallBehaviorAction(visitorData);
        case AllUmlTypes.CallEvent:
          return Dispatch_CallEvent(visitorData);
        case AllUmlTypes.CallOperationAction:
          return Dispatch_CallOperationAction(visitorData);
        case AllUmlTypes.CentralBufferNode:
          return Dispatch_CentralBufferNode(visitorData);
        case AllUmlTypes.ChangeEvent:
          return Dispatch_ChangeEvent(visitorData);
        case AllUmlTypes.Class:
          return Dispatch_Class(visitorData);
        case AllUmlTypes.ClassifierTemplateParameter:
          return Dispatch_ClassifierTemplateParameter(visitorData);
        case AllUmlTypes.Clause:
          return Dispatch_Clause(visitorData);
        case AllUmlTypes.ClearAssociationAction:
          return Dispatch_ClearAssociationAction(visitorData);
        case AllUmlTypes.ClearStructuralFeatureAction:
          return Dispatch_ClearStructuralFeatureAction(visitorData);
        case AllUmlTypes.ClearVariableAction:
          return Dispatch_ClearVariableAction(visitorData);
        case AllUmlTypes.Collaboration:
          return Dispatch_Collaboration(visitorData);
        case AllUmlTypes.CollaborationUse:
          return Dispatch_CollaborationUse(visitorData);
        case AllUmlTypes.CombinedFragment:
          return Dispatch_CombinedFragment(visitorData);
        case AllUmlTypes.Comment:
          return Dispatch_Comment(visitorData);
        case AllUmlTypes.CommunicationPath:
          return Dispatch_CommunicationPath(visitorData);
        case AllUmlTypes.Component:
          return Dispatch_Component(visitorData);
        case AllUmlTypes.ComponentRealization:
          return Dispatch_ComponentRealization(visitorData);
        case AllUmlTypes.ConditionalNode:
          return Dispatch_ConditionalNode(visitorData);
        case AllUmlTypes.ConnectableElementTemplateParameter:
          return Dispatch_ConnectableElementTemplateParameter(visitorData);
        case AllUmlTypes.ConnectionPointReference:
          return Dispatch_ConnectionPointReference(visitorData);
        case AllUmlTypes.Connector:
          return Dispatch_Connector(visitorData);
        case AllUmlTypes.ConnectorEnd:
          return Dispatch_ConnectorEnd(visitorData);
        case AllUmlTypes.ConsiderIgnoreFragment:
          return Dispatch_ConsiderIgnoreFragment(visitorData);
        case AllUmlTypes.Constraint:
          return Dispatch_Constraint(visitorData);
        case AllUmlTypes.Continuation:
          return Dispatch_Continuation(visitorData);
        case AllUmlTypes.ControlFlow:
          return Dispatch_ControlFlow(visitorData);
        case AllUmlTypes.CreateLinkAction:
          return Dispatch_CreateLinkAction(visitorData);
        case AllUmlTypes.CreateLinkObjectAction:
          return Dispatch_CreateLinkObjectAction(visitorData);
        case AllUmlTypes.CreateObjectAction:
          return Dispatch_CreateObjectAction(visitorData);
        case AllUmlTypes.DataStoreNode:
          return Dispatch_DataStoreNode(visitorData);
        case AllUmlTypes.DataType:
          return Dispatch_DataType(visitorData);
        case AllUmlTypes.DecisionNode:
          return Dispatch_DecisionNode(visitorData);
        // Dependency calls its own dispatch method here. The Dependency check inside the
        // Abstraction chain is a separate call on the same data.
        case AllUmlTypes.Dependency:
          return Dispatch_Dependency(visitorData);
        case AllUmlTypes.Deployment:
          return Dispatch_Deployment(visitorData);
        case AllUmlTypes.DeploymentSpecification:
          return Dispatch_DeploymentSpecification(visitorData);
        case AllUmlTypes.DestroyLinkAction:
          return Dispatch_DestroyLinkAction(visitorData);
        case AllUmlTypes.DestroyObjectAction:
          return Dispatch_DestroyObjectAction(visitorData);
        case AllUmlTypes.DestructionOccurrenceSpecification:
          return Dispatch_DestructionOccurrenceSpecification(visitorData);
        case AllUmlTypes.Device:
          return Dispatch_Device(visitorData);
        case AllUmlTypes.Duration:
          return Dispatch_Duration(visitorData);
        case AllUmlTypes.DurationConstraint:
          return Dispatch_DurationConstraint(visitorData);
        case AllUmlTypes.DurationInterval:
          return Dispatch_DurationInterval(visitorData);
        case AllUmlTypes.DurationObservation:
          return Dispatch_DurationObservation(visitorData);
        case AllUmlTypes.Element:
          return Dispatch_Element(visitorData);
        case AllUmlTypes.ElementImport:
          return Dispatch_ElementImport(visitorData);
        case AllUmlTypes.Enumeration:
          return Dispatch_Enumeration(visitorData);
        case AllUmlTypes.EnumerationLiteral:
          return Dispatch_EnumerationLiteral(visitorData);
        case AllUmlTypes.ExceptionHandler:
          return Dispatch_ExceptionHandler(visitorData);
        case AllUmlTypes.ExecutionEnvironment:
          return Dispatch_ExecutionEnvironment(visitorData);
        case AllUmlTypes.ExecutionOccurrenceSpecification:
          return Dispatch_ExecutionOccurrenceSpecification(visitorData);
        case AllUmlTypes.ExecutionSpecification:
          return Dispatch_ExecutionSpecification(visitorData);
        case AllUmlTypes.ExpansionNode:
          return Dispatch_ExpansionNode(visitorData);
        case AllUmlTypes.ExpansionRegion:
          return Dispatch_ExpansionRegion(visitorData);
        case AllUmlTypes.Expression:
          return Dispatch_Expression(visitorData);
        case AllUmlTypes.Extend:
          return Dispatch_Extend(visitorData);
        case AllUmlTypes.Extension:
          return Dispatch_Extension(visitorData);
        case AllUmlTypes.ExtensionEnd:
          return Dispatch_ExtensionEnd(visitorData);
        case AllUmlTypes.ExtensionPoint:
          return Dispatch_ExtensionPoint(visitorData);
        case AllUmlTypes.FinalState:
          return Dispatch_FinalState(visitorData);
        case AllUmlTypes.FlowFinalNode:
          return Dispatch_FlowFinalNode(visitorData);
        case AllUmlTypes.ForkNode:
          return Dispatch_ForkNode(visitorData);
        case AllUmlTypes.FunctionBehavior:
          return Dispatch_FunctionBehavior(visitorData);
        case AllUmlTypes.Gate:
          return Dispatch_Gate(visitorData);
        case AllUmlTypes.Generalization:
          return Dispatch_Generalization(visitorData);
        case AllUmlTypes.GeneralizationSet:
          return Dispatch_GeneralizationSet(visitorData);
        case AllUmlTypes.GeneralOrdering:
          return Dispatch_GeneralOrdering(visitorData);
        case AllUmlTypes.Include:
          return Dispatch_Include(visitorData);
        case AllUmlTypes.InformationFlow:
          return Dispatch_InformationFlow(visitorData);
        case AllUmlTypes.InformationItem:
          return Dispatch_InformationItem(visitorData);
        case AllUmlTypes.InitialNode:
          return Dispatch_InitialNode(visitorData);
        case AllUmlTypes.InputPin:
          return Dispatch_InputPin(visitorData);
        case AllUmlTypes.InstanceSpecification:
          return Dispatch_InstanceSpecification(visitorData);
        case AllUmlTypes.InstanceValue:
          return Dispatch_InstanceValue(visitorData);
        case AllUmlTypes.Interaction:
          return Dispatch_Interaction(visitorData);
        case AllUmlTypes.InteractionConstraint:
          return Dispatch_InteractionConstraint(visitorData);
        case AllUmlTypes.InteractionOperand:
          return Dispatch_InteractionOperand(visitorData);
        case AllUmlTypes.InteractionUse:
          return Dispatch_InteractionUse(visitorData);
        case AllUmlTypes.Interface:
          return Dispatch_Interface(visitorData);
        case AllUmlTypes.InterfaceRealization:
          return Dispatch_InterfaceRealization(visitorData);
        case AllUmlTypes.InterruptibleActivityRegion:
          return Dispatch_InterruptibleActivityRegion(visitorData);
        case AllUmlTypes.Interval:
          return Dispatch_Interval(visitorData);
        case AllUmlTypes.IntervalConstraint:
          return Dispatch_IntervalConstraint(visitorData);
        case AllUmlTypes.JoinNode:
          return Dispatch_JoinNode(visitorData);
        case AllUmlTypes.Lifeline:
          return Dispatch_Lifeline(visitorData);
        case AllUmlTypes.LinkEndCreationData:
          return Dispatch_LinkEndCreationData(visitorData);
        case AllUmlTypes.LinkEndData:
          return Dispatch_LinkEndData(visitorData);
        case AllUmlTypes.LinkEndDestructionData:
          return Dispatch_LinkEndDestructionData(visitorData);
        case AllUmlTypes.LiteralBoolean:
          return Dispatch_LiteralBoolean(visitorData);
        case AllUmlTypes.LiteralInteger:
          return Dispatch_LiteralInteger(visitorData);
        case AllUmlTypes.LiteralNull:
          return Dispatch_LiteralNull(visitorData);
        case AllUmlTypes.LiteralReal:
          return Dispatch_LiteralReal(visitorData);
        case AllUmlTypes.LiteralString:
          return Dispatch_LiteralString(visitorData);
        case AllUmlTypes.LiteralUnlimitedNatural:
          return Dispatch_LiteralUnlimitedNatural(visitorData);
        case AllUmlTypes.LoopNode:
          return Dispatch_LoopNode(visitorData);
        case AllUmlTypes.Manifestation:
          return Dispatch_Manifestation(visitorData);
        case AllUmlTypes.MergeNode:
          return Dispatch_MergeNode(visitorData);
        case AllUmlTypes.Message:
          return Dispatch_Message(visitorData);
        case AllUmlTypes.MessageOccurrenceSpecification:
          return Dispatch_MessageOccurrenceSpecification(visitorData);
        case AllUmlTypes.Model:
          return Dispatch_Model(visitorData);
        case AllUmlTypes.Node:
          return Dispatch_Node(visitorData);
        case AllUmlTypes.ObjectFlow:
          return Dispatch_ObjectFlow(visitorData);
        case AllUmlTypes.OccurrenceSpecification:
          return Dispatch_OccurrenceSpecification(visitorData);
        case AllUmlTypes.OpaqueAction:
          return Dispatch_OpaqueAction(visitorData);
        case AllUmlTypes.OpaqueBehavior:
          return Dispatch_OpaqueBehavior(visitorData);
        case AllUmlTypes.OpaqueExpression:
          return Dispatch_OpaqueExpression(visitorData);
        case AllUmlTypes.Operation:
          return Dispatch_Operation(visitorData);
        case AllUmlTypes.OperationTemplateParameter:
          return Dispatch_OperationTemplateParameter(visitorData);
        case AllUmlTypes.OutputPin:
          return Dispatch_OutputPin(visitorData);
        case AllUmlTypes.Package:
          return Dispatch_Package(visitorData);
        case AllUmlTypes.PackageImport:
          return Dispatch_PackageImport(visitorData);
        case AllUmlTypes.PackageMerge:
          return Dispatch_PackageMerge(visitorData);
        case AllUmlTypes.Parameter:
          return Dispatch_Parameter(visitorData);
        case AllUmlTypes.ParameterSet:
          return Dispatch_ParameterSet(visitorData);
        case AllUmlTypes.PartDecomposition:
          return Dispatch_PartDecomposition(visitorData);
        case AllUmlTypes.Port:
          return Dispatch_Port(visitorData);
        case AllUmlTypes.PrimitiveType:
          return Dispatch_PrimitiveType(visitorData);
        case AllUmlTypes.Profile:
          return Dispatch_Profile(visitorData);
        case AllUmlTypes.Property:
          return Dispatch_Property(visitorData);
        case AllUmlTypes.ProtocolConformance:
          return Dispatch_ProtocolConformance(visitorData);
        case AllUmlTypes.ProtocolStateMachine:
          return Dispatch_ProtocolStateMachine(visitorData);
        case AllUmlTypes.ProtocolTransition:
          return Dispatch_ProtocolTransition(visitorData);
        case AllUmlTypes.Pseudostate:
          return Dispatch_Pseudostate(visitorData);
        case AllUmlTypes.QualifierValue:
          return Dispatch_QualifierValue(visitorData);
        case AllUmlTypes.RaiseExceptionAction:
          return Dispatch_RaiseExceptionAction(visitorData);
        case AllUmlTypes.ReadExtentAction:
          return Dispatch_ReadExtentAction(visitorData);
        case AllUmlTypes.ReadIsClassifiedObjectAction:
          return Dispatch_ReadIsClassifiedObjectAction(visitorData);
        case AllUmlTypes.ReadLinkAction:
          return Dispatch_ReadLinkAction(visitorData);
        case AllUmlTypes.ReadLinkObjectEndAction:
          return Dispatch_ReadLinkObjectEndAction(visitorData);
        case AllUmlTypes.ReadLinkObjectEndQualifierAction:
          return Dispatch_ReadLinkObjectEndQualifierAction(visitorData);
        case AllUmlTypes.ReadSelfAction:
          return Dispatch_ReadSelfAction(visitorData);
        case AllUmlTypes.ReadStructuralFeatureAction:
          return Dispatch_ReadStructuralFeatureAction(visitorData);
        case AllUmlTypes.ReadVariableAction:
          return Dispatch_ReadVariableAction(visitorData);
        case AllUmlTypes.Realization:
          return Dispatch_Realization(visitorData);
        case AllUmlTypes.Reception:
          return Dispatch_Reception(visitorData);
        case AllUmlTypes.ReclassifyObjectAction:
          return Dispatch_ReclassifyObjectAction(visitorData);
        case AllUmlTypes.RedefinableTemplateSignature:
          return Dispatch_RedefinableTemplateSignature(visitorData);
        case AllUmlTypes.ReduceAction:
          return Dispatch_ReduceAction(visitorData);
        case AllUmlTypes.Region:
          return Dispatch_Region(visitorData);
        case AllUmlTypes.RemoveStructuralFeatureValueAction:
          return Dispatch_RemoveStructuralFeatureValueAction(visitorData);
        case AllUmlTypes.RemoveVariableValueAction:
          return Dispatch_RemoveVariableValueAction(visitorData);
        case AllUmlTypes.ReplyAction:
          return Dispatch_ReplyAction(visitorData);
        case AllUmlTypes.SendObjectAction:
          return Dispatch_SendObjectAction(visitorData);
        case AllUmlTypes.SendSignalAction:
          return Dispatch_SendSignalAction(visitorData);
        case AllUmlTypes.SequenceNode:
          return Dispatch_SequenceNode(visitorData);
        case AllUmlTypes.Signal:
          return Dispatch_Signal(visitorData);
        case AllUmlTypes.SignalEvent:
          return Dispatch_SignalEvent(visitorData);
        case AllUmlTypes.Slot:
          return Dispatch_Slot(visitorData);
        case AllUmlTypes.StartClassifierBehaviorAction:
          return Dispatch_StartClassifierBehaviorAction(visitorData);
        case AllUmlTypes.StartObjectBehaviorAction:
          return Dispatch_StartObjectBehaviorAction(visitorData);
        case AllUmlTypes.State:
          return Dispatch_State(visitorData);
        case AllUmlTypes.StateInvariant:
          return Dispatch_StateInvariant(visitorData);
        case AllUmlTypes.StateMachine:
          return Dispatch_StateMachine(visitorData);
        case AllUmlTypes.Stereotype:
          return Dispatch_Stereotype(visitorData);
        case AllUmlTypes.StringExpression:
          return Dispatch_StringExpression(visitorData);
        case AllUmlTypes.StructuredActivityNode:
          return Dispatch_StructuredActivityNode(visitorData);
        case AllUmlTypes.Substitution:
          return Dispatch_Substitution(visitorData);
        case AllUmlTypes.TemplateBinding:
          return Dispatch_TemplateBinding(visitorData);
        case AllUmlTypes.TemplateParameter:
          return Dispatch_TemplateParameter(visitorData);
        case AllUmlTypes.TemplateParameterSubstitution:
          return Dispatch_TemplateParameterSubstitution(visitorData);
        case AllUmlTypes.TemplateSignature:
          return Dispatch_TemplateSignature(visitorData);
        case AllUmlTypes.TestIdentityAction:
          return Dispatch_TestIdentityAction(visitorData);
        case AllUmlTypes.TimeConstraint:
          return Dispatch_TimeConstraint(visitorData);
        case AllUmlTypes.TimeEvent:
          return Dispatch_TimeEvent(visitorData);
        case AllUmlTypes.TimeExpression:
          return Dispatch_TimeExpression(visitorData);
        case AllUmlTypes.TimeInterval:
          return Dispatch_TimeInterval(visitorData);
        case AllUmlTypes.TimeObservation:
          return Dispatch_TimeObservation(visitorData);
        case AllUmlTypes.Transition:
          return Dispatch_Transition(visitorData);
        case AllUmlTypes.Trigger:
          return Dispatch_Trigger(visitorData);
        case AllUmlTypes.UnmarshallAction:
          return Dispatch_UnmarshallAction(visitorData);
        case AllUmlTypes.Usage:
          return Dispatch_Usage(visitorData);
        case AllUmlTypes.UseCase:
          return Dispatch_UseCase(visitorData);
        case AllUmlTypes.ValuePin:
          return Dispatch_ValuePin(visitorData);
        case AllUmlTypes.ValueSpecificationAction:
          return Dispatch_ValueSpecificationAction(visitorData);
        case AllUmlTypes.Variable:
          return Dispatch_Variable(visitorData);
        case AllUmlTypes.StartOwnedBehaviorAction:
          return Dispatch_StartOwnedBehaviorAction(visitorData);
        case AllUmlTypes.WriteVariableAction:
          return Dispatch_WriteVariableAction(visitorData);
        case AllUmlTypes.WriteLinkAction:
          return Dispatch_WriteLinkAction(visitorData);
        case AllUmlTypes.WriteStructuralFeatureAction:
          return Dispatch_WriteStructuralFeatureAction(visitorData);
        case AllUmlTypes.ObjectNode:
          return Dispatch_ObjectNode(visitorData);
        // Kinds with the ea_ prefix are dispatched like any other kind, each to its own method. No
        // shared handler runs before them.
        case AllUmlTypes.ea_Diagram:
          return Dispatch_ea_Diagram(visitorData);
        case AllUmlTypes.ea_DiagramFrame:
          return Dispatch_ea_DiagramFrame(visitorData);
        case AllUmlTypes.ea_DiagramObject:
          return Dispatch_ea_DiagramObject(visitorData);
        case AllUmlTypes.ea_DiagramLink:
          return Dispatch_ea_DiagramLink(visitorData);
        case AllUmlTypes.ea_HyperlinkAction:
          return Dispatch_ea_HyperlinkAction(visitorData);
        // The cases from here on have uneven indentation, but they behave the same as the cases
        // above.
        case AllUmlTypes.ea_AcceptEventTimerAction:
         return Dispatch_ea_AcceptEventTimerAction(visitorData);
         case AllUmlTypes.Argument:
          return Dispatch_Argument(visitorData);
         case AllUmlTypes.CallAction:
          return Dispatch_CallAction(visitorData);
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

/*
 * Defines overridable hooks, one per element kind, plus private chain methods that call a fixed
 * list of those hooks for one kind of data. Each chain joins its hooks with &&, so they run left
 * to right and stop at the first hook that returns false. The chain then returns false. It returns
 * true only when every hook in its list returns true. Every hook shown here returns true without
 * reading its argument, so a chain whose hooks are all left as they are returns true. Subclasses
 * override hooks to act on the data, and return false to end the rest of that chain.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml
{
	public partial class StructuredUmlTypeVisitor<T> where T : class
	{
		/// <summary>
		/// Calls nine hooks in this order. The first seven are the same as in
		/// VisitCallActionHierarchy, from Visit_Connectable through Visit_Action. After those it
		/// calls Visit_StructuralFeatureAction and then Visit_WriteStructuralFeatureAction. Suppose
		/// an override of Visit_ExecutableNode returns false: Connectable, UmlElement,
		/// NamedElementExt, NamedElement and ActivityNode have already run, the result is false,
		/// and the last three hooks are never called.
		/// </summary>
		private bool VisitWriteStructuralFeatureActionHierarchy(T data) {
			// The nested parentheses do not change the order of the calls. && is evaluated left to
			// right with short-circuiting, so this is the same as writing the nine calls as one
			// flat chain.
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_ActivityNode(data)
				&& (Visit_ExecutableNode(data)
				&& (Visit_Action(data)
				&& (Visit_StructuralFeatureAction(data)
				&& (Visit_WriteStructuralFeatureAction(data))))))))));
		}
		/// <summary>
		/// Seven hooks, and this is the only chain that starts with Visit_TypedElement ahead of
		/// Visit_Connectable. An override of Visit_TypedElement that returns false therefore stops
		/// this chain before any of the shared hooks run. The chain ends with Visit_ActivityNode
		/// and then Visit_ObjectNode, and it does not reach Visit_ExecutableNode or Visit_Action.
		/// </summary>
		private bool VisitObjectNodeHierarchy(T data) {
			return (Visit_TypedElement(data)
				&& (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_ActivityNode(data)
				&& (Visit_ObjectNode(data))))))));
		}
		/// <summary>
		/// Six hooks. It starts with the four shared hooks, Connectable, UmlElement,
		/// NamedElementExt and NamedElement, then calls Visit_Diagram and finally Visit_ea_Diagram.
		/// Visit_ea_Diagram is reached only when all five hooks before it return true.
		/// </summary>
		private bool VisitEaDiagramHierarchy(T data) {
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_Diagram(data)
				&& (Visit_ea_Diagram(data)))))));
		}
		/// <summary>
		/// A chain with one hook. Its result is simply whatever Visit_ea_DiagramFrame returns. None
		/// of the shared hooks, such as Visit_Connectable or Visit_NamedElement, run for this kind,
		/// so logic placed in their overrides never sees this data through this chain.
		/// </summary>
		private bool VisitEaDiagramFrameHierarchy(T data) {
			return (Visit_ea_DiagramFrame(data)
			);
		}
		/// <summary>
		/// Has the same four-hook prefix as the diagram chain, then Visit_GraphNode, ending with
		/// Visit_ea_DiagramObject. A false from Visit_GraphNode keeps Visit_ea_DiagramObject from
		/// running.
		/// </summary>
		private bool VisitEaDiagramObjectHierarchy(T data) {
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_GraphNode(data)
				&& (Visit_ea_DiagramObject(data)))))));
		}
		/// <summary>
		/// Mirrors the diagram-object chain but uses Visit_GraphEdge in place of Visit_GraphNode
		/// before the final Visit_ea_DiagramLink. Both chains share the first four hooks, so an
		/// override there affects both kinds alike.
		/// </summary>
		private bool VisitEaDiagramLinkHierarchy(T data) {
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_GraphEdge(data)
				&& (Visit_ea_DiagramLink(data)))))));
		}
		/// <summary>
		/// A chain with one hook. The result is Visit_ea_HyperlinkAction's return value, and no
		/// shared hook runs first.
		/// </summary>
		private bool VisitEaHyperlinkActionHierarchy(T data) {
			return (Visit_ea_HyperlinkAction(data)
			);
		}
		/// <summary>
		/// A chain with one hook, like the hyperlink chain. Only Visit_ea_AcceptEventTimerAction is
		/// called, and its return value is passed straight back.
		/// </summary>
		private bool VisitEaAcceptEventTimerActionHierarchy(T data) {
			return (Visit_ea_AcceptEventTimerAction(data)
			);
		}
		/// <summary>
		/// Five hooks: the four shared ones, then Visit_Argument. Unlike the action chains it does
		/// not go through Visit_ActivityNode, Visit_ExecutableNode or Visit_Action, so overrides of
		/// those hooks do not run for this kind.
		/// </summary>
		private bool VisitArgumentHierarchy(T data) {
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_Argument(data))))));
		}
		/// <summary>
		/// Nine hooks. It matches VisitWriteStructuralFeatureActionHierarchy up to Visit_Action,
		/// then calls Visit_InvocationAction and ends with Visit_CallAction. For example, if only
		/// Visit_InvocationAction is overridden to return false, eight hooks run and the result is
		/// false, and Visit_CallAction is skipped.
		/// </summary>
		private bool VisitCallActionHierarchy(T data) {
			return (Visit_Connectable(data)
				&& (Visit_UmlElement(data)
				&& (Visit_NamedElementExt(data)
				&& (Visit_NamedElement(data)
				&& (Visit_ActivityNode(data)
				&& (Visit_ExecutableNode(data)
				&& (Visit_Action(data)
				&& (Visit_InvocationAction(data)
				&& (Visit_CallAction(data))))))))));
		}

		/// <summary>
		/// Each hook from here on returns true and does not touch data. Leaving a hook as it is
		/// therefore lets any chain that calls it carry on to its next hook. An override should
		/// return true to let the chain continue, or false to stop it.
		/// </summary>
		protected virtual bool Visit_Directable(T data) {
			return true;
		}
		protected virtual bool Visit_Connection(T data) {
			return true;
		}
		/// <summary>
		/// Visit_Connectable is the first call in six of the ten chains above and the second call
		/// in the object-node chain. An override here runs for all seven of those kinds before
		/// their own more specific hooks run. A false here ends all of those chains at once.
		/// </summary>
		protected virtual bool Visit_Connectable(T data) {
			return true;
		}
		/// <summary>
		/// Called right after Visit_Connectable in the same seven chains. A false here means the
		/// NamedElementExt and NamedElement hooks, and everything after them, are skipped.
		/// </summary>
		protected virtual bool Visit_UmlElement(T data) {
			return true;
		}
		/// <summary>
		/// Runs between Visit_UmlElement and Visit_NamedElement in every chain that calls it. That
		/// order is the same in all seven of those chains.
		/// </summary>
		protected virtual bool Visit_NamedElementExt(T data) {
			return true;
		}
		/// <summary>
		/// The last of the four hooks the seven chains share. After it, each chain moves on to the
		/// hooks for its own kind, such as Visit_ActivityNode, Visit_Diagram, Visit_GraphNode,
		/// Visit_GraphEdge or Visit_Argument.
		/// </summary>
		protected virtual bool Visit_NamedElement(T data) {
			return true;
		}
		protected virtual bool Visit_Relationship(T data) {
			return true;
		}
		protected virtual bool Visit_DirectedRelationship(T data) {
			return true;
		}
		protected virtual bool Visit_Dependency(T data) {
			return true;
		}
		protected virtual bool Visit_Abstraction(T data) {
			return true;
		}
		/// <summary>
		/// Called by three chains: the write-structural-feature-action, object-node and call-action
		/// chains. In each of them it comes directly after Visit_NamedElement.
		/// </summary>
		protected virtual bool Visit_ActivityNode(T data) {
			return true;
		}
		/// <summary>
		/// Called by the two action chains directly after Visit_ActivityNode. The object-node chain
		/// skips it.
		/// </summary>
		protected virtual bool Visit_ExecutableNode(T data) {
			return true;
		}
		/// <summary>
		/// The last hook the two action chains share. What comes after it differs: the
		/// structural-feature hooks in one chain, and the invocation and call hooks in the other.
		/// </summary>
		protected virtual bool Visit_Action(T data) {
			return true;
		}
		protected virtual bool Visit_AcceptEventAction(T data) {
			return true;
		}
		protected virtual bool Visit_MultiplicityElement(T data) {
			return true;
		}
		protected virtual bool Visit_PinExt(T data) {
			return true;
		}
		/// <summary>
		/// Opens the object-node chain, so it runs before even Visit_Connectable for that kind.
		/// </summary>
		protected virtual bool Visit_TypedElement(T data) {
			return true;
		}
		/// <summary>
		/// The final hook of the object-node chain. It runs only when all six hooks before it
		/// return true.
		/// </summary>
		protected virtual bool Visit_ObjectNode(T data) {
			return true;
		}
		protected virtual bool Visit_Pin(T data) {
			return true;
		}
		protected virtual bool Visit_InputPin(T data) {
			return true;
		}
		protected virtual bool Visit_ActionInputPin(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityNodeAndEdgesOwner(T data) {
			return true;
		}
		protected virtual bool Visit_ParameterOwner(T data) {
			return true;
		}
		protected virtual bool Visit_OperationOwner(T data) {
			return true;
		}
		protected virtual bool Visit_TriggerOwner(T data) {
			return true;
		}
		protected virtual bool Visit_BehaviorOwner(T data) {
			return true;
		}
		protected virtual bool Visit_DiagramOwner(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateableElement(T data) {
			return true;
		}
		protected virtual bool Visit_ClassifierPure(T data) {
			return true;
		}
		protected virtual bool Visit_Classifier(T data) {
			return true;
		}
		protected virtual bool Visit_BehavioredClassifier(T data) {
			return true;
		}
		protected virtual bool Visit_Class(T data) {
			return true;
		}
		protected virtual bool Visit_Behavior(T data) {
			return true;
		}
		protected virtual bool Visit_Activity(T data) {
			return true;
		}
		protected virtual bool Visit_ControlNode(T data) {
			return true;
		}
		protected virtual bool Visit_FinalNode(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityFinalNode(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityParameterNode(T data) {
			return true;
		}
		protected virtual bool Visit_ClassifierRepresenter(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityGroup(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityPartition(T data) {
			return true;
		}
		protected virtual bool Visit_Actor(T data) {
			return true;
		}
		/// <summary>
		/// Runs in the write-structural-feature-action chain, just before
		/// Visit_WriteStructuralFeatureAction.
		/// </summary>
		protected virtual bool Visit_StructuralFeatureAction(T data) {
			return true;
		}
		/// <summary>
		/// The last hook of its chain. A true here makes the whole chain return true.
		/// </summary>
		protected virtual bool Visit_WriteStructuralFeatureAction(T data) {
			return true;
		}
		protected virtual bool Visit_AddStructuralFeatureValueAction(T data) {
			return true;
		}
		protected virtual bool Visit_VariableAction(T data) {
			return true;
		}
		protected virtual bool Visit_WriteVariableAction(T data) {
			return true;
		}
		protected virtual bool Visit_AddVariableValueAction(T data) {
			return true;
		}
		protected virtual bool Visit_DeployedArtifact(T data) {
			return true;
		}
		protected virtual bool Visit_Artifact(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateBindingConnection(T data) {
			return true;
		}
		protected virtual bool Visit_Association(T data) {
			return true;
		}
		protected virtual bool Visit_AssociationClass(T data) {
			return true;
		}
		/// <summary>
		/// Runs in the call-action chain after Visit_Action. A false here skips Visit_CallAction.
		/// </summary>
		protected virtual bool Visit_InvocationAction(T data) {
			return true;
		}
		protected virtual bool Visit_BroadcastSignalAction(T data) {
			return true;
		}
		/// <summary>
		/// The last hook of the call-action chain, reached only when the eight hooks before it all
		/// return true.
		/// </summary>
		protected virtual bool Visit_CallAction(T data) {
			return true;
		}
		protected virtual bool Visit_CallBehaviorAction(T data) {
			return true;
		}
		protected virtual bool Visit_Event(T data) {
			return true;
		}
		protected virtual bool Visit_CallEvent(T data) {
			return true;
		}
		protected virtual bool Visit_CallOperationAction(T data) {
			return true;
		}
		protected virtual bool Visit_CentralBufferNode(T data) {
			return true;
		}
		protected virtual bool Visit_ChangeEventExt(T data) {
			return true;
		}
		protected virtual bool Visit_ChangeEvent(T data) {
			return true;
		}
		protected virtual bool Visit_Clause(T data) {
			return true;
		}
		protected virtual bool Visit_ClearStructuralFeatureAction(T data) {
			return true;
		}
		protected virtual bool Visit_ClearVariableAction(T data) {
			return true;
		}
		protected virtual bool Visit_StructuredClassifier(T data) {
			return true;
		}
		protected virtual bool Visit_Collaboration(T data) {
			return true;
		}
		protected virtual bool Visit_CollaborationUse(T data) {
			return true;
		}
		protected virtual bool Visit_InteractionFragment(T data) {
			return true;
		}
		protected virtual bool Visit_CombinedFragment(T data) {
			return true;
		}
		protected virtual bool Visit_Comment(T data) {
			return true;
		}
		protected virtual bool Visit_CommunicationPath(T data) {
			return true;
		}
		protected virtual bool Visit_ComponentExt(T data) {
			return true;
		}
		protected virtual bool Visit_Component(T data) {
			return true;
		}
		protected virtual bool Visit_Realization(T data) {
			return true;
		}
		protected virtual bool Visit_ComponentRealization(T data) {
			return true;
		}
		protected virtual bool Visit_StructuredActivityNode(T data) {
			return true;
		}
		protected virtual bool Visit_ConditionalNode(T data) {
			return true;
		}
		protected virtual bool Visit_Feature(T data) {
			return true;
		}
		protected virtual bool Visit_Connector(T data) {
			return true;
		}
		protected virtual bool Visit_ConnectionEnd(T data) {
			return true;
		}
		protected virtual bool Visit_PropertyExt(T data) {
			return true;
		}
		protected virtual bool Visit_ConnectableElement(T data) {
			return true;
		}
		protected virtual bool Visit_StructuralFeature(T data) {
			return true;
		}
		protected virtual bool Visit_DeploymentTarget(T data) {
			return true;
		}
		protected virtual bool Visit_Property(T data) {
			return true;
		}
		protected virtual bool Visit_ConnectorEnd(T data) {
			return true;
		}
		protected virtual bool Visit_ConstraintExt(T data) {
			return true;
		}
		protected virtual bool Visit_Constraint(T data) {
			return true;
		}
		protected virtual bool Visit_Continuation(T data) {
			return true;
		}
		protected virtual bool Visit_ActivityEdge(T data) {
			return true;
		}
		protected virtual bool Visit_ControlFlow(T data) {
			return true;
		}
		protected virtual bool Visit_LinkAction(T data) {
			return true;
		}
		protected virtual bool Visit_WriteLinkAction(T data) {
			return true;
		}
		protected virtual bool Visit_CreateLinkAction(T data) {
			return true;
		}
		protected virtual bool Visit_CreateLinkObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_CreateObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_DataStoreNode(T data) {
			return true;
		}
		protected virtual bool Visit_DataType(T data) {
			return true;
		}
		protected virtual bool Visit_DecisionNode(T data) {
			return true;
		}
		protected virtual bool Visit_Deployment(T data) {
			return true;
		}
		protected virtual bool Visit_DeploymentSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_DestroyLinkAction(T data) {
			return true;
		}
		protected virtual bool Visit_DestroyObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_OccurrenceSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_MessageEnd(T data) {
			return true;
		}
		protected virtual bool Visit_MessageOccurrenceSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_DestructionOccurrenceSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_Node(T data) {
			return true;
		}
		protected virtual bool Visit_Device(T data) {
			return true;
		}
		protected virtual bool Visit_ValueSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_Duration(T data) {
			return true;
		}
		protected virtual bool Visit_IntervalConstraint(T data) {
			return true;
		}
		protected virtual bool Visit_DurationConstraint(T data) {
			return true;
		}
		protected virtual bool Visit_Interval(T data) {
			return true;
		}
		protected virtual bool Visit_DurationInterval(T data) {
			return true;
		}
		protected virtual bool Visit_Observation(T data) {
			return true;
		}
		protected virtual bool Visit_DurationObservation(T data) {
			return true;
		}
		protected virtual bool Visit_Enumeration(T data) {
			return true;
		}
		protected virtual bool Visit_InstanceSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_EnumerationLiteral(T data) {
			return true;
		}
		protected virtual bool Visit_ExecutionEnvironment(T data) {
			return true;
		}
		protected virtual bool Visit_ExecutionOccurrenceSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_ExecutionSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_ExpansionNode(T data) {
			return true;
		}
		protected virtual bool Visit_ExpansionRegion(T data) {
			return true;
		}
		protected virtual bool Visit_Expression(T data) {
			return true;
		}
		protected virtual bool Visit_Extend(T data) {
			return true;
		}
		protected virtual bool Visit_Extension(T data) {
			return true;
		}
		protected virtual bool Visit_ExtensionEnd(T data) {
			return true;
		}
		protected virtual bool Visit_ExtensionPoint(T data) {
			return true;
		}
		protected virtual bool Visit_VertexOwner(T data) {
			return true;
		}
		protected virtual bool Visit_RegionOwner(T data) {
			return true;
		}
		protected virtual bool Visit_Vertex(T data) {
			return true;
		}
		protected virtual bool Visit_StateExt(T data) {
			return true;
		}
		protected virtual bool Visit_State(T data) {
			return true;
		}
		protected virtual bool Visit_FinalState(T data) {
			return true;
		}
		protected virtual bool Visit_FlowFinalNode(T data) {
			return true;
		}
		protected virtual bool Visit_ForkNode(T data) {
			return true;
		}
		protected virtual bool Visit_OpaqueBehavior(T data) {
			return true;
		}
		protected virtual bool Visit_FunctionBehavior(T data) {
			return true;
		}
		protected virtual bool Visit_Gate(T data) {
			return true;
		}
		protected virtual bool Visit_Generalization(T data) {
			return true;
		}
		protected virtual bool Visit_GeneralizationSet(T data) {
			return true;
		}
		protected virtual bool Visit_GeneralOrdering(T data) {
			return true;
		}
		protected virtual bool Visit_Include(T data) {
			return true;
		}
		protected virtual bool Visit_InformationFlow(T data) {
			return true;
		}
		protected virtual bool Visit_InitialNode(T data) {
			return true;
		}
		protected virtual bool Visit_InstanceValue(T data) {
			return true;
		}
		protected virtual bool Visit_Interaction(T data) {
			return true;
		}
		protected virtual bool Visit_InteractionConstraint(T data) {
			return true;
		}
		protected virtual bool Visit_InteractionOperand(T data) {
			return true;
		}
		protected virtual bool Visit_InteractionUse(T data) {
			return true;
		}
		protected virtual bool Visit_Interface(T data) {
			return true;
		}
		protected virtual bool Visit_InterfaceRealization(T data) {
			return true;
		}
		protected virtual bool Visit_InterruptibleActivityRegion(T data) {
			return true;
		}
		protected virtual bool Visit_JoinNode(T data) {
			return true;
		}
		protected virtual bool Visit_Lifeline(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralBoolean(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralInteger(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralNull(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralReal(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralString(T data) {
			return true;
		}
		protected virtual bool Visit_LiteralUnlimitedNatural(T data) {
			return true;
		}
		protected virtual bool Visit_LoopNode(T data) {
			return true;
		}
		protected virtual bool Visit_Manifestation(T data) {
			return true;
		}
		protected virtual bool Visit_MergeNode(T data) {
			return true;
		}
		protected virtual bool Visit_MessageExt(T data) {
			return true;
		}
		protected virtual bool Visit_Message(T data) {
			return true;
		}
		protected virtual bool Visit_Package(T data) {
			return true;
		}
		protected virtual bool Visit_Model(T data) {
			return true;
		}
		protected virtual bool Visit_ObjectFlow(T data) {
			return true;
		}
		protected virtual bool Visit_OpaqueAction(T data) {
			return true;
		}
		protected virtual bool Visit_OpaqueExpression(T data) {
			return true;
		}
		protected virtual bool Visit_BehavioralFeature(T data) {
			return true;
		}
		protected virtual bool Visit_OperationExt(T data) {
			return true;
		}
		protected virtual bool Visit_Operation(T data) {
			return true;
		}
		protected virtual bool Visit_OutputPin(T data) {
			return true;
		}
		protected virtual bool Visit_Parameter(T data) {
			return true;
		}
		protected virtual bool Visit_Port(T data) {
			return true;
		}
		protected virtual bool Visit_PrimitiveType(T data) {
			return true;
		}
		protected virtual bool Visit_Profile(T data) {
			return true;
		}
		protected virtual bool Visit_Pseudostate(T data) {
			return true;
		}
		protected virtual bool Visit_ReadExtentAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadIsClassifiedObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadSelfAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadStructuralFeatureAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadVariableAction(T data) {
			return true;
		}
		protected virtual bool Visit_Reception(T data) {
			return true;
		}
		protected virtual bool Visit_Region(T data) {
			return true;
		}
		protected virtual bool Visit_RemoveStructuralFeatureValueAction(T data) {
			return true;
		}
		protected virtual bool Visit_RemoveVariableValueAction(T data) {
			return true;
		}
		protected virtual bool Visit_SendSignalAction(T data) {
			return true;
		}
		protected virtual bool Visit_SequenceNode(T data) {
			return true;
		}
		protected virtual bool Visit_Signal(T data) {
			return true;
		}
		protected virtual bool Visit_SignalEvent(T data) {
			return true;
		}
		protected virtual bool Visit_Slot(T data) {
			return true;
		}
		protected virtual bool Visit_StartObjectBehaviorAction(T data) {
			return true;
		}
		protected virtual bool Visit_StateInvariant(T data) {
			return true;
		}
		protected virtual bool Visit_StateMachineExt(T data) {
			return true;
		}
		protected virtual bool Visit_StateMachine(T data) {
			return true;
		}
		protected virtual bool Visit_StereotypeExt(T data) {
			return true;
		}
		protected virtual bool Visit_Stereotype(T data) {
			return true;
		}
		protected virtual bool Visit_Substitution(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateBinding(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateParameter(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateParameterSubstitution(T data) {
			return true;
		}
		protected virtual bool Visit_TemplateSignature(T data) {
			return true;
		}
		protected virtual bool Visit_TestIdentityAction(T data) {
			return true;
		}
		protected virtual bool Visit_TimeConstraint(T data) {
			return true;
		}
		protected virtual bool Visit_TimeEventExt(T data) {
			return true;
		}
		protected virtual bool Visit_TimeEvent(T data) {
			return true;
		}
		protected virtual bool Visit_TimeExpression(T data) {
			return true;
		}
		protected virtual bool Visit_TimeInterval(T data) {
			return true;
		}
		protected virtual bool Visit_TimeObservation(T data) {
			return true;
		}
		protected virtual bool Visit_TransitionExt(T data) {
			return true;
		}
		protected virtual bool Visit_Transition(T data) {
			return true;
		}
		protected virtual bool Visit_Trigger(T data) {
			return true;
		}
		protected virtual bool Visit_Usage(T data) {
			return true;
		}
		protected virtual bool Visit_UseCase(T data) {
			return true;
		}
		protected virtual bool Visit_ValuePin(T data) {
			return true;
		}
		protected virtual bool Visit_ValueSpecificationAction(T data) {
			return true;
		}
		protected virtual bool Visit_Variable(T data) {
			return true;
		}
		/// <summary>
		/// Runs in the diagram chain after the four shared hooks, and gates Visit_ea_Diagram.
		/// </summary>
		protected virtual bool Visit_Diagram(T data) {
			return true;
		}
		/// <summary>
		/// Runs in the diagram-object chain after the shared hooks, and gates
		/// Visit_ea_DiagramObject.
		/// </summary>
		protected virtual bool Visit_GraphNode(T data) {
			return true;
		}
		/// <summary>
		/// Runs in the diagram-link chain after the shared hooks, and gates Visit_ea_DiagramLink.
		/// </summary>
		protected virtual bool Visit_GraphEdge(T data) {
			return true;
		}
		/// <summary>
		/// The last of the five hooks in the argument chain. Its return value decides that chain's
		/// result once the shared hooks have passed.
		/// </summary>
		protected virtual bool Visit_Argument(T data) {
			return true;
		}
		protected virtual bool Visit_Unknown(T data) {
			return true;
		}
		protected virtual bool Visit_None(T data) {
			return true;
		}
		protected virtual bool Visit_AcceptCallAction(T data) {
			return true;
		}
		protected virtual bool Visit_ActionExecutionSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_AnyReceiveEvent(T data) {
			return true;
		}
		protected virtual bool Visit_BehaviorExecutionSpecification(T data) {
			return true;
		}
		protected virtual bool Visit_ClassifierTemplateParameter(T data) {
			return true;
		}
		protected virtual bool Visit_ClearAssociationAction(T data) {
			return true;
		}
		protected virtual bool Visit_ConnectableElementTemplateParameter(T data) {
			return true;
		}
		protected virtual bool Visit_ConnectionPointReference(T data) {
			return true;
		}
		protected virtual bool Visit_ConsiderIgnoreFragment(T data) {
			return true;
		}
		protected virtual bool Visit_ElementImport(T data) {
			return true;
		}
		protected virtual bool Visit_ExceptionHandler(T data) {
			return true;
		}
		protected virtual bool Visit_InformationItem(T data) {
			return true;
		}
		protected virtual bool Visit_LinkEndCreationData(T data) {
			return true;
		}
		protected virtual bool Visit_LinkEndData(T data) {
			return true;
		}
		protected virtual bool Visit_LinkEndDestructionData(T data) {
			return true;
		}
		protected virtual bool Visit_OperationTemplateParameter(T data) {
			return true;
		}
		protected virtual bool Visit_PackageImport(T data) {
			return true;
		}
		protected virtual bool Visit_PackageMerge(T data) {
			return true;
		}
		protected virtual bool Visit_ParameterSet(T data) {
			return true;
		}
		protected virtual bool Visit_PartDecomposition(T data) {
			return true;
		}
		protected virtual bool Visit_ProtocolConformance(T data) {
			return true;
		}
		protected virtual bool Visit_ProtocolStateMachine(T data) {
			return true;
		}
		protected virtual bool Visit_ProtocolTransition(T data) {
			return true;
		}
		protected virtual bool Visit_QualifierValue(T data) {
			return true;
		}
		protected virtual bool Visit_RaiseExceptionAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadLinkAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadLinkObjectEndAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReadLinkObjectEndQualifierAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReclassifyObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_RedefinableTemplateSignature(T data) {
			return true;
		}
		protected virtual bool Visit_ReduceAction(T data) {
			return true;
		}
		protected virtual bool Visit_ReplyAction(T data) {
			return true;
		}
		protected virtual bool Visit_SendObjectAction(T data) {
			return true;
		}
		protected virtual bool Visit_StartClassifierBehaviorAction(T data) {
			return true;
		}
		protected virtual bool Visit_StringExpression(T data) {
			return true;
		}
		protected virtual bool Visit_UnmarshallAction(T data) {
			return true;
		}
		protected virtual bool Visit_StartOwnedBehaviorAction(T data) {
			return true;
		}
		/// <summary>
		/// Runs last in the diagram chain, so it can count on all five earlier hooks having
		/// returned true for the same data.
		/// </summary>
		protected virtual bool Visit_ea_Diagram(T data) {
			return true;
		}
		/// <summary>
		/// The only hook in its chain. Overriding it fully controls the result of
		/// VisitEaDiagramFrameHierarchy.
		/// </summary>
		protected virtual bool Visit_ea_DiagramFrame(T data) {
			return true;
		}
		/// <summary>
		/// Runs last in the diagram-object chain, after Visit_GraphNode.
		/// </summary>
		protected virtual bool Visit_ea_DiagramObject(T data) {
			return true;
		}
		/// <summary>
		/// Runs last in the diagram-link chain, after Visit_GraphEdge.
		/// </summary>
		protected virtual bool Visit_ea_DiagramLink(T data) {
			return true;
		}
		/// <summary>
		/// The only hook in the hyperlink-action chain. No shared hook runs before it.
		/// </summary>
		protected virtual bool Visit_ea_HyperlinkAction(T data) {
			return true;
		}
		/// <summary>
		/// The only hook in the accept-event-timer-action chain. Its return value is the chain's
		/// result.
		/// </summary>
		protected virtual bool Visit_ea_AcceptEventTimerAction(T data) {
			return true;
		}
	}
}

/*
 * Converts one element into a specific UML kind by running an ordered chain of Convert_ steps on
 * the same element and reporting whether the whole chain succeeded. A chain stops at the first
 * step that returns false, so later steps run only after every earlier step has succeeded, and
 * nothing done by earlier steps is undone here. Every chain with more than one step includes
 * Connectable, UmlElement, NamedElementExt and NamedElement, in that order. After that come the
 * steps specific to the kind, and the step named after the target kind always comes last. Four
 * kinds (ReplyAction, SendObjectAction, StartClassifierBehaviorAction, StringExpression) go
 * straight to their own step with no chain.
 */
namespace MelteBex.WeltaTro.Converters
{
	public partial class UmlTypeConverter<T> : ConverterBase where T : class
	{
		/// <summary>
		/// The result is true only if all ten steps succeed. For example, if
		/// Convert_StructuralFeatureAction returns false, the method returns false after eight
		/// calls, and neither the WriteStructuralFeatureAction step nor the final step runs.
		/// </summary>
		private bool ConvertToRemoveStructuralFeatureValueAction(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (!Convert_StructuralFeatureAction(element))
				return false;

			if (!Convert_WriteStructuralFeatureAction(element))
				return false;

			// The final if/return pair gives the same result as returning this step's value
			// directly. The same pattern closes every chain below.
			if (Convert_RemoveStructuralFeatureValueAction(element))
				return true;

			return false;
		}

		/// <summary>
		/// Follows the same action prefix as the structural-feature remove chain up to
		/// Convert_Action. It then branches into the VariableAction and WriteVariableAction steps
		/// before its own final step.
		/// </summary>
		private bool ConvertToRemoveVariableValueAction(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (!Convert_VariableAction(element))
				return false;

			if (!Convert_WriteVariableAction(element))
				return false;

			if (Convert_RemoveVariableValueAction(element))
				return true;

			return false;
		}

		/// <summary>
		/// A single-step conversion. Its result is whatever Convert_ReplyAction returns, and no
		/// shared steps run here before it.
		/// </summary>
		private bool ConvertToReplyAction(T element)
		{
			return Convert_ReplyAction(element);
		}

		/// <summary>
		/// A single-step conversion whose result comes straight from Convert_SendObjectAction.
		/// </summary>
		private bool ConvertToSendObjectAction(T element)
		{
			return Convert_SendObjectAction(element);
		}

		/// <summary>
		/// Runs the shared action prefix, then the InvocationAction step, then the SendSignalAction
		/// step. Nine calls are needed for a true result.
		/// </summary>
		private bool ConvertToSendSignalAction(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			// This is the same InvocationAction step that the StartObjectBehaviorAction chain
			// relies on before its CallAction step.
			if (!Convert_InvocationAction(element))
				return false;

			if (Convert_SendSignalAction(element))
				return true;

			return false;
		}

		/// <summary>
		/// Repeats the StructuredActivityNode chain step for step and adds Convert_SequenceNode at
		/// the end. A change to that chain's order probably needs to be mirrored here to keep the
		/// two consistent.
		/// </summary>
		private bool ConvertToSequenceNode(T element)
		{
			// The two owner/group steps come before the shared naming steps here. Because the
			// chain stops early, a failure in either of them means none of the element-level steps
			// run.
			if (!Convert_ActivityNodeAndEdgesOwner(element))
				return false;

			if (!Convert_ActivityGroup(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (!Convert_StructuredActivityNode(element))
				return false;

			if (Convert_SequenceNode(element))
				return true;

			return false;
		}

		/// <summary>
		/// Has nine steps. If Convert_ClassifierPure, the seventh, returns false, then
		/// Convert_Classifier and Convert_Signal are never called and the result is false.
		/// </summary>
		private bool ConvertToSignal(T element)
		{
			// Convert_DiagramOwner runs first, before the shared naming steps, just as in the
			// State, StateMachine and Stereotype chains.
			if (!Convert_DiagramOwner(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_TemplateableElement(element))
				return false;

			if (!Convert_ClassifierPure(element))
				return false;

			if (!Convert_Classifier(element))
				return false;

			if (Convert_Signal(element))
				return true;

			return false;
		}

		/// <summary>
		/// Shares its prefix and its Convert_Event step with the TimeEvent chain. Unlike that
		/// chain, it has no extension step at the front.
		/// </summary>
		private bool ConvertToSignalEvent(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Event(element))
				return false;

			if (Convert_SignalEvent(element))
				return true;

			return false;
		}

		/// <summary>
		/// The shortest multi-step form: only the four shared steps followed by the Slot step. The
		/// TemplateParameter, TemplateParameterSubstitution and TemplateSignature chains use this
		/// same shape.
		/// </summary>
		private bool ConvertToSlot(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (Convert_Slot(element))
				return true;

			return false;
		}

		/// <summary>
		/// A single-step conversion. Unlike StartObjectBehaviorAction, it does not run the shared
		/// action or invocation steps first.
		/// </summary>
		private bool ConvertToStartClassifierBehaviorAction(T element)
		{
			return Convert_StartClassifierBehaviorAction(element);
		}

		/// <summary>
		/// Ten steps. The shared action prefix leads into InvocationAction and then CallAction, and
		/// the final step runs only once both have succeeded.
		/// </summary>
		private bool ConvertToStartObjectBehaviorAction(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (!Convert_InvocationAction(element))
				return false;

			if (!Convert_CallAction(element))
				return false;

			if (Convert_StartObjectBehaviorAction(element))
				return true;

			return false;
		}

		/// <summary>
		/// The three owner steps run before the shared naming steps. Vertex and StateExt run after
		/// them, in that order, right before the final State step.
		/// </summary>
		private bool ConvertToState(T element)
		{
			if (!Convert_VertexOwner(element))
				return false;

			if (!Convert_DiagramOwner(element))
				return false;

			if (!Convert_RegionOwner(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Vertex(element))
				return false;

			// The extension step here comes near the end of the chain, unlike the TimeConstraint,
			// TimeEvent and Stereotype chains, where the extension step is the first call.
			if (!Convert_StateExt(element))
				return false;

			if (Convert_State(element))
				return true;

			return false;
		}

		/// <summary>
		/// Runs the shared naming steps, then Convert_InteractionFragment, then the final step.
		/// That makes six calls when all succeed.
		/// </summary>
		private bool ConvertToStateInvariant(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_InteractionFragment(element))
				return false;

			if (Convert_StateInvariant(element))
				return true;

			return false;
		}

		/// <summary>
		/// The longest chain in this group, at nineteen steps. Its core from DiagramOwner through
		/// Class matches the Stereotype chain. It is then followed by the Behavior and StateMachine
		/// steps.
		/// </summary>
		private bool ConvertToStateMachine(T element)
		{
			// Seven steps run before the shared naming steps: owner and extension steps for
			// vertices, regions, the state machine, parameters, operations, triggers, behaviors
			// and diagrams.
			if (!Convert_VertexOwner(element))
				return false;

			if (!Convert_RegionOwner(element))
				return false;

			if (!Convert_StateMachineExt(element))
				return false;

			if (!Convert_ParameterOwner(element))
				return false;

			if (!Convert_OperationOwner(element))
				return false;

			if (!Convert_TriggerOwner(element))
				return false;

			if (!Convert_BehaviorOwner(element))
				return false;

			if (!Convert_DiagramOwner(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_TemplateableElement(element))
				return false;

			if (!Convert_ClassifierPure(element))
				return false;

			if (!Convert_Classifier(element))
				return false;

			if (!Convert_BehavioredClassifier(element))
				return false;

			if (!Convert_Class(element))
				return false;

			// Convert_Behavior comes after Convert_Class. It runs only when the whole classifier
			// and class portion has already succeeded.
			if (!Convert_Behavior(element))
				return false;

			if (Convert_StateMachine(element))
				return true;

			return false;
		}

		/// <summary>
		/// Starts with its extension step and then follows the same steps as the StateMachine chain
		/// from OperationOwner through Class. It leaves out the vertex, region, parameter and
		/// behavior steps.
		/// </summary>
		private bool ConvertToStereotype(T element)
		{
			if (!Convert_StereotypeExt(element))
				return false;

			if (!Convert_OperationOwner(element))
				return false;

			if (!Convert_TriggerOwner(element))
				return false;

			if (!Convert_BehaviorOwner(element))
				return false;

			if (!Convert_DiagramOwner(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_TemplateableElement(element))
				return false;

			if (!Convert_ClassifierPure(element))
				return false;

			if (!Convert_Classifier(element))
				return false;

			if (!Convert_BehavioredClassifier(element))
				return false;

			if (!Convert_Class(element))
				return false;

			if (Convert_Stereotype(element))
				return true;

			return false;
		}

		/// <summary>
		/// A single-step conversion whose result comes straight from Convert_StringExpression.
		/// </summary>
		private bool ConvertToStringExpression(T element)
		{
			return Convert_StringExpression(element);
		}

		/// <summary>
		/// This nine-step chain is repeated in full inside the SequenceNode chain, which only adds
		/// a final SequenceNode step.
		/// </summary>
		private bool ConvertToStructuredActivityNode(T element)
		{
			if (!Convert_ActivityNodeAndEdgesOwner(element))
				return false;

			if (!Convert_ActivityGroup(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (Convert_StructuredActivityNode(element))
				return true;

			return false;
		}

		/// <summary>
		/// Follows the TemplateBinding chain's opening steps with Directable inserted. It then
		/// continues through DirectedRelationship, Dependency, Abstraction and Realization, for
		/// thirteen steps in all.
		/// </summary>
		private bool ConvertToSubstitution(T element)
		{
			if (!Convert_TemplateBindingConnection(element))
				return false;

			// The Directable step is not part of the TemplateBinding chain. This is one place
			// where the two relationship chains differ.
			if (!Convert_Directable(element))
				return false;

			if (!Convert_Connection(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Relationship(element))
				return false;

			if (!Convert_DirectedRelationship(element))
				return false;

			if (!Convert_Dependency(element))
				return false;

			if (!Convert_Abstraction(element))
				return false;

			if (!Convert_Realization(element))
				return false;

			if (Convert_Substitution(element))
				return true;

			return false;
		}

		/// <summary>
		/// Eight steps. The TemplateBindingConnection and Connection steps run first, and after the
		/// shared naming steps only Relationship comes before the final step.
		/// </summary>
		private bool ConvertToTemplateBinding(T element)
		{
			if (!Convert_TemplateBindingConnection(element))
				return false;

			if (!Convert_Connection(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Relationship(element))
				return false;

			if (Convert_TemplateBinding(element))
				return true;

			return false;
		}

		/// <summary>
		/// Only the four shared steps and then the TemplateParameter step.
		/// </summary>
		private bool ConvertToTemplateParameter(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (Convert_TemplateParameter(element))
				return true;

			return false;
		}

		/// <summary>
		/// Has the same shape as the TemplateParameter chain, with its own final step.
		/// </summary>
		private bool ConvertToTemplateParameterSubstitution(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (Convert_TemplateParameterSubstitution(element))
				return true;

			return false;
		}

		/// <summary>
		/// Has the same shape as the TemplateParameter chain, with its own final step.
		/// </summary>
		private bool ConvertToTemplateSignature(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (Convert_TemplateSignature(element))
				return true;

			return false;
		}

		/// <summary>
		/// Runs the action prefix through Convert_Action with no intermediate action steps, then
		/// the final step, for eight calls in all.
		/// </summary>
		private bool ConvertToTestIdentityAction(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_ActivityNode(element))
				return false;

			if (!Convert_ExecutableNode(element))
				return false;

			if (!Convert_Action(element))
				return false;

			if (Convert_TestIdentityAction(element))
				return true;

			return false;
		}

		/// <summary>
		/// Eight steps. The Constraint step comes before IntervalConstraint, so the interval step
		/// runs only once the general constraint step has succeeded.
		/// </summary>
		private bool ConvertToTimeConstraint(T element)
		{
			// The extension step runs first, so a failure here means none of the shared naming
			// steps are called.
			if (!Convert_ConstraintExt(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Constraint(element))
				return false;

			if (!Convert_IntervalConstraint(element))
				return false;

			if (Convert_TimeConstraint(element))
				return true;

			return false;
		}

		/// <summary>
		/// Puts its extension step at the front, then runs the same steps as the SignalEvent chain
		/// up to Convert_Event, then the TimeEvent step.
		/// </summary>
		private bool ConvertToTimeEvent(T element)
		{
			if (!Convert_TimeEventExt(element))
				return false;

			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_Event(element))
				return false;

			if (Convert_TimeEvent(element))
				return true;

			return false;
		}

		/// <summary>
		/// After the shared naming steps it runs TypedElement and then ValueSpecification. The
		/// TimeExpression step runs only once both have succeeded, for seven calls on success.
		/// </summary>
		private bool ConvertToTimeExpression(T element)
		{
			if (!Convert_Connectable(element))
				return false;

			if (!Convert_UmlElement(element))
				return false;

			if (!Convert_NamedElementExt(element))
				return false;

			if (!Convert_NamedElement(element))
				return false;

			if (!Convert_TypedElement(element))
				return false;

			if (!Convert_ValueSpecification(element))
				return false;

			if (Convert_TimeExpression(element))
				return true;

			return false;
		}
	}
}

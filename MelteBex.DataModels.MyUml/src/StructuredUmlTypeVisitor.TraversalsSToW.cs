/*
 * Passes an element of type T through an ordered chain of Visit_ calls, with one Traverse_ method
 * for each metaclass from Stereotype through WriteLinkAction. Each method joins its calls with &&,
 * so they run left to right, and the first call that returns false stops the chain and makes the
 * traversal return false. Most chains start with any owner or Ext steps, then run the common
 * Connectable, UmlElement, NamedElementExt and NamedElement steps, then the more general
 * metaclasses, and every chain ends with the visitor for the metaclass itself. The class is
 * partial, so these methods share whatever state the other parts of the class declare.
 */
namespace MelteBex.DataModels.MyUml;

public partial class StructuredUmlTypeVisitor<T> where T : class
{
    /// <summary>
    /// Five owner and extension visitors run before the common steps, then the classifier path
    /// climbs to Class and Stereotype; if Visit_DiagramOwner returns false, the ten calls from
    /// Visit_Connectable onward never run.
    /// </summary>
    bool Traverse_Stereotype(T element) { return Visit_StereotypeExt(element) && Visit_OperationOwner(element) && Visit_TriggerOwner(element) && Visit_BehaviorOwner(element) && Visit_DiagramOwner(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateableElement(element) && Visit_ClassifierPure(element) && Visit_Classifier(element) && Visit_BehavioredClassifier(element) && Visit_Class(element) && Visit_Stereotype(element); }
    /// <summary>
    /// A StringExpression is an Expression, so it runs the Expression steps before its own.
    /// </summary>
    bool Traverse_StringExpression(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_Expression(element) && Visit_StringExpression(element); }
    /// <summary>
    /// The ActivityNodeAndEdgesOwner and ActivityGroup roles are checked first, and the action path
    /// ActivityNode, ExecutableNode, Action follows the common steps.
    /// </summary>
    bool Traverse_StructuredActivityNode(T element) { return Visit_ActivityNodeAndEdgesOwner(element) && Visit_ActivityGroup(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_StructuredActivityNode(element); }
    /// <summary>
    /// After the connection steps, the dependency path runs through Abstraction and Realization, so
    /// a false from Visit_Dependency skips Visit_Substitution entirely.
    /// </summary>
    bool Traverse_Substitution(T element) { return Visit_TemplateBindingConnection(element) && Visit_Directable(element) && Visit_Connection(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Relationship(element) && Visit_DirectedRelationship(element) && Visit_Dependency(element) && Visit_Abstraction(element) && Visit_Realization(element) && Visit_Substitution(element); }
    /// <summary>
    /// Visit_Relationship is reached directly here, without the DirectedRelationship and Dependency
    /// steps that Substitution and Usage take.
    /// </summary>
    bool Traverse_TemplateBinding(T element) { return Visit_TemplateBindingConnection(element) && Visit_Connection(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Relationship(element) && Visit_TemplateBinding(element); }
    /// <summary>
    /// TemplateParameter, TemplateParameterSubstitution, TemplateSignature and Trigger apply only
    /// the four common steps before their own visitor.
    /// </summary>
    bool Traverse_TemplateParameter(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateParameter(element); }
    bool Traverse_TemplateParameterSubstitution(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateParameterSubstitution(element); }
    bool Traverse_TemplateSignature(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateSignature(element); }
    /// <summary>
    /// The action path ActivityNode, ExecutableNode, Action precedes the specific visitor here, as
    /// it also does for ValueSpecificationAction and for the two write actions below.
    /// </summary>
    bool Traverse_TestIdentityAction(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_TestIdentityAction(element); }
    /// <summary>
    /// ConstraintExt runs before the common steps, and Constraint and IntervalConstraint must both
    /// accept the element before Visit_TimeConstraint runs.
    /// </summary>
    bool Traverse_TimeConstraint(T element) { return Visit_ConstraintExt(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Constraint(element) && Visit_IntervalConstraint(element) && Visit_TimeConstraint(element); }
    /// <summary>
    /// TimeEventExt runs first, and Visit_Event must accept the element before Visit_TimeEvent.
    /// </summary>
    bool Traverse_TimeEvent(T element) { return Visit_TimeEventExt(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Event(element) && Visit_TimeEvent(element); }
    /// <summary>
    /// The value path goes through TypedElement and ValueSpecification; TimeInterval below adds
    /// Interval between them and its own visitor.
    /// </summary>
    bool Traverse_TimeExpression(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_TimeExpression(element); }
    bool Traverse_TimeInterval(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TypedElement(element) && Visit_ValueSpecification(element) && Visit_Interval(element) && Visit_TimeInterval(element); }
    /// <summary>
    /// Only Observation stands between the common steps and Visit_TimeObservation.
    /// </summary>
    bool Traverse_TimeObservation(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Observation(element) && Visit_TimeObservation(element); }
    /// <summary>
    /// Visit_Connection runs before Visit_Directable, which is the reverse of their order in
    /// Substitution and Usage, and TransitionExt runs after the common steps instead of ahead of
    /// them.
    /// </summary>
    bool Traverse_Transition(T element) { return Visit_Connection(element) && Visit_Directable(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TransitionExt(element) && Visit_Transition(element); }
    bool Traverse_Trigger(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Trigger(element); }
    /// <summary>
    /// Only Visit_UnmarshallAction runs, so the result is exactly what that one visitor returns.
    /// </summary>
    bool Traverse_UnmarshallAction(T element) { return Visit_UnmarshallAction(element); }
    bool Traverse_Usage(T element) { return Visit_Directable(element) && Visit_Connection(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_Relationship(element) && Visit_DirectedRelationship(element) && Visit_Dependency(element) && Visit_Usage(element); }
    /// <summary>
    /// The classifier path matches Stereotype's up to BehavioredClassifier, but without the
    /// StereotypeExt, OperationOwner and Class steps.
    /// </summary>
    bool Traverse_UseCase(T element) { return Visit_TriggerOwner(element) && Visit_BehaviorOwner(element) && Visit_DiagramOwner(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_TemplateableElement(element) && Visit_ClassifierPure(element) && Visit_Classifier(element) && Visit_BehavioredClassifier(element) && Visit_UseCase(element); }
    /// <summary>
    /// MultiplicityElement, PinExt and TypedElement run before the common steps, then the
    /// object-node path ActivityNode, ObjectNode, Pin, InputPin leads to Visit_ValuePin.
    /// </summary>
    bool Traverse_ValuePin(T element) { return Visit_MultiplicityElement(element) && Visit_PinExt(element) && Visit_TypedElement(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ObjectNode(element) && Visit_Pin(element) && Visit_InputPin(element) && Visit_ValuePin(element); }
    bool Traverse_ValueSpecificationAction(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_ValueSpecificationAction(element); }
    /// <summary>
    /// TypedElement runs before the common steps and MultiplicityElement after them, which is the
    /// reverse of where ValuePin places MultiplicityElement.
    /// </summary>
    bool Traverse_Variable(T element) { return Visit_TypedElement(element) && Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_MultiplicityElement(element) && Visit_Variable(element); }
    /// <summary>
    /// Only Visit_StartOwnedBehaviorAction runs, so the result is exactly what that one visitor
    /// returns.
    /// </summary>
    bool Traverse_StartOwnedBehaviorAction(T element) { return Visit_StartOwnedBehaviorAction(element); }
    /// <summary>
    /// VariableAction sits between Action and Visit_WriteVariableAction.
    /// </summary>
    bool Traverse_WriteVariableAction(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_VariableAction(element) && Visit_WriteVariableAction(element); }
    /// <summary>
    /// LinkAction sits between Action and Visit_WriteLinkAction.
    /// </summary>
    bool Traverse_WriteLinkAction(T element) { return Visit_Connectable(element) && Visit_UmlElement(element) && Visit_NamedElementExt(element) && Visit_NamedElement(element) && Visit_ActivityNode(element) && Visit_ExecutableNode(element) && Visit_Action(element) && Visit_LinkAction(element) && Visit_WriteLinkAction(element); }
}

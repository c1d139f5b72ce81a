/*
 * Each method here walks a single element through a fixed sequence of Visit_ callbacks on the same
 * visitor, one per aspect of its UML kind. The aspect callbacks come first and the callback for
 * the most specific kind comes last. Every multi-step method stops at the first callback that
 * returns false and returns false itself, so later callbacks never see that element. It returns
 * the last callback's result only when all earlier ones returned true. Single-call methods pass
 * their one callback's result straight through.
 */
namespace MelteBex.DataModels.MyUml;

public partial class StructuredUmlTypeVisitor<T> where T : class
{
/// <summary>
/// Runs the same six steps as VisitPackageHierarchy, in the same order, then adds Visit_Model. A
/// Model therefore sees every Package callback before its own.
/// </summary>
private bool VisitModelHierarchy(T element)
{
// Example of the early exit: if Visit_Connectable returns false, Visit_DiagramOwner has already
// run but the five later callbacks, Visit_Model included, are never called.
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Package(element))
{
        return false;
}
// Reached only when all six earlier callbacks returned true, so the method's result is exactly
// Visit_Model's result.
return Visit_Model(element);
}

/// <summary>
/// Runs the class chain (owner aspects, the named-element run, classifier steps, Visit_Class) and
/// ends with Visit_Node.
/// </summary>
private bool VisitNodeHierarchy(T element)
{
// Visit_DeploymentTarget comes before the owner aspects. OpaqueBehavior has Visit_ParameterOwner
// in this first slot instead.
if(!Visit_DeploymentTarget(element))
{
        return false;
}
if(!Visit_OperationOwner(element))
{
        return false;
}
if(!Visit_TriggerOwner(element))
{
        return false;
}
if(!Visit_BehaviorOwner(element))
{
        return false;
}
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_TemplateableElement(element))
{
        return false;
}
if(!Visit_ClassifierPure(element))
{
        return false;
}
// Classifier steps run from most general to most specific: TemplateableElement, ClassifierPure,
// Classifier, BehavioredClassifier.
if(!Visit_Classifier(element))
{
        return false;
}
if(!Visit_BehavioredClassifier(element))
{
        return false;
}
if(!Visit_Class(element))
{
        return false;
}
return Visit_Node(element);
}

/// <summary>
/// Edge chain for an object flow: connection aspects, the named-element run, Visit_ActivityEdge,
/// then Visit_ObjectFlow.
/// </summary>
private bool VisitObjectFlowHierarchy(T element)
{
// Visit_Connection runs before Visit_Directable here. The relationship chains below run
// Visit_Directable first, which matters if a visitor relies on the order of these two callbacks.
if(!Visit_Connection(element))
{
        return false;
}
if(!Visit_Directable(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_ActivityEdge(element))
{
        return false;
}
return Visit_ObjectFlow(element);
}

/// <summary>
/// Only one step beyond the shared named-element run, Visit_InteractionFragment, comes before the
/// occurrence's own callback.
/// </summary>
private bool VisitOccurrenceSpecificationHierarchy(T element)
{
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_InteractionFragment(element))
{
        return false;
}
return Visit_OccurrenceSpecification(element);
}

/// <summary>
/// Node path: the shared run, then ActivityNode, ExecutableNode and Action, ending with
/// Visit_OpaqueAction.
/// </summary>
private bool VisitOpaqueActionHierarchy(T element)
{
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_ActivityNode(element))
{
        return false;
}
if(!Visit_ExecutableNode(element))
{
        return false;
}
if(!Visit_Action(element))
{
        return false;
}
return Visit_OpaqueAction(element);
}

/// <summary>
/// The longest chain here, at sixteen callbacks: the full class chain followed by Visit_Behavior
/// and Visit_OpaqueBehavior.
/// </summary>
private bool VisitOpaqueBehaviorHierarchy(T element)
{
// Starts with Visit_ParameterOwner where Node starts with Visit_DeploymentTarget. The remaining
// owner aspects match Node's.
if(!Visit_ParameterOwner(element))
{
        return false;
}
if(!Visit_OperationOwner(element))
{
        return false;
}
if(!Visit_TriggerOwner(element))
{
        return false;
}
if(!Visit_BehaviorOwner(element))
{
        return false;
}
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_TemplateableElement(element))
{
        return false;
}
if(!Visit_ClassifierPure(element))
{
        return false;
}
if(!Visit_Classifier(element))
{
        return false;
}
if(!Visit_BehavioredClassifier(element))
{
        return false;
}
if(!Visit_Class(element))
{
        return false;
}
// Visit_Behavior runs only after Visit_Class has succeeded, so a false from any class-level
// callback skips both behavior steps.
if(!Visit_Behavior(element))
{
        return false;
}
return Visit_OpaqueBehavior(element);
}

/// <summary>
/// Value path: the shared run, then TypedElement, ValueSpecification and OpaqueExpression.
/// </summary>
private bool VisitOpaqueExpressionHierarchy(T element)
{
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
if(!Visit_ValueSpecification(element))
{
        return false;
}
return Visit_OpaqueExpression(element);
}

/// <summary>
/// Visit_ParameterOwner and Visit_TypedElement both run before the shared run. Parameter instead
/// visits TypedElement after NamedElement.
/// </summary>
private bool VisitOperationHierarchy(T element)
{
if(!Visit_ParameterOwner(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Feature(element))
{
        return false;
}
// Feature, then BehavioralFeature, then the two operation steps, each more specific than the one
// before.
if(!Visit_BehavioralFeature(element))
{
        return false;
}
// Visit_OperationExt must return true before Visit_Operation is reached.
if(!Visit_OperationExt(element))
{
        return false;
}
return Visit_Operation(element);
}

/// <summary>
/// No aspect or ancestor callbacks run for this kind; only Visit_OperationTemplateParameter is
/// called.
/// </summary>
private bool VisitOperationTemplateParameterHierarchy(T element){
return Visit_OperationTemplateParameter(element);
}
/// <summary>
/// Pin path: MultiplicityElement, PinExt and TypedElement aspects, the shared run, then
/// ActivityNode, ObjectNode, Pin and OutputPin.
/// </summary>
private bool VisitOutputPinHierarchy(T element)
{
if(!Visit_MultiplicityElement(element))
{
        return false;
}
if(!Visit_PinExt(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_ActivityNode(element))
{
        return false;
}
if(!Visit_ObjectNode(element))
{
        return false;
}
if(!Visit_Pin(element))
{
        return false;
}
return Visit_OutputPin(element);
}

/// <summary>
/// Six-step base shared with Model and Profile, which repeat these steps and then add their own
/// callback.
/// </summary>
private bool VisitPackageHierarchy(T element)
{
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
return Visit_Package(element);
}

/// <summary>
/// Relationship chain, shared step for step with PackageMerge and ProtocolConformance, which differ
/// only in the final callback.
/// </summary>
private bool VisitPackageImportHierarchy(T element)
{
if(!Visit_Directable(element))
{
        return false;
}
if(!Visit_Connection(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
// Relationship and then DirectedRelationship run after the named-element run.
if(!Visit_Relationship(element))
{
        return false;
}
if(!Visit_DirectedRelationship(element))
{
        return false;
}
return Visit_PackageImport(element);
}

private bool VisitPackageMergeHierarchy(T element)
{
if(!Visit_Directable(element))
{
        return false;
}
if(!Visit_Connection(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Relationship(element))
{
        return false;
}
if(!Visit_DirectedRelationship(element))
{
        return false;
}
return Visit_PackageMerge(element);
}

/// <summary>
/// Visit_MultiplicityElement runs before the shared run and Visit_TypedElement after it, just ahead
/// of Visit_Parameter.
/// </summary>
private bool VisitParameterHierarchy(T element)
{
if(!Visit_MultiplicityElement(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
return Visit_Parameter(element);
}

/// <summary>
/// Single callback with no ancestor steps, like the other one-line methods here.
/// </summary>
private bool VisitParameterSetHierarchy(T element){
return Visit_ParameterSet(element);
}
private bool VisitPartDecompositionHierarchy(T element){
return Visit_PartDecomposition(element);
}
/// <summary>
/// Repeats VisitPropertyHierarchy's thirteen steps in the same order, then ends with Visit_Port.
/// </summary>
private bool VisitPortHierarchy(T element)
{
if(!Visit_ConnectionEnd(element))
{
        return false;
}
if(!Visit_PropertyExt(element))
{
        return false;
}
if(!Visit_ConnectableElement(element))
{
        return false;
}
if(!Visit_Feature(element))
{
        return false;
}
if(!Visit_MultiplicityElement(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
if(!Visit_StructuralFeature(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_DeploymentTarget(element))
{
        return false;
}
// Visit_Port is reached only after Visit_Property has returned true.
if(!Visit_Property(element))
{
        return false;
}
return Visit_Port(element);
}

/// <summary>
/// Unlike Node, there are no trigger or behavior owner steps and no Visit_BehavioredClassifier.
/// Visit_DataType sits between Classifier and PrimitiveType.
/// </summary>
private bool VisitPrimitiveTypeHierarchy(T element)
{
if(!Visit_OperationOwner(element))
{
        return false;
}
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_TemplateableElement(element))
{
        return false;
}
if(!Visit_ClassifierPure(element))
{
        return false;
}
if(!Visit_Classifier(element))
{
        return false;
}
if(!Visit_DataType(element))
{
        return false;
}
return Visit_PrimitiveType(element);
}

/// <summary>
/// Same six-step base as Package, then Visit_Profile.
/// </summary>
private bool VisitProfileHierarchy(T element)
{
if(!Visit_DiagramOwner(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Package(element))
{
        return false;
}
return Visit_Profile(element);
}

/// <summary>
/// Starts with four aspect callbacks, then MultiplicityElement, TypedElement and StructuralFeature.
/// The shared run comes after these.
/// </summary>
private bool VisitPropertyHierarchy(T element)
{
if(!Visit_ConnectionEnd(element))
{
        return false;
}
if(!Visit_PropertyExt(element))
{
        return false;
}
if(!Visit_ConnectableElement(element))
{
        return false;
}
if(!Visit_Feature(element))
{
        return false;
}
if(!Visit_MultiplicityElement(element))
{
        return false;
}
if(!Visit_TypedElement(element))
{
        return false;
}
if(!Visit_StructuralFeature(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
// Visit_DeploymentTarget runs late here, after the named-element run, whereas Node visits it
// first.
if(!Visit_DeploymentTarget(element))
{
        return false;
}
return Visit_Property(element);
}

/// <summary>
/// Same eight steps as PackageImport and PackageMerge, ending with Visit_ProtocolConformance.
/// </summary>
private bool VisitProtocolConformanceHierarchy(T element)
{
if(!Visit_Directable(element))
{
        return false;
}
if(!Visit_Connection(element))
{
        return false;
}
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Relationship(element))
{
        return false;
}
if(!Visit_DirectedRelationship(element))
{
        return false;
}
return Visit_ProtocolConformance(element);
}

/// <summary>
/// Passes Visit_ProtocolStateMachine's result straight through, with no preceding steps.
/// </summary>
private bool VisitProtocolStateMachineHierarchy(T element){
return Visit_ProtocolStateMachine(element);
}
/// <summary>
/// Single call, so a false result here comes only from Visit_ProtocolTransition.
/// </summary>
private bool VisitProtocolTransitionHierarchy(T element){
return Visit_ProtocolTransition(element);
}
/// <summary>
/// State-machine vertex path: the shared run, then Visit_Vertex, then Visit_Pseudostate.
/// </summary>
private bool VisitPseudostateHierarchy(T element)
{
if(!Visit_Connectable(element))
{
        return false;
}
if(!Visit_UmlElement(element))
{
        return false;
}
if(!Visit_NamedElementExt(element))
{
        return false;
}
if(!Visit_NamedElement(element))
{
        return false;
}
if(!Visit_Vertex(element))
{
        return false;
}
return Visit_Pseudostate(element);
}

/// <summary>
/// Only Visit_QualifierValue is called.
/// </summary>
private bool VisitQualifierValueHierarchy(T element){
return Visit_QualifierValue(element);
}
/// <summary>
/// Only Visit_RaiseExceptionAction is called, with no ancestor steps before it.
/// </summary>
private bool VisitRaiseExceptionActionHierarchy(T element){
return Visit_RaiseExceptionAction(element);
}
}

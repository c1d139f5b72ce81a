/*
 * Sends one element of type T through a fixed, ordered chain of this converter's Convert_ steps,
 * with one private Create method per element kind. A chain stops at the first step that returns
 * false, and its Create method then returns false at once. True comes back only when every step in
 * the chain has returned true. Every chain contains the run Convert_Connectable,
 * Convert_UmlElement, Convert_NamedElementExt, Convert_NamedElement in that order, and each chain
 * ends with the step named after its method. None of these methods undoes steps that already ran
 * before a failure.
 */
using System;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converters
{
  /// <summary>Type filtered converter instance</summary>
  public partial class UmlTypeConverter<T> : ConverterBase
      where T : class
  {
    /// <summary>create a UMLExtension</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateExtension(T element)
	{
        // Runs ten steps. Convert_ClassifierPure and Convert_TemplateBindingConnection come before
        // Convert_Connection and the shared run, and the relationship steps come after it. If
        // Convert_ClassifierPure returns false, none of the other nine steps is called.
        if (!Convert_ClassifierPure(element)) { return false; }
        if (!Convert_TemplateBindingConnection(element)) { return false; }
        if (!Convert_Connection(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_Relationship(element)) { return false; }
        if (!Convert_Association(element)) { return false; }
        // Convert_Extension is reached only after all nine earlier steps returned true, so it
        // never sees an element whose earlier steps failed.
        if (!Convert_Extension(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLExtensionEnd</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateExtensionEnd(T element)
	{
        // This chain has fourteen steps, the longest ordering of property-related steps in this
        // class. ConnectionEnd, PropertyExt and the feature, multiplicity and typed-element steps
        // all run before the shared run.
        if (!Convert_ConnectionEnd(element)) { return false; }
        if (!Convert_PropertyExt(element)) { return false; }
        if (!Convert_ConnectableElement(element)) { return false; }
        if (!Convert_Feature(element)) { return false; }
        if (!Convert_MultiplicityElement(element)) { return false; }
        if (!Convert_TypedElement(element)) { return false; }
        if (!Convert_StructuralFeature(element)) { return false; }
        // Here the shared run starts at the eighth step, not the first. Moving it would change
        // which steps have already run when a later step such as Convert_Property returns false.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        // Convert_DeploymentTarget runs after the name steps here, but it runs first in
        // CreateInstanceSpecification. Each chain keeps its own order.
        if (!Convert_DeploymentTarget(element)) { return false; }
        if (!Convert_Property(element)) { return false; }
        if (!Convert_ExtensionEnd(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLExtensionPoint</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateExtensionPoint(T element)
	{
        // Uses the shortest chain shape: the four shared steps and then the element's own step,
        // five calls in all. CreateGeneralizationSet and CreateGeneralOrdering follow the same
        // shape.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_ExtensionPoint(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLFinalState</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateFinalState(T element)
	{
        // Three owner steps (VertexOwner, DiagramOwner, RegionOwner) run before the shared run.
        // For example, if Convert_RegionOwner returns false, the method returns false after only
        // VertexOwner and DiagramOwner have run.
        if (!Convert_VertexOwner(element)) { return false; }
        if (!Convert_DiagramOwner(element)) { return false; }
        if (!Convert_RegionOwner(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        // After the shared run the chain goes Vertex, StateExt, State and then FinalState. That is
        // four steps, each entered only if the previous one returned true.
        if (!Convert_Vertex(element)) { return false; }
        if (!Convert_StateExt(element)) { return false; }
        if (!Convert_State(element)) { return false; }
        if (!Convert_FinalState(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLFlowFinalNode</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateFlowFinalNode(T element)
	{
        // The first six steps are the same as in CreateForkNode and CreateInitialNode: the shared
        // run, then ActivityNode and ControlNode. This chain adds Convert_FinalNode before its own
        // step, for eight steps in total.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_ActivityNode(element)) { return false; }
        if (!Convert_ControlNode(element)) { return false; }
        if (!Convert_FinalNode(element)) { return false; }
        if (!Convert_FlowFinalNode(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLForkNode</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateForkNode(T element)
	{
        // Seven steps; this chain differs from CreateInitialNode only in its final call.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_ActivityNode(element)) { return false; }
        if (!Convert_ControlNode(element)) { return false; }
        if (!Convert_ForkNode(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLFunctionBehavior</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateFunctionBehavior(T element)
	{
        // Runs seventeen steps, starting with five owner steps. CreateInteraction calls the same
        // owner and classifier steps, but this chain places the shared run right after the owners.
        if (!Convert_ParameterOwner(element)) { return false; }
        if (!Convert_OperationOwner(element)) { return false; }
        if (!Convert_TriggerOwner(element)) { return false; }
        if (!Convert_BehaviorOwner(element)) { return false; }
        if (!Convert_DiagramOwner(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_TemplateableElement(element)) { return false; }
        // Convert_ClassifierPure always comes before Convert_Classifier here, as in
        // CreateInformationItem, CreateInteraction and CreateInterface.
        if (!Convert_ClassifierPure(element)) { return false; }
        if (!Convert_Classifier(element)) { return false; }
        if (!Convert_BehavioredClassifier(element)) { return false; }
        if (!Convert_Class(element)) { return false; }
        if (!Convert_Behavior(element)) { return false; }
        // Convert_OpaqueBehavior sits between Convert_Behavior and the final
        // Convert_FunctionBehavior. A false from it skips only that last step.
        if (!Convert_OpaqueBehavior(element)) { return false; }
        if (!Convert_FunctionBehavior(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLGate</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateGate(T element)
	{
        // Convert_MessageEnd is the one step between the shared run and Convert_Gate. If it
        // returns false, Convert_Gate is never called and the method returns false after five
        // calls.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_MessageEnd(element)) { return false; }
        if (!Convert_Gate(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLGeneralization</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateGeneralization(T element)
	{
        // Ten steps. Convert_TemplateBindingConnection and Convert_Directable both run before
        // Convert_Connection. CreateInclude and CreateInformationFlow use the same chain without
        // the template-binding step.
        if (!Convert_TemplateBindingConnection(element)) { return false; }
        if (!Convert_Directable(element)) { return false; }
        if (!Convert_Connection(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_Relationship(element)) { return false; }
        // Convert_DirectedRelationship follows Convert_Relationship here and in the other two
        // directed chains. Its result decides whether Convert_Generalization runs.
        if (!Convert_DirectedRelationship(element)) { return false; }
        if (!Convert_Generalization(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLGeneralizationSet</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateGeneralizationSet(T element)
	{
        // Five calls: the shared run and then Convert_GeneralizationSet.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_GeneralizationSet(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLGeneralOrdering</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateGeneralOrdering(T element)
	{
        // Same five-call shape as CreateExtensionPoint, ending in Convert_GeneralOrdering.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_GeneralOrdering(element)) { return false; }
        return true;
    }

	/// <summary>create a UMLInclude</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInclude(T element)
	{
        // Nine steps, identical to CreateInformationFlow except for the last call,
        // Convert_Include.
        if (!Convert_Directable(element)) { return false; }
        if (!Convert_Connection(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_Relationship(element)) { return false; }
        if (!Convert_DirectedRelationship(element)) { return false; }
        if (!Convert_Include(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInformationFlow</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInformationFlow(T element)
	{
        // Nine steps: Directable and Connection before the shared run, Relationship and
        // DirectedRelationship after it, then Convert_InformationFlow.
        if (!Convert_Directable(element)) { return false; }
        if (!Convert_Connection(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_Relationship(element)) { return false; }
        if (!Convert_DirectedRelationship(element)) { return false; }
        if (!Convert_InformationFlow(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInformationItem</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInformationItem(T element)
	{
        // An information item runs the shared Connectable, UmlElement and NamedElement steps and
        // the classifier steps before its own step.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        // The two classifier steps run after the name steps. If Convert_ClassifierPure returns
        // false, Convert_Classifier and Convert_InformationItem are both skipped.
        if (!Convert_ClassifierPure(element)) { return false; }
        if (!Convert_Classifier(element)) { return false; }
        if (!Convert_InformationItem(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInitialNode</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInitialNode(T element)
	{
        // Seven steps, matching CreateForkNode up to the final Convert_InitialNode.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_ActivityNode(element)) { return false; }
        if (!Convert_ControlNode(element)) { return false; }
        if (!Convert_InitialNode(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInputPin</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInputPin(T element)
	{
        // Eleven steps. MultiplicityElement, PinExt and TypedElement run before the shared run,
        // and ActivityNode, ObjectNode, Pin and InputPin run after it.
        if (!Convert_MultiplicityElement(element)) { return false; }
        if (!Convert_PinExt(element)) { return false; }
        if (!Convert_TypedElement(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_ActivityNode(element)) { return false; }
        if (!Convert_ObjectNode(element)) { return false; }
        if (!Convert_Pin(element)) { return false; }
        if (!Convert_InputPin(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInstanceSpecification</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInstanceSpecification(T element)
	{
        // Convert_DeploymentTarget runs first and Convert_DeployedArtifact runs after the name
        // steps, for seven steps in all.
        if (!Convert_DeploymentTarget(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_DeployedArtifact(element)) { return false; }
        if (!Convert_InstanceSpecification(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInstanceValue</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInstanceValue(T element)
	{
        // Convert_TypedElement runs after the shared run here, while CreateInputPin and
        // CreateExtensionEnd call it before. Convert_ValueSpecification then gates
        // Convert_InstanceValue.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_TypedElement(element)) { return false; }
        if (!Convert_ValueSpecification(element)) { return false; }
        if (!Convert_InstanceValue(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInteraction</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInteraction(T element)
	{
        // Seventeen steps. The five owner steps and the classifier and behavior steps run first,
        // and the shared run follows.
        if (!Convert_ParameterOwner(element)) { return false; }
        if (!Convert_OperationOwner(element)) { return false; }
        if (!Convert_TriggerOwner(element)) { return false; }
        if (!Convert_BehaviorOwner(element)) { return false; }
        if (!Convert_DiagramOwner(element)) { return false; }
        if (!Convert_TemplateableElement(element)) { return false; }
        if (!Convert_ClassifierPure(element)) { return false; }
        if (!Convert_Classifier(element)) { return false; }
        if (!Convert_BehavioredClassifier(element)) { return false; }
        if (!Convert_Class(element)) { return false; }
        if (!Convert_Behavior(element)) { return false; }
        // The shared run starts at the twelfth step here. A false from any owner or classifier
        // step therefore returns before Convert_Connectable is ever called.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        // Convert_InteractionFragment is shared with CreateInteractionOperand and
        // CreateInteractionUse and always runs just before the element's own step.
        if (!Convert_InteractionFragment(element)) { return false; }
        if (!Convert_Interaction(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInteractionConstraint</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInteractionConstraint(T element)
	{
        // Convert_ConstraintExt runs before the shared run, and Convert_Constraint runs after it.
        // The chain ends with Convert_InteractionConstraint, for seven calls.
        if (!Convert_ConstraintExt(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_Constraint(element)) { return false; }
        if (!Convert_InteractionConstraint(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInteractionOperand</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInteractionOperand(T element)
	{
        // Six steps: the shared run, Convert_InteractionFragment, then Convert_InteractionOperand.
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_InteractionFragment(element)) { return false; }
        if (!Convert_InteractionOperand(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInteractionUse</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInteractionUse(T element)
	{
        // Convert_DiagramOwner is the only owner step here and runs first, ahead of the shared
        // run.
        if (!Convert_DiagramOwner(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_InteractionFragment(element)) { return false; }
        if (!Convert_InteractionUse(element)) { return false; }
        return true;
    }

    /// <summary>create a UMLInterface</summary>
	/// <param name="element">element</param>
	/// <return>result of create</return>
	private bool CreateInterface(T element)
	{
        // Ten steps: OperationOwner and DiagramOwner, the shared run, then TemplateableElement,
        // ClassifierPure and Classifier. Unlike CreateFunctionBehavior and CreateInteraction, this
        // chain calls no BehavioredClassifier, Class or Behavior step before Convert_Interface.
        if (!Convert_OperationOwner(element)) { return false; }
        if (!Convert_DiagramOwner(element)) { return false; }
        if (!Convert_Connectable(element)) { return false; }
        if (!Convert_UmlElement(element)) { return false; }
        if (!Convert_NamedElementExt(element)) { return false; }
        if (!Convert_NamedElement(element)) { return false; }
        if (!Convert_TemplateableElement(element)) { return false; }
        if (!Convert_ClassifierPure(element)) { return false; }
        if (!Convert_Classifier(element)) { return false; }
        if (!Convert_Interface(element)) { return false; }
        return true;
    }
  }
}

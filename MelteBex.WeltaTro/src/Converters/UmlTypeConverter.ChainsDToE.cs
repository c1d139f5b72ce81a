/*
 * Runs a fixed chain of Convert_ steps on one element for each element kind from Dependency
 * through Extend. The steps are joined with &&, so evaluation stops at the first step that returns
 * false, and the remaining steps never run. A method returns true only when every step in its
 * chain returns true. Each chain ends with the step named for its own kind, and the steps before
 * it are shared across kinds in overlapping orders. Reordering a chain changes which steps have
 * already run when a failure stops it.
 */
namespace MelteBex.WeltaTro.Converters;

public partial class UmlTypeConverter<T> : ConverterBase where T : class
{
    /// <summary>
    /// Nine steps. The Directable, Connection and Connectable steps come first, and the Dependency
    /// step runs only after Relationship and DirectedRelationship have both returned true. For
    /// example, if Convert_Relationship returns false, the method returns false and the last two
    /// steps are skipped.
    /// </summary>
    private bool ConvertDependencyWithBases(T element) =>
        Convert_Directable(element)
        && Convert_Connection(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Relationship(element)
        && Convert_DirectedRelationship(element)
        && Convert_Dependency(element);

    /// <summary>
    /// This is the same nine-step sequence as the dependency chain above, followed by
    /// Convert_Deployment as a tenth step. Any change to the shared prefix should be kept in step
    /// with ConvertDependencyWithBases.
    /// </summary>
    private bool ConvertDeploymentWithBases(T element) =>
        Convert_Directable(element)
        && Convert_Connection(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Relationship(element)
        && Convert_DirectedRelationship(element)
        && Convert_Dependency(element)
        && Convert_Deployment(element);

    /// <summary>
    /// Twelve steps. It starts with the OperationOwner, DeployedArtifact and DiagramOwner steps,
    /// then runs the classifier steps. Convert_Artifact runs just before the final
    /// DeploymentSpecification step.
    /// </summary>
    private bool ConvertDeploymentSpecificationWithBases(T element) =>
        Convert_OperationOwner(element)
        && Convert_DeployedArtifact(element)
        && Convert_DiagramOwner(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TemplateableElement(element)
        && Convert_ClassifierPure(element)
        && Convert_Classifier(element)
        && Convert_Artifact(element)
        && Convert_DeploymentSpecification(element);

    /// <summary>
    /// Ten steps. It passes through the action steps ActivityNode, ExecutableNode and Action, then
    /// LinkAction and WriteLinkAction, before the DestroyLinkAction step.
    /// </summary>
    private bool ConvertDestroyLinkActionWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_ActivityNode(element)
        && Convert_ExecutableNode(element)
        && Convert_Action(element)
        && Convert_LinkAction(element)
        && Convert_WriteLinkAction(element)
        && Convert_DestroyLinkAction(element);

    /// <summary>
    /// Eight steps. This is the same action prefix as the destroy-link chain but without the
    /// LinkAction and WriteLinkAction steps.
    /// </summary>
    private bool ConvertDestroyObjectActionWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_ActivityNode(element)
        && Convert_ExecutableNode(element)
        && Convert_Action(element)
        && Convert_DestroyObjectAction(element);

    /// <summary>
    /// The InteractionFragment and OccurrenceSpecification steps run here before Connectable,
    /// unlike the execution-occurrence chain below, where they follow NamedElement. The MessageEnd
    /// and MessageOccurrenceSpecification steps precede the final step.
    /// </summary>
    private bool ConvertDestructionOccurrenceSpecificationWithBases(T element) =>
        Convert_InteractionFragment(element)
        && Convert_OccurrenceSpecification(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_MessageEnd(element)
        && Convert_MessageOccurrenceSpecification(element)
        && Convert_DestructionOccurrenceSpecification(element);

    /// <summary>
    /// Sixteen steps, the longest chains here. Device and ExecutionEnvironment share the first
    /// fifteen steps, ending with Convert_Node, and differ only in their last step.
    /// </summary>
    private bool ConvertDeviceWithBases(T element) =>
        Convert_DeploymentTarget(element)
        && Convert_OperationOwner(element)
        && Convert_TriggerOwner(element)
        && Convert_BehaviorOwner(element)
        && Convert_DiagramOwner(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TemplateableElement(element)
        && Convert_ClassifierPure(element)
        && Convert_Classifier(element)
        && Convert_BehavioredClassifier(element)
        && Convert_Class(element)
        && Convert_Node(element)
        && Convert_Device(element);

    /// <summary>
    /// Seven steps. Its first six steps, ending with ValueSpecification, are also the first six of
    /// the expression and duration-interval chains.
    /// </summary>
    private bool ConvertDurationWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TypedElement(element)
        && Convert_ValueSpecification(element)
        && Convert_Duration(element);

    /// <summary>
    /// The ConstraintExt step runs first, ahead of Connectable. Constraint and then
    /// IntervalConstraint run before the DurationConstraint step.
    /// </summary>
    private bool ConvertDurationConstraintWithBases(T element) =>
        Convert_ConstraintExt(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Constraint(element)
        && Convert_IntervalConstraint(element)
        && Convert_DurationConstraint(element);

    /// <summary>
    /// This is the value-specification prefix plus Convert_Interval, making eight steps. If
    /// Convert_Interval returns false, the DurationInterval step never runs.
    /// </summary>
    private bool ConvertDurationIntervalWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TypedElement(element)
        && Convert_ValueSpecification(element)
        && Convert_Interval(element)
        && Convert_DurationInterval(element);

    /// <summary>
    /// Six steps. It goes straight from NamedElement to the Observation step and has no
    /// TypedElement or ValueSpecification step.
    /// </summary>
    private bool ConvertDurationObservationWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Observation(element)
        && Convert_DurationObservation(element);

    /// <summary>
    /// This is the shortest multi-step chain, with three steps: Connectable, UmlElement and the
    /// Element step.
    /// </summary>
    private bool ConvertElementWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_Element(element);

    /// <summary>
    /// This follows the same eight-step relationship prefix as the dependency chain, but ends with
    /// the ElementImport step instead of Dependency.
    /// </summary>
    private bool ConvertElementImportWithBases(T element) =>
        Convert_Directable(element)
        && Convert_Connection(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Relationship(element)
        && Convert_DirectedRelationship(element)
        && Convert_ElementImport(element);

    /// <summary>
    /// Eleven steps. It shares the owner and classifier steps with the deployment-specification
    /// chain but has no DeployedArtifact step. The DataType step comes before the Enumeration step.
    /// </summary>
    private bool ConvertEnumerationWithBases(T element) =>
        Convert_OperationOwner(element)
        && Convert_DiagramOwner(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TemplateableElement(element)
        && Convert_ClassifierPure(element)
        && Convert_Classifier(element)
        && Convert_DataType(element)
        && Convert_Enumeration(element);

    /// <summary>
    /// This starts with DeploymentTarget, and DeployedArtifact runs after NamedElement.
    /// InstanceSpecification runs before the EnumerationLiteral step.
    /// </summary>
    private bool ConvertEnumerationLiteralWithBases(T element) =>
        Convert_DeploymentTarget(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_DeployedArtifact(element)
        && Convert_InstanceSpecification(element)
        && Convert_EnumerationLiteral(element);

    /// <summary>
    /// A single step with no preceding chain, so its result is exactly whatever
    /// Convert_ExceptionHandler returns.
    /// </summary>
    private bool ConvertExceptionHandlerWithBases(T element) =>
        Convert_ExceptionHandler(element);

    /// <summary>
    /// This is identical to the device chain through Convert_Node, then ends with the
    /// ExecutionEnvironment step.
    /// </summary>
    private bool ConvertExecutionEnvironmentWithBases(T element) =>
        Convert_DeploymentTarget(element)
        && Convert_OperationOwner(element)
        && Convert_TriggerOwner(element)
        && Convert_BehaviorOwner(element)
        && Convert_DiagramOwner(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TemplateableElement(element)
        && Convert_ClassifierPure(element)
        && Convert_Classifier(element)
        && Convert_BehavioredClassifier(element)
        && Convert_Class(element)
        && Convert_Node(element)
        && Convert_ExecutionEnvironment(element);

    /// <summary>
    /// Seven steps. InteractionFragment and OccurrenceSpecification come after NamedElement here,
    /// the reverse placement from the destruction-occurrence chain.
    /// </summary>
    private bool ConvertExecutionOccurrenceSpecificationWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_InteractionFragment(element)
        && Convert_OccurrenceSpecification(element)
        && Convert_ExecutionOccurrenceSpecification(element);

    /// <summary>
    /// Six steps. This is the execution-occurrence prefix through InteractionFragment, followed
    /// directly by the ExecutionSpecification step.
    /// </summary>
    private bool ConvertExecutionSpecificationWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_InteractionFragment(element)
        && Convert_ExecutionSpecification(element);

    /// <summary>
    /// The TypedElement step runs first, before Connectable. ActivityNode and ObjectNode precede
    /// the ExpansionNode step.
    /// </summary>
    private bool ConvertExpansionNodeWithBases(T element) =>
        Convert_TypedElement(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_ActivityNode(element)
        && Convert_ObjectNode(element)
        && Convert_ExpansionNode(element);

    /// <summary>
    /// Eleven steps. It opens with the ActivityNodeAndEdgesOwner and ActivityGroup steps, runs the
    /// action steps, and then runs StructuredActivityNode before ExpansionRegion.
    /// </summary>
    private bool ConvertExpansionRegionWithBases(T element) =>
        Convert_ActivityNodeAndEdgesOwner(element)
        && Convert_ActivityGroup(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_ActivityNode(element)
        && Convert_ExecutableNode(element)
        && Convert_Action(element)
        && Convert_StructuredActivityNode(element)
        && Convert_ExpansionRegion(element);

    /// <summary>
    /// This is the same six-step value-specification prefix as the duration chain, ending with the
    /// Expression step.
    /// </summary>
    private bool ConvertExpressionWithBases(T element) =>
        Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_TypedElement(element)
        && Convert_ValueSpecification(element)
        && Convert_Expression(element);

    /// <summary>
    /// This is the relationship prefix shared with the dependency and element-import chains, ending
    /// with the Extend step.
    /// </summary>
    private bool ConvertExtendWithBases(T element) =>
        Convert_Directable(element)
        && Convert_Connection(element)
        && Convert_Connectable(element)
        && Convert_UmlElement(element)
        && Convert_NamedElementExt(element)
        && Convert_NamedElement(element)
        && Convert_Relationship(element)
        && Convert_DirectedRelationship(element)
        && Convert_Extend(element);
}

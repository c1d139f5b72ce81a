/*
 * Runs a fixed chain of Visit_ callbacks on one element of reference type T for each element kind
 * from DataStoreNode to ExecutionSpecification. Each chain moves roughly from general facets to
 * the callback named for its kind. Each private hierarchy method calls its callbacks in a set
 * order on the same element and stops at the first one that returns false, passing that false
 * back. Only when every callback in a chain returns true does the method return true. The chains
 * overlap heavily, so a change to a shared step usually has to be repeated in every chain that
 * contains it.
 */
namespace MelteBex.DataModels.MyUml
{
    public partial class StructuredUmlTypeVisitor<T>
           where T : class
    {


        /// <summary>
        /// Walks the data store node path in nine calls: typed and connectable facets, the shared
        /// element and name callbacks, then activity node, object node, central buffer node and
        /// finally the data store node callback.
        /// </summary>
        private bool VisitDataStoreNodeHierarchy(T element)
        {

            // TypedElement is visited first here, before Connectable, unlike the duration chains.
            // The order is observable: reordering changes which callbacks have already run when an
            // earlier one returns false.
            if (!this.Visit_TypedElement(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_ActivityNode(element))
                return false;
            if (!this.Visit_ObjectNode(element))
                return false;
            if (!this.Visit_CentralBufferNode(element))
                return false;
            // Reached only when all eight earlier callbacks returned true. If
            // Visit_CentralBufferNode returns false, for example, this call is skipped and the
            // method returns false.
            if (!this.Visit_DataStoreNode(element))
                return false;
            return true;
        }


        /// <summary>
        /// Ten-call chain for data types: owner facets for operations and diagrams, the shared
        /// element and name callbacks, then the templateable, classifier and data type callbacks.
        /// </summary>
        private bool VisitDataTypeHierarchy(T element)
        {

            // The owner facets come before Connectable, so a false from Visit_OperationOwner ends
            // the walk before any element callback runs.
            if (!this.Visit_OperationOwner(element))
                return false;
            if (!this.Visit_DiagramOwner(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TemplateableElement(element))
                return false;
            if (!this.Visit_ClassifierPure(element))
                return false;
            if (!this.Visit_Classifier(element))
                return false;
            // The enumeration chain repeats these ten calls verbatim and adds one more, so an edit
            // here usually has to be mirrored there.
            if (!this.Visit_DataType(element))
                return false;
            return true;
        }


        /// <summary>
        /// Seven calls: the four shared element and name callbacks, then activity node, control
        /// node and decision node.
        /// </summary>
        private bool VisitDecisionNodeHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_ActivityNode(element))
                return false;
            // ControlNode sits between ActivityNode and the decision node callback, in the same
            // position the object node step holds in the data store chain.
            if (!this.Visit_ControlNode(element))
                return false;
            if (!this.Visit_DecisionNode(element))
                return false;
            return true;
        }


        /// <summary>
        /// Nine calls for dependencies: the directable and connection facets, then the shared
        /// callbacks, then relationship, directed relationship and dependency.
        /// </summary>
        private bool VisitDependencyHierarchy(T element)
        {

            // Directable and Connection open the chain. The deployment and element import chains
            // share this opening.
            if (!this.Visit_Directable(element))
                return false;
            if (!this.Visit_Connection(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            // Relationship comes before DirectedRelationship, broadest to narrowest, ahead of the
            // dependency callback.
            if (!this.Visit_Relationship(element))
                return false;
            if (!this.Visit_DirectedRelationship(element))
                return false;
            if (!this.Visit_Dependency(element))
                return false;
            return true;
        }


        /// <summary>
        /// Identical to the dependency chain for its first nine calls, with the deployment callback
        /// added as a tenth.
        /// </summary>
        private bool VisitDeploymentHierarchy(T element)
        {

            if (!this.Visit_Directable(element))
                return false;
            if (!this.Visit_Connection(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_Relationship(element))
                return false;
            if (!this.Visit_DirectedRelationship(element))
                return false;
            if (!this.Visit_Dependency(element))
                return false;
            // Runs only if the whole dependency portion returned true. A false from
            // Visit_Directable, for example, makes the method return false after a single call.
            if (!this.Visit_Deployment(element))
                return false;
            return true;
        }


        /// <summary>
        /// Twelve calls: the data type style opening plus DeployedArtifact, the classifier
        /// callbacks, then artifact and deployment specification.
        /// </summary>
        private bool VisitDeploymentSpecificationHierarchy(T element)
        {

            if (!this.Visit_OperationOwner(element))
                return false;
            // DeployedArtifact is placed between the two owner facets. In the data type chain,
            // DiagramOwner follows OperationOwner directly.
            if (!this.Visit_DeployedArtifact(element))
                return false;
            if (!this.Visit_DiagramOwner(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TemplateableElement(element))
                return false;
            if (!this.Visit_ClassifierPure(element))
                return false;
            if (!this.Visit_Classifier(element))
                return false;
            // Artifact precedes the last callback, so a false here skips
            // Visit_DeploymentSpecification.
            if (!this.Visit_Artifact(element))
                return false;
            if (!this.Visit_DeploymentSpecification(element))
                return false;
            return true;
        }


        /// <summary>
        /// Ten calls through the action path: activity node, executable node, action, link action,
        /// write link action and destroy link action.
        /// </summary>
        private bool VisitDestroyLinkActionHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_ActivityNode(element))
                return false;
            if (!this.Visit_ExecutableNode(element))
                return false;
            if (!this.Visit_Action(element))
                return false;
            if (!this.Visit_LinkAction(element))
                return false;
            // LinkAction and WriteLinkAction are intermediate steps; only the final callback is
            // named for destroying links.
            if (!this.Visit_WriteLinkAction(element))
                return false;
            if (!this.Visit_DestroyLinkAction(element))
                return false;
            return true;
        }


        /// <summary>
        /// Eight calls along the same action path as above, without the link action steps, ending
        /// with the destroy object callback.
        /// </summary>
        private bool VisitDestroyObjectActionHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_ActivityNode(element))
                return false;
            if (!this.Visit_ExecutableNode(element))
                return false;
            if (!this.Visit_Action(element))
                return false;
            // Reached only after Visit_Action returned true.
            if (!this.Visit_DestroyObjectAction(element))
                return false;
            return true;
        }


        /// <summary>
        /// Nine calls: the interaction fragment and occurrence specification facets run first, then
        /// the shared callbacks, then message end, message occurrence specification and destruction
        /// occurrence specification.
        /// </summary>
        private bool VisitDestructionOccurrenceSpecificationHierarchy(T element)
        {

            // InteractionFragment and OccurrenceSpecification precede Connectable here, whereas
            // the execution occurrence chain visits them after NamedElement. The two orders leave
            // different sets of completed callbacks when one returns false early.
            if (!this.Visit_InteractionFragment(element))
                return false;
            if (!this.Visit_OccurrenceSpecification(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_MessageEnd(element))
                return false;
            if (!this.Visit_MessageOccurrenceSpecification(element))
                return false;
            if (!this.Visit_DestructionOccurrenceSpecification(element))
                return false;
            return true;
        }


        /// <summary>
        /// The longest chains here have sixteen calls, and this is one of them. It runs five facet
        /// callbacks (deployment target and four owners), the shared element and name callbacks,
        /// the classifier path, then class, node and device.
        /// </summary>
        private bool VisitDeviceHierarchy(T element)
        {

            // DeploymentTarget opens the chain. The execution environment chain shares all of its
            // first fifteen calls.
            if (!this.Visit_DeploymentTarget(element))
                return false;
            if (!this.Visit_OperationOwner(element))
                return false;
            if (!this.Visit_TriggerOwner(element))
                return false;
            if (!this.Visit_BehaviorOwner(element))
                return false;
            if (!this.Visit_DiagramOwner(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TemplateableElement(element))
                return false;
            if (!this.Visit_ClassifierPure(element))
                return false;
            if (!this.Visit_Classifier(element))
                return false;
            if (!this.Visit_BehavioredClassifier(element))
                return false;
            // Class and then Node are visited before the device callback, so a device element must
            // pass every class-level callback first.
            if (!this.Visit_Class(element))
                return false;
            if (!this.Visit_Node(element))
                return false;
            if (!this.Visit_Device(element))
                return false;
            return true;
        }


        /// <summary>
        /// Seven calls: the shared callbacks, then typed element, value specification and duration.
        /// </summary>
        private bool VisitDurationHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            // TypedElement follows NamedElement here, after the shared callbacks. The data store
            // chain instead starts with it.
            if (!this.Visit_TypedElement(element))
                return false;
            if (!this.Visit_ValueSpecification(element))
                return false;
            if (!this.Visit_Duration(element))
                return false;
            return true;
        }


        /// <summary>
        /// Eight calls: the constraint extension facet, the shared callbacks, then constraint,
        /// interval constraint and duration constraint.
        /// </summary>
        private bool VisitDurationConstraintHierarchy(T element)
        {

            // ConstraintExt is visited before Connectable, but Visit_Constraint only runs after
            // the name callbacks, so the two constraint facets are split across the chain.
            if (!this.Visit_ConstraintExt(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_Constraint(element))
                return false;
            if (!this.Visit_IntervalConstraint(element))
                return false;
            if (!this.Visit_DurationConstraint(element))
                return false;
            return true;
        }


        /// <summary>
        /// Shares its first six calls with the duration chain, then adds interval and duration
        /// interval, for eight calls.
        /// </summary>
        private bool VisitDurationIntervalHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TypedElement(element))
                return false;
            if (!this.Visit_ValueSpecification(element))
                return false;
            // Interval is the general step; DurationInterval is reached only if it returns true.
            if (!this.Visit_Interval(element))
                return false;
            if (!this.Visit_DurationInterval(element))
                return false;
            return true;
        }


        /// <summary>
        /// Six calls: the four shared callbacks, the observation callback, then the duration
        /// observation callback.
        /// </summary>
        private bool VisitDurationObservationHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            // Observation is the only intermediate step between the name callbacks and the last
            // one.
            if (!this.Visit_Observation(element))
                return false;
            if (!this.Visit_DurationObservation(element))
                return false;
            return true;
        }


        /// <summary>
        /// The shortest multi-step chain: only Connectable and UmlElement. Every chain here except
        /// the exception handler one includes this pair.
        /// </summary>
        private bool VisitElementHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            return true;
        }


        /// <summary>
        /// Nine calls. The first eight match the dependency chain exactly, and the element import
        /// callback takes the place of Visit_Dependency.
        /// </summary>
        private bool VisitElementImportHierarchy(T element)
        {

            if (!this.Visit_Directable(element))
                return false;
            if (!this.Visit_Connection(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_Relationship(element))
                return false;
            if (!this.Visit_DirectedRelationship(element))
                return false;
            // Visit_Dependency is never called for element imports, so only these nine callbacks
            // decide the result.
            if (!this.Visit_ElementImport(element))
                return false;
            return true;
        }


        /// <summary>
        /// Eleven calls: the ten-call data type chain followed by the enumeration callback.
        /// </summary>
        private bool VisitEnumerationHierarchy(T element)
        {

            if (!this.Visit_OperationOwner(element))
                return false;
            if (!this.Visit_DiagramOwner(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TemplateableElement(element))
                return false;
            if (!this.Visit_ClassifierPure(element))
                return false;
            if (!this.Visit_Classifier(element))
                return false;
            if (!this.Visit_DataType(element))
                return false;
            // Runs last, so an enumeration passes every data type callback before its own.
            if (!this.Visit_Enumeration(element))
                return false;
            return true;
        }


        /// <summary>
        /// Eight calls: deployment target, the shared callbacks, deployed artifact, instance
        /// specification and enumeration literal.
        /// </summary>
        private bool VisitEnumerationLiteralHierarchy(T element)
        {

            // DeploymentTarget leads, as in the device chain, but this chain has no classifier
            // steps. DeployedArtifact comes after the name callbacks rather than between owner
            // facets.
            if (!this.Visit_DeploymentTarget(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_DeployedArtifact(element))
                return false;
            if (!this.Visit_InstanceSpecification(element))
                return false;
            if (!this.Visit_EnumerationLiteral(element))
                return false;
            return true;
        }


        /// <summary>
        /// Unlike every other chain here, this one visits neither the shared element callbacks nor
        /// the name callbacks.
        /// </summary>
        private bool VisitExceptionHandlerHierarchy(T element)
        {
            // Returns the single callback's result unchanged; true or false from
            // Visit_ExceptionHandler is the method's result.
            return this.Visit_ExceptionHandler(element);
        }


        /// <summary>
        /// Same sixteen-call shape as the device chain, ending with the execution environment
        /// callback instead of the device one.
        /// </summary>
        private bool VisitExecutionEnvironmentHierarchy(T element)
        {

            if (!this.Visit_DeploymentTarget(element))
                return false;
            if (!this.Visit_OperationOwner(element))
                return false;
            if (!this.Visit_TriggerOwner(element))
                return false;
            if (!this.Visit_BehaviorOwner(element))
                return false;
            if (!this.Visit_DiagramOwner(element))
                return false;
            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_TemplateableElement(element))
                return false;
            if (!this.Visit_ClassifierPure(element))
                return false;
            if (!this.Visit_Classifier(element))
                return false;
            if (!this.Visit_BehavioredClassifier(element))
                return false;
            if (!this.Visit_Class(element))
                return false;
            if (!this.Visit_Node(element))
                return false;
            // Only this final call differs from the device chain; both run through Visit_Node
            // first.
            if (!this.Visit_ExecutionEnvironment(element))
                return false;
            return true;
        }


        /// <summary>
        /// Seven calls: the shared callbacks, then interaction fragment, occurrence specification
        /// and execution occurrence specification.
        /// </summary>
        private bool VisitExecutionOccurrenceSpecificationHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            // The fragment facets come after the name callbacks here, unlike the destruction
            // occurrence chain, which starts with them.
            if (!this.Visit_InteractionFragment(element))
                return false;
            if (!this.Visit_OccurrenceSpecification(element))
                return false;
            if (!this.Visit_ExecutionOccurrenceSpecification(element))
                return false;
            return true;
        }


        /// <summary>
        /// Six calls: the shared callbacks, interaction fragment, then execution specification,
        /// with no occurrence specification step.
        /// </summary>
        private bool VisitExecutionSpecificationHierarchy(T element)
        {

            if (!this.Visit_Connectable(element))
                return false;
            if (!this.Visit_UmlElement(element))
                return false;
            if (!this.Visit_NamedElementExt(element))
                return false;
            if (!this.Visit_NamedElement(element))
                return false;
            if (!this.Visit_InteractionFragment(element))
                return false;
            // Reached only if Visit_InteractionFragment returned true. The method's result then
            // depends on this last callback alone.
            if (!this.Visit_ExecutionSpecification(element))
                return false;
            return true;
        }

    }
}

/*
 * Checks an element of type T against a fixed, ordered chain of Convert_ calls, with one method
 * per kind of model element. Each call takes the same element and returns a bool. The nested ifs
 * act as a short-circuit AND: a step runs only when the step before it returned true, and a method
 * returns true only when the last, most specific call of its chain succeeds. Most chains run a
 * shared core of Convert_Connectable, Convert_UmlElement, Convert_NamedElementExt and
 * Convert_NamedElement before steps named for narrower kinds, while the link-end methods make a
 * single call. These methods keep no state of their own, and a failing step does not undo what
 * earlier steps already did.
 */
using MelteBex.DataModels.WeltaTro.ModelTyping;
using System.Runtime.CompilerServices;

namespace MelteBex.WeltaTro.Converters
{
    /// <summary>
    /// Converter of type T, where all UmlTypeConverters are collected
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public partial class UmlTypeConverter<T> : ConverterBase
        where T : class
    {
        /// <summary>
        /// Runs thirteen calls in order: template binding, Directable, Connection, the shared
        /// named-element core, then relationship, directed relationship, dependency, abstraction
        /// and realization steps, ending with Convert_InterfaceRealization. The result is true only
        /// if all thirteen return true. From Convert_Directable through Convert_Abstraction the
        /// sequence matches ConvertManifestationHierarchy. This chain adds a template-binding step
        /// in front, and it ends with Realization and InterfaceRealization instead of
        /// Manifestation.
        /// </summary>
        private bool ConvertInterfaceRealizationHierarchy(T element)
        {
            // The first call of the chain, so every element reaches it. If it returns false, none
            // of the other twelve calls run. For example, if it returns true but
            // Convert_Connection returns false, only three calls run, the ten after Connection are
            // skipped, and control falls through to return false.
            if (Convert_TemplateBindingConnection(element))
            {
                // Directable runs before Connection here, as in ConvertManifestationHierarchy,
                // while ConvertObjectFlowHierarchy calls them the other way round. Keep each order
                // as written, because swapping two steps changes which calls run for an element
                // that fails one of them.
                if (Convert_Directable(element))
                {
                    if (Convert_Connection(element))
                    {
                        if (Convert_Connectable(element))
                        {
                            // Start of the shared core that almost every chain in this class
                            // passes through. A false from any of these four calls stops the
                            // relationship-specific steps below from ever running.
                            if (Convert_UmlElement(element))
                            {
                                if (Convert_NamedElementExt(element))
                                {
                                    if (Convert_NamedElement(element))
                                    {
                                        // The relationship steps only start once the named-element
                                        // core has passed. From here the chain narrows one step at
                                        // a time toward the realization-specific calls.
                                        if (Convert_Relationship(element))
                                        {
                                            if (Convert_DirectedRelationship(element))
                                            {
                                                if (Convert_Dependency(element))
                                                {
                                                    if (Convert_Abstraction(element))
                                                    {
                                                        if (Convert_Realization(element))
                                                        {
                                                            // Last and most specific step. It is reached only
                                                            // after the twelve calls above all returned true.
                                                            if (Convert_InterfaceRealization(element))
                                                            {
                                                                // The only success exit. It needs every nested
                                                                // condition to have been true.
                                                                return true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The single failure exit for any false in the chain. Calls that ran before the
            // failing one have already had their effect, and this method does not revert them.
            return false;
        }

        /// <summary>
        /// Seven calls: the node-and-edge owner step first, then the shared core, then
        /// Convert_ActivityGroup and finally Convert_InterruptibleActivityRegion. The result is
        /// true only when all seven succeed.
        /// </summary>
        private bool ConvertInterruptibleActivityRegionHierarchy(T element)
        {
            // Runs before the shared core. An element that fails it never reaches
            // Convert_Connectable or any later step.
            if (Convert_ActivityNodeAndEdgesOwner(element))
            {
                if (Convert_Connectable(element))
                {
                    if (Convert_UmlElement(element))
                    {
                        if (Convert_NamedElementExt(element))
                        {
                            if (Convert_NamedElement(element))
                            {
                                // Here the activity-group step comes after the named-element core.
                                // ConvertLoopNodeHierarchy instead runs it second, before
                                // Convert_Connectable, so the two chains reach it under different
                                // preconditions.
                                if (Convert_ActivityGroup(element))
                                {
                                    if (Convert_InterruptibleActivityRegion(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when any of the seven calls returns false.
            return false;
        }

        /// <summary>
        /// Seven calls: the shared core, Convert_TypedElement, Convert_ValueSpecification, then
        /// Convert_Interval. The first six match the start of every literal chain below, so a
        /// change to those steps affects intervals and literals alike.
        /// </summary>
        private bool ConvertIntervalHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            // Typed-element and value-specification steps run only after the core
                            // passes. For example, if Convert_NamedElement returns false, the
                            // count of calls made is four and neither of these runs.
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    // Most specific step. It is reached after six earlier
                                    // successes.
                                    if (Convert_Interval(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for any step of the interval chain.
            return false;
        }

        /// <summary>
        /// Seven calls: Convert_ConstraintExt first, then the shared core, Convert_Constraint, and
        /// finally Convert_IntervalConstraint.
        /// </summary>
        private bool ConvertIntervalConstraintHierarchy(T element)
        {
            // Placed ahead of the shared core, so a false here ends the method after a single
            // call.
            if (Convert_ConstraintExt(element))
            {
                if (Convert_Connectable(element))
                {
                    if (Convert_UmlElement(element))
                    {
                        if (Convert_NamedElementExt(element))
                        {
                            if (Convert_NamedElement(element))
                            {
                                // The general constraint step runs only after the core. The
                                // interval-specific step after it depends on this returning true.
                                if (Convert_Constraint(element))
                                {
                                    if (Convert_IntervalConstraint(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the interval-constraint chain.
            return false;
        }

        /// <summary>
        /// Seven calls: the shared core, Convert_ActivityNode, Convert_ControlNode, then
        /// Convert_JoinNode. The chain is identical to ConvertMergeNodeHierarchy except for its
        /// last call.
        /// </summary>
        private bool ConvertJoinNodeHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            // Activity-node and control-node steps run only after all four core
                            // steps have succeeded.
                            if (Convert_ActivityNode(element))
                            {
                                if (Convert_ControlNode(element))
                                {
                                    // The only step that separates a join node chain from the
                                    // merge node chain.
                                    if (Convert_JoinNode(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the join-node chain.
            return false;
        }

        /// <summary>
        /// Six calls: Convert_ClassifierRepresenter, the shared core, then Convert_Lifeline. The
        /// result is true only if all six succeed.
        /// </summary>
        private bool ConvertLifelineHierarchy(T element)
        {
            // Runs before the core, so an element failing it makes exactly one call.
            if (Convert_ClassifierRepresenter(element))
            {
                if (Convert_Connectable(element))
                {
                    if (Convert_UmlElement(element))
                    {
                        if (Convert_NamedElementExt(element))
                        {
                            if (Convert_NamedElement(element))
                            {
                                // Reached after five successes. Its result alone decides between
                                // the two returns.
                                if (Convert_Lifeline(element))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the lifeline chain.
            return false;
        }

        /// <summary>
        /// A chain of one call: the result is exactly what Convert_LinkEndCreationData returns.
        /// None of the shared core steps run for this kind. The if/return shape matches the longer
        /// chains.
        /// </summary>
        private bool ConvertLinkEndCreationDataHierarchy(T element)
        {
            if (Convert_LinkEndCreationData(element))
            {
                return true;
            }
            // Returned when the single call reports false.
            return false;
        }

        /// <summary>
        /// A chain of one call, mirroring the creation-data method: the result equals
        /// Convert_LinkEndData's result, and no other step runs.
        /// </summary>
        private bool ConvertLinkEndDataHierarchy(T element)
        {
            if (Convert_LinkEndData(element))
            {
                return true;
            }
            // Returned when Convert_LinkEndData reports false.
            return false;
        }

        /// <summary>
        /// A single call, like the other link-end methods: the result is exactly
        /// Convert_LinkEndDestructionData's result.
        /// </summary>
        private bool ConvertLinkEndDestructionDataHierarchy(T element)
        {
            if (Convert_LinkEndDestructionData(element))
            {
                return true;
            }
            // Returned when the single call reports false.
            return false;
        }

        /// <summary>
        /// Eight calls: the shared core, typed element, value specification, literal specification,
        /// then Convert_LiteralBoolean. For example, if Convert_TypedElement returns false, the
        /// four core calls have already run, the value-specification, literal-specification and
        /// boolean steps are skipped, and the method returns false.
        /// </summary>
        private bool ConvertLiteralBooleanHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    // The literal-specification step is shared by all six literal
                                    // chains. Only the call nested inside it differs from one
                                    // chain to the next.
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        if (Convert_LiteralBoolean(element))
                                        {
                                            // Reached only after all eight calls succeed.
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the boolean literal chain.
            return false;
        }

        /// <summary>
        /// The same seven-step prefix as the other literal chains, ending in
        /// Convert_LiteralInteger. A false at any step returns false, with no later step run.
        /// </summary>
        private bool ConvertLiteralIntegerHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        // Integer-specific step. It is the only call that differs
                                        // from the boolean chain.
                                        if (Convert_LiteralInteger(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the integer literal chain.
            return false;
        }

        /// <summary>
        /// The shared literal prefix followed by Convert_LiteralNull. All eight calls must return
        /// true for a true result.
        /// </summary>
        private bool ConvertLiteralNullHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        // Null-literal step. It is reached only after seven
                                        // successes.
                                        if (Convert_LiteralNull(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the null literal chain.
            return false;
        }

        /// <summary>
        /// The shared literal prefix followed by Convert_LiteralReal. This is eight calls in order,
        /// stopping at the first false.
        /// </summary>
        private bool ConvertLiteralRealHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        // Real-literal step, the last call of its chain.
                                        if (Convert_LiteralReal(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the real literal chain.
            return false;
        }

        /// <summary>
        /// The shared literal prefix followed by Convert_LiteralString. This is eight ordered calls
        /// with short-circuit on false.
        /// </summary>
        private bool ConvertLiteralStringHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        // String-literal step. It is reached only when the seven
                                        // before it returned true.
                                        if (Convert_LiteralString(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the string literal chain.
            return false;
        }

        /// <summary>
        /// The shared literal prefix followed by Convert_LiteralUnlimitedNatural. This is the last
        /// of the six literal chains, with the same eight-call structure.
        /// </summary>
        private bool ConvertLiteralUnlimitedNaturalHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_TypedElement(element))
                            {
                                if (Convert_ValueSpecification(element))
                                {
                                    if (Convert_LiteralSpecification(element))
                                    {
                                        // Most specific step of this chain.
                                        if (Convert_LiteralUnlimitedNatural(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the unlimited-natural literal chain.
            return false;
        }

        /// <summary>
        /// Eleven calls: the node-and-edge owner, the activity group, the shared core, activity
        /// node, executable node, action, structured activity node, then Convert_LoopNode. If the
        /// second call fails, only two calls run and the other nine are skipped.
        /// </summary>
        private bool ConvertLoopNodeHierarchy(T element)
        {
            if (Convert_ActivityNodeAndEdgesOwner(element))
            {
                // Runs before the shared core here, unlike
                // ConvertInterruptibleActivityRegionHierarchy, where the activity-group step
                // follows Convert_NamedElement.
                if (Convert_ActivityGroup(element))
                {
                    if (Convert_Connectable(element))
                    {
                        if (Convert_UmlElement(element))
                        {
                            if (Convert_NamedElementExt(element))
                            {
                                if (Convert_NamedElement(element))
                                {
                                    // From the activity-node step through the action step, the
                                    // sequence matches ConvertOpaqueActionHierarchy. Changes to
                                    // those calls affect both chains.
                                    if (Convert_ActivityNode(element))
                                    {
                                        if (Convert_ExecutableNode(element))
                                        {
                                            if (Convert_Action(element))
                                            {
                                                // The structured-node step sits between the action
                                                // step and the loop step. A false here means
                                                // Convert_LoopNode is never called.
                                                if (Convert_StructuredActivityNode(element))
                                                {
                                                    if (Convert_LoopNode(element))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the loop-node chain.
            return false;
        }

        /// <summary>
        /// Eleven calls, from Directable and Connection through the shared core and the
        /// relationship, dependency and abstraction steps, ending with Convert_Manifestation. The
        /// chain is the interface-realization chain without its template-binding and realization
        /// steps.
        /// </summary>
        private bool ConvertManifestationHierarchy(T element)
        {
            if (Convert_Directable(element))
            {
                if (Convert_Connection(element))
                {
                    if (Convert_Connectable(element))
                    {
                        if (Convert_UmlElement(element))
                        {
                            if (Convert_NamedElementExt(element))
                            {
                                if (Convert_NamedElement(element))
                                {
                                    if (Convert_Relationship(element))
                                    {
                                        if (Convert_DirectedRelationship(element))
                                        {
                                            if (Convert_Dependency(element))
                                            {
                                                // The abstraction step is where this chain and the
                                                // interface-realization chain part ways. Here the
                                                // next and last call is Convert_Manifestation.
                                                if (Convert_Abstraction(element))
                                                {
                                                    if (Convert_Manifestation(element))
                                                    {
                                                        return true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the manifestation chain.
            return false;
        }

        /// <summary>
        /// Seven calls that match the join-node chain step for step, except that the last call is
        /// Convert_MergeNode.
        /// </summary>
        private bool ConvertMergeNodeHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_ActivityNode(element))
                            {
                                if (Convert_ControlNode(element))
                                {
                                    // The only call that differs from ConvertJoinNodeHierarchy.
                                    if (Convert_MergeNode(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the merge-node chain.
            return false;
        }

        /// <summary>
        /// Six calls: the shared core, Convert_MessageExt, then Convert_Message. The
        /// extended-message step must pass before the message step runs.
        /// </summary>
        private bool ConvertMessageHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            // Comes after the core and before the plain message step. A false here
                            // skips Convert_Message entirely.
                            if (Convert_MessageExt(element))
                            {
                                if (Convert_Message(element))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the message chain.
            return false;
        }

        /// <summary>
        /// Eight calls: interaction fragment and occurrence specification first, then the shared
        /// core, message end, and Convert_MessageOccurrenceSpecification.
        /// ConvertOccurrenceSpecificationHierarchy runs the same two fragment steps only after the
        /// core, so the order of calls differs between the two chains.
        /// </summary>
        private bool ConvertMessageOccurrenceSpecificationHierarchy(T element)
        {
            // The first call here, whereas the plain occurrence-specification chain reaches this
            // step fifth. A failure here means no core step runs.
            if (Convert_InteractionFragment(element))
            {
                if (Convert_OccurrenceSpecification(element))
                {
                    if (Convert_Connectable(element))
                    {
                        if (Convert_UmlElement(element))
                        {
                            if (Convert_NamedElementExt(element))
                            {
                                if (Convert_NamedElement(element))
                                {
                                    // The message-end step. It runs only after the occurrence and
                                    // core steps, and it gates the final call.
                                    if (Convert_MessageEnd(element))
                                    {
                                        if (Convert_MessageOccurrenceSpecification(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the message occurrence chain.
            return false;
        }

        /// <summary>
        /// Seven calls: Convert_DiagramOwner, the shared core, Convert_Package, then Convert_Model.
        /// A model passes only if the package step succeeds first.
        /// </summary>
        private bool ConvertModelHierarchy(T element)
        {
            // Runs before the core. If it returns false, the method makes one call and returns
            // false.
            if (Convert_DiagramOwner(element))
            {
                if (Convert_Connectable(element))
                {
                    if (Convert_UmlElement(element))
                    {
                        if (Convert_NamedElementExt(element))
                        {
                            if (Convert_NamedElement(element))
                            {
                                // Package step. It must succeed before the model-specific call
                                // runs.
                                if (Convert_Package(element))
                                {
                                    if (Convert_Model(element))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the model chain.
            return false;
        }

        /// <summary>
        /// Fifteen calls: deployment target, four owner steps, the shared core, then templateable
        /// element, classifier steps, behaviored classifier, class and finally Convert_Node. From
        /// the operation-owner step through the class step, this matches
        /// ConvertOpaqueBehaviorHierarchy.
        /// </summary>
        private bool ConvertNodeHierarchy(T element)
        {
            // The node chain starts with the deployment-target step, where the opaque-behavior
            // chain starts with the parameter-owner step. After this first call the two chains run
            // the same thirteen steps.
            if (Convert_DeploymentTarget(element))
            {
                if (Convert_OperationOwner(element))
                {
                    if (Convert_TriggerOwner(element))
                    {
                        if (Convert_BehaviorOwner(element))
                        {
                            if (Convert_DiagramOwner(element))
                            {
                                if (Convert_Connectable(element))
                                {
                                    if (Convert_UmlElement(element))
                                    {
                                        if (Convert_NamedElementExt(element))
                                        {
                                            if (Convert_NamedElement(element))
                                            {
                                                // The templateable and classifier steps run only
                                                // after the owner steps and the core have all
                                                // passed, ten calls in so far. For example, a false
                                                // from Convert_ClassifierPure ends the method after
                                                // eleven calls.
                                                if (Convert_TemplateableElement(element))
                                                {
                                                    if (Convert_ClassifierPure(element))
                                                    {
                                                        if (Convert_Classifier(element))
                                                        {
                                                            if (Convert_BehavioredClassifier(element))
                                                            {
                                                                if (Convert_Class(element))
                                                                {
                                                                    // Most specific step. It is reached after fourteen
                                                                    // successes.
                                                                    if (Convert_Node(element))
                                                                    {
                                                                        return true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the node chain.
            return false;
        }

        /// <summary>
        /// Eight calls: Convert_Connection, Convert_Directable, the shared core,
        /// Convert_ActivityEdge and Convert_ObjectFlow. Here Connection precedes Directable, the
        /// reverse of the interface-realization and manifestation chains.
        /// </summary>
        private bool ConvertObjectFlowHierarchy(T element)
        {
            if (Convert_Connection(element))
            {
                if (Convert_Directable(element))
                {
                    if (Convert_Connectable(element))
                    {
                        if (Convert_UmlElement(element))
                        {
                            if (Convert_NamedElementExt(element))
                            {
                                if (Convert_NamedElement(element))
                                {
                                    // Activity-edge step. It must succeed before the object-flow
                                    // step runs.
                                    if (Convert_ActivityEdge(element))
                                    {
                                        if (Convert_ObjectFlow(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the object-flow chain.
            return false;
        }

        /// <summary>
        /// Six calls: the shared core, then the interaction-fragment step and
        /// Convert_OccurrenceSpecification. The result is true only if all six succeed.
        /// </summary>
        private bool ConvertOccurrenceSpecificationHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            // The fragment steps come after the core here, the reverse of the
                            // message occurrence chain.
                            if (Convert_InteractionFragment(element))
                            {
                                if (Convert_OccurrenceSpecification(element))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the occurrence-specification chain.
            return false;
        }

        /// <summary>
        /// Eight calls: the shared core, activity node, executable node, action, then
        /// Convert_OpaqueAction. It shares its activity-node through action steps with the
        /// loop-node chain but has none of that chain's owner or group steps.
        /// </summary>
        private bool ConvertOpaqueActionHierarchy(T element)
        {
            if (Convert_Connectable(element))
            {
                if (Convert_UmlElement(element))
                {
                    if (Convert_NamedElementExt(element))
                    {
                        if (Convert_NamedElement(element))
                        {
                            if (Convert_ActivityNode(element))
                            {
                                if (Convert_ExecutableNode(element))
                                {
                                    // The general action step. A false here means
                                    // Convert_OpaqueAction is never called.
                                    if (Convert_Action(element))
                                    {
                                        if (Convert_OpaqueAction(element))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the opaque-action chain.
            return false;
        }

        /// <summary>
        /// Sixteen calls, the longest chain here: parameter owner, operation, trigger, behavior and
        /// diagram owner steps, the shared core, templateable and classifier steps, class,
        /// Convert_Behavior and finally Convert_OpaqueBehavior. For example, if only the last call
        /// fails, fifteen calls have already run before it returns false.
        /// </summary>
        private bool ConvertOpaqueBehaviorHierarchy(T element)
        {
            // The parameter-owner step is the only first step that differs from the node chain.
            // The next thirteen calls match ConvertNodeHierarchy.
            if (Convert_ParameterOwner(element))
            {
                if (Convert_OperationOwner(element))
                {
                    if (Convert_TriggerOwner(element))
                    {
                        if (Convert_BehaviorOwner(element))
                        {
                            if (Convert_DiagramOwner(element))
                            {
                                if (Convert_Connectable(element))
                                {
                                    if (Convert_UmlElement(element))
                                    {
                                        if (Convert_NamedElementExt(element))
                                        {
                                            if (Convert_NamedElement(element))
                                            {
                                                if (Convert_TemplateableElement(element))
                                                {
                                                    if (Convert_ClassifierPure(element))
                                                    {
                                                        if (Convert_Classifier(element))
                                                        {
                                                            if (Convert_BehavioredClassifier(element))
                                                            {
                                                                if (Convert_Class(element))
                                                                {
                                                                    // The behavior step follows the class step, and the
                                                                    // opaque-behavior call runs only when it also
                                                                    // returns true.
                                                                    if (Convert_Behavior(element))
                                                                    {
                                                                        if (Convert_OpaqueBehavior(element))
                                                                        {
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Failure exit for the opaque-behavior chain, reached from any of its sixteen steps.
            return false;
        }

    }
}

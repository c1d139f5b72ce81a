/*
 * Decides whether one input object can be converted as a given SysML v2 metamodel kind by running
 * a fixed chain of Convert_ steps on it, one kind at a time. Each TryConvert_ method passes the
 * same input to every step in its chain and uses C#'s nested ifs as a short-circuit: the first
 * step that returns false ends the chain and the method returns false. When every earlier step
 * succeeds, the method returns whatever the target kind's own Convert_ step returns, and that step
 * always comes last. The TryConvert_ methods never call one another; each spells out its own full
 * chain, so the chains can differ in order and content.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
        /// <summary>
        /// Checks a metadata usage by running the annotating-element and metadata-feature steps,
        /// then the element, namespace, type, feature and usage steps, then occurrence usage and
        /// item usage, and finally Convert_MetadataUsage. With a chain nine levels deep, a false
        /// from any step skips every step nested under it. For example, if Convert_Namespace
        /// returns false, none of the type, feature, usage, occurrence, item or metadata-usage
        /// steps run.
        /// </summary>
        private bool TryConvert_MetadataUsage(T input)
        {
            // This chain opens with the annotation side of the kind and not with
            // Convert_SysMLElement, which most other chains here run first, so a failure here
            // stops the chain before the element step ever runs.
            if (Convert_AnnotatingElement(input))
            {
                if (Convert_MetadataFeature(input))
                {
                     if (Convert_SysMLElement(input))
                      {

                         if (Convert_Namespace(input))
                         {

                             if (Convert_Type(input))
                             {

                                 if (Convert_Feature(input))
                                 {

                                     if (Convert_Usage(input))
                                     {

                                         if (Convert_OccurrenceUsage(input))
                                         {

                                             if (Convert_ItemUsage(input))
                                             {

                                                 // Only this call's result decides a true return.
                                                 // Every step before it only decides whether the
                                                 // chain gets this far.
                                                 return Convert_MetadataUsage(input);
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                }
            }
            // Reached when any of the nine preceding steps returns false. Nothing in this method
            // undoes what the steps that already ran may have done with the input.
            return false;
        }

        /// <summary>
        /// Checks an occurrence definition through the class, element, namespace, type, classifier
        /// and definition steps, ending with Convert_OccurrenceDefinition. Unlike the usage chains,
        /// it has no feature or usage steps.
        /// </summary>
        private bool TryConvert_OccurrenceDefinition(T input)
        {
            // Convert_Class runs before Convert_SysMLElement here, while Convert_Classifier runs
            // only after the type step, so the order does not follow one fixed rule.
            if (Convert_Class(input))
            {

                if (Convert_SysMLElement(input))
                {

                    if (Convert_Namespace(input))
                    {

                        if (Convert_Type(input))
                        {

                            if (Convert_Classifier(input))
                            {

                                if (Convert_Definition(input))
                                {

                                    return Convert_OccurrenceDefinition(input);
                                }
                            }
                        }
                    }
                }
            }

            // False means at least one of the six steps returned false. The method does not say
            // which one.
            return false;
        }

        /// <summary>
        /// This is the shortest usage chain in the file: element, namespace, type, feature, usage,
        /// then the occurrence-usage step itself. The same five leading steps appear as a prefix in
        /// the event-occurrence chain below.
        /// </summary>
        private bool TryConvert_OccurrenceUsage(T input)
        {
            if (Convert_SysMLElement(input))
            {

                if (Convert_Namespace(input))
                {


                    if (Convert_Type(input))
                    {

                        if (Convert_Feature(input))
                        {

                            if (Convert_Usage(input))
                            {

                                // This method returns true only when Convert_OccurrenceUsage is
                                // reached and itself returns true. If Convert_Usage returns false,
                                // this call never happens and the method returns false.
                                return Convert_OccurrenceUsage(input);
                            }

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Repeats the whole occurrence-usage chain inline rather than calling
        /// TryConvert_OccurrenceUsage, then adds Convert_EventOccurrenceUsage. A change to the
        /// occurrence chain therefore has to be made here too for the two to stay in step.
        /// </summary>
        private bool TryConvert_EventOccurrenceUsage(T input)
        {
            if (Convert_SysMLElement(input))
            {

                if (Convert_Namespace(input))
                {


                    if (Convert_Type(input))
                    {

                        if (Convert_Feature(input))
                        {

                            if (Convert_Usage(input))
                            {

                                if (Convert_OccurrenceUsage(input))
                                {

                                    return Convert_EventOccurrenceUsage(input);
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks an assignment action usage through the usage and occurrence steps, the element,
        /// namespace, type, feature and step kinds, then Convert_ActionUsage and finally
        /// Convert_AssignmentActionUsage.
        /// </summary>
        private bool TryConvert_AssignmentActionUsage(T input)
        {
            // Unlike TryConvert_ActionUsage's sibling chains that start with the element step,
            // this one runs Convert_Usage and Convert_OccurrenceUsage before Convert_SysMLElement.
            // So on a failure at the usage step, the element step has not run yet.
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    // The element, namespace, type and feature steps run only after both
                    // usage-level steps have already returned true.
                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_AssignmentActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returned when any of the nine steps fails. Because the checks are nested, at most
            // one failing step is ever called.
            return false;
        }

        /// <summary>
        /// Checks a trigger invocation expression through element, namespace, type, feature and
        /// step, then the expression, instantiation-expression and invocation-expression steps,
        /// ending with Convert_TriggerInvocationExpression. No usage or occurrence step is part of
        /// this chain.
        /// </summary>
        private bool TryConvert_TriggerInvocationExpression(T input)
        {
            if (Convert_SysMLElement(input))
            {

                if (Convert_Namespace(input))
                {


                    if (Convert_Type(input))
                    {

                        if (Convert_Feature(input))
                        {

                            // Convert_Step is the point where this expression chain joins the
                            // action chains below. From here on it goes through the expression
                            // kinds and not through Convert_ActionUsage.
                            if (Convert_Step(input))
                            {

                                if (Convert_Expression(input))
                                {

                                    if (Convert_InstantiationExpression(input))
                                    {

                                        if (Convert_InvocationExpression(input))
                                        {

                                            return Convert_TriggerInvocationExpression(input);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // If Convert_Expression fails, for instance, both Convert_InstantiationExpression and
            // Convert_InvocationExpression are skipped and this false is returned.
            return false;
        }

        /// <summary>
        /// Has the same eight leading steps as TryConvert_AssignmentActionUsage, in the same order,
        /// and differs only in its last call, Convert_SendActionUsage.
        /// </summary>
        private bool TryConvert_SendActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_SendActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks an action definition: definition, occurrence definition, element, namespace,
        /// type, classifier, class and behavior, then Convert_ActionDefinition. It shares the
        /// definition-side steps with TryConvert_OccurrenceDefinition, but in another order.
        /// </summary>
        private bool TryConvert_ActionDefinition(T input)
        {
            if (Convert_Definition(input))
            {

                // Convert_OccurrenceDefinition runs second here, ahead of Convert_Class and
                // Convert_Classifier. In TryConvert_OccurrenceDefinition, by contrast, both of
                // those run before the occurrence-definition step.
                if (Convert_OccurrenceDefinition(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {


                                if (Convert_Classifier(input))
                                {

                                    // The class step is checked only after the classifier step,
                                    // the reverse of the position Convert_Class holds at the start
                                    // of TryConvert_OccurrenceDefinition.
                                    if (Convert_Class(input))
                                    {


                                        // Convert_Behavior appears only in this chain in the file.
                                        // It is the last check before the action-definition step
                                        // itself.
                                        if (Convert_Behavior(input))
                                        {

                                            return Convert_ActionDefinition(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the full action-usage chain, then Convert_LoopActionUsage, then
        /// Convert_WhileLoopActionUsage. At ten levels, it ties TryConvert_PerformActionUsage and
        /// TryConvert_ForLoopActionUsage as the deepest chains here.
        /// </summary>
        private bool TryConvert_WhileLoopActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            // The loop step comes between the action-usage step
                                            // and the while-loop step, so a false from it stops
                                            // the chain before the while-specific conversion runs.
                                            if (Convert_LoopActionUsage(input))
                                            {

                                                return Convert_WhileLoopActionUsage(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks a perform action usage by running the event-occurrence step first, then the
        /// action-usage chain, then Convert_PerformActionUsage.
        /// </summary>
        private bool TryConvert_PerformActionUsage(T input)
        {
            // Convert_EventOccurrenceUsage runs before Convert_Usage and Convert_OccurrenceUsage
            // here, although in TryConvert_EventOccurrenceUsage it comes after them. Callers
            // changing these steps cannot assume the usage steps have run when it is called.
            if (Convert_EventOccurrenceUsage(input))
            {

                if (Convert_Usage(input))
                {

                    if (Convert_OccurrenceUsage(input))
                    {

                        if (Convert_SysMLElement(input))
                        {

                            if (Convert_Namespace(input))
                            {


                                if (Convert_Type(input))
                                {

                                    if (Convert_Feature(input))
                                    {

                                        if (Convert_Step(input))
                                        {

                                            if (Convert_ActionUsage(input))
                                            {

                                                return Convert_PerformActionUsage(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same shape as TryConvert_WhileLoopActionUsage, including the Convert_LoopActionUsage
        /// step, with Convert_ForLoopActionUsage as the last call.
        /// </summary>
        private bool TryConvert_ForLoopActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            if (Convert_LoopActionUsage(input))
                                            {

                                                return Convert_ForLoopActionUsage(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The base action chain: usage, occurrence usage, element, namespace, type, feature and
        /// step, ending with Convert_ActionUsage. Most action-kind methods below repeat these seven
        /// steps and this call verbatim before their own steps.
        /// </summary>
        private bool TryConvert_ActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        // A true here means all eight steps returned true for this
                                        // input.
                                        return Convert_ActionUsage(input);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Identical to TryConvert_ActionUsage except that Convert_TerminateActionUsage is called
        /// after Convert_ActionUsage succeeds.
        /// </summary>
        private bool TryConvert_TerminateActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_TerminateActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Identical to TryConvert_ActionUsage except that Convert_AcceptActionUsage is called
        /// after Convert_ActionUsage succeeds.
        /// </summary>
        private bool TryConvert_AcceptActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_AcceptActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds Convert_ControlNode after the action-usage step and before Convert_DecisionNode.
        /// The merge, join and fork chains below have the same shape.
        /// </summary>
        private bool TryConvert_DecisionNode(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {
                                            // The control-node step is what separates the node
                                            // chains from the plain action chains. If it returns
                                            // false, the decision-node step is never called.
                                            if (Convert_ControlNode(input))
                                            {

                                                return Convert_DecisionNode(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the node chains around it, this chain has no control-node step: it ends right
        /// after Convert_ActionUsage with Convert_IfActionUsage.
        /// </summary>
        private bool TryConvert_IfActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_IfActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same chain as TryConvert_DecisionNode, with Convert_MergeNode as the last call.
        /// </summary>
        private bool TryConvert_MergeNode(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {
                                            if (Convert_ControlNode(input))
                                            {

                                                return Convert_MergeNode(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same chain as TryConvert_DecisionNode, with Convert_JoinNode as the last call.
        /// </summary>
        private bool TryConvert_JoinNode(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            if (Convert_ControlNode(input))
                                            {

                                                return Convert_JoinNode(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the base action chain and then Convert_LoopActionUsage. The while- and for-loop
        /// methods repeat this exact sequence before their own last step.
        /// </summary>
        private bool TryConvert_LoopActionUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_LoopActionUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same chain as TryConvert_DecisionNode, with Convert_ForkNode as the last call.
        /// </summary>
        private bool TryConvert_ForkNode(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            if (Convert_ControlNode(input))
                                            {

                                                return Convert_ForkNode(input);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the base action chain and ends with Convert_ControlNode. This is the same prefix
        /// the decision, merge, join and fork methods use before their own node step.
        /// </summary>
        private bool TryConvert_ControlNode(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_ControlNode(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The only relationship chain in the file: element, relationship, membership, owning
        /// membership and feature membership, then Convert_StateSubactionMembership. It shares only
        /// Convert_SysMLElement with the other chains.
        /// </summary>
        private bool TryConvert_StateSubactionMembership(T input)
        {
            if (Convert_SysMLElement(input))
            {

                // The relationship step takes the place that Convert_Namespace holds in the other
                // chains, so nothing in this method runs the namespace, type or feature steps.
                if (Convert_Relationship(input))
                {

                    if (Convert_Membership(input))
                    {

                        if (Convert_OwningMembership(input))
                        {

                            if (Convert_FeatureMembership(input))
                            {

                                return Convert_StateSubactionMembership(input);
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Goes through the base action chain up to Convert_ActionUsage and then calls
        /// Convert_StateUsage, with no extra step in between.
        /// </summary>
        private bool TryConvert_StateUsage(T input)
        {
            if (Convert_Usage(input))
            {

                if (Convert_OccurrenceUsage(input))
                {


                    if (Convert_SysMLElement(input))
                    {

                        if (Convert_Namespace(input))
                        {


                            if (Convert_Type(input))
                            {

                                if (Convert_Feature(input))
                                {

                                    if (Convert_Step(input))
                                    {

                                        if (Convert_ActionUsage(input))
                                        {

                                            return Convert_StateUsage(input);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // False when any of the eight steps before the state-usage step returns false. As in
            // every method here, only the first failing step is called.
            return false;
        }
    }
}

/*
 * Runs a fixed sequence of conversion steps on one element of type T for each concrete element
 * kind, and reports success as a bool. Each ConvertAs method calls shared Convert_ steps one after
 * another and stops at the first that returns false, so a later step runs only after every earlier
 * one succeeded. Most chains begin with owner or extension steps, then the common Connectable,
 * UmlElement, NamedElementExt and NamedElement steps, then the kind's ancestors from general to
 * specific. They end in the step named for the kind, whose result becomes the method's result, and
 * a few kinds delegate straight to a single step.
 */
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Converters
{
    public partial class UmlTypeConverter<T> : ConverterBase where T : class
    {
        private bool ConvertAsActionInputPin(T element)
        {
            // The unbraced ifs nest, each being the body of the one before, so this works like an
            // && chain. For example, if Convert_TypedElement returns false, none of the nine later
            // steps run and control falls through to the return false below.
            if (Convert_MultiplicityElement(element))
            if (Convert_PinExt(element))
            if (Convert_TypedElement(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ObjectNode(element))
            if (Convert_Pin(element))
            if (Convert_InputPin(element))
                return Convert_ActionInputPin(element);
            // Reached when any step before the final one fails; steps that already ran are not
            // undone by this method.
            return false;
        }

        private bool ConvertAsActivity(T element)
        {
            // Owner steps for nodes and edges, parameters, operations, triggers, behaviors and
            // diagrams come first. The chain then passes Convert_Class before Convert_Behavior, so
            // Convert_Activity runs only after both the class and behavior steps succeeded,
            // seventeen calls in all.
            if (Convert_ActivityNodeAndEdgesOwner(element))
            if (Convert_ParameterOwner(element))
            if (Convert_OperationOwner(element))
            if (Convert_TriggerOwner(element))
            if (Convert_BehaviorOwner(element))
            if (Convert_DiagramOwner(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_TemplateableElement(element))
            if (Convert_ClassifierPure(element))
            if (Convert_Classifier(element))
            if (Convert_BehavioredClassifier(element))
            if (Convert_Class(element))
            if (Convert_Behavior(element))
                return Convert_Activity(element);
            return false;
        }

        private bool ConvertAsActivityFinalNode(T element)
        {
            // After the four common steps this goes through ActivityNode, ControlNode and
            // FinalNode. If Convert_ControlNode fails, Convert_FinalNode and
            // Convert_ActivityFinalNode are skipped and the method returns false.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ControlNode(element))
            if (Convert_FinalNode(element))
                return Convert_ActivityFinalNode(element);
            return false;
        }

        private bool ConvertAsActivityParameterNode(T element)
        {
            // Same steps, in the same order, as the CentralBufferNode chain below, up to and
            // including Convert_ObjectNode; only the last call differs.
            if (Convert_TypedElement(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ObjectNode(element))
                return Convert_ActivityParameterNode(element);
            return false;
        }

        private bool ConvertAsActivityPartition(T element)
        {
            // Convert_ClassifierRepresenter and the node-and-edge owner step run before the common
            // steps. Convert_ActivityGroup is the only ancestor step before the partition's own
            // step.
            if (Convert_ClassifierRepresenter(element))
            if (Convert_ActivityNodeAndEdgesOwner(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityGroup(element))
                return Convert_ActivityPartition(element);
            return false;
        }

        private bool ConvertAsActor(T element)
        {
            // Same as the class chain except that it has no Convert_OperationOwner at the start
            // and ends in Convert_Actor instead of Convert_Class.
            if (Convert_TriggerOwner(element))
            if (Convert_BehaviorOwner(element))
            if (Convert_DiagramOwner(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_TemplateableElement(element))
            if (Convert_ClassifierPure(element))
            if (Convert_Classifier(element))
            if (Convert_BehavioredClassifier(element))
                return Convert_Actor(element);
            return false;
        }

        private bool ConvertAsAddStructuralFeatureValueAction(T element)
        {
            // Action chains share a seven-step prefix ending in Convert_Action. Here
            // Convert_StructuralFeatureAction and Convert_WriteStructuralFeatureAction follow, ten
            // calls in all.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ExecutableNode(element))
            if (Convert_Action(element))
            if (Convert_StructuralFeatureAction(element))
            if (Convert_WriteStructuralFeatureAction(element))
                return Convert_AddStructuralFeatureValueAction(element);
            return false;
        }

        private bool ConvertAsAddVariableValueAction(T element)
        {
            // Mirrors the structural-feature chain above, with the variable action steps in place
            // of the structural feature ones.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ExecutableNode(element))
            if (Convert_Action(element))
            if (Convert_VariableAction(element))
            if (Convert_WriteVariableAction(element))
                return Convert_AddVariableValueAction(element);
            return false;
        }

        private bool ConvertAsAnyReceiveEvent(T element)
        {
            // Single step: the result of Convert_AnyReceiveEvent is returned as is, and this
            // method runs no common or ancestor steps before it.
            return Convert_AnyReceiveEvent(element);
        }

        private bool ConvertAsArtifact(T element)
        {
            // Convert_OperationOwner and Convert_DeployedArtifact run first. The classifier steps
            // stop at Convert_Classifier, with no BehavioredClassifier step before the artifact's
            // own.
            if (Convert_OperationOwner(element))
            if (Convert_DeployedArtifact(element))
            if (Convert_DiagramOwner(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_TemplateableElement(element))
            if (Convert_ClassifierPure(element))
            if (Convert_Classifier(element))
                return Convert_Artifact(element);
            return false;
        }

        private bool ConvertAsAssociation(T element)
        {
            // Starts with Convert_ClassifierPure, then the template binding and connection steps.
            // The common steps and Convert_Relationship follow before Convert_Association.
            if (Convert_ClassifierPure(element))
            if (Convert_TemplateBindingConnection(element))
            if (Convert_Connection(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_Relationship(element))
                return Convert_Association(element);
            return false;
        }

        private bool ConvertAsAssociationClass(T element)
        {
            // Runs the class-side steps first: owners, TemplateableElement, Classifier,
            // BehavioredClassifier and Class. The association-side steps follow, beginning with
            // Convert_ClassifierPure, so here ClassifierPure and the common steps run only after
            // Convert_Class has succeeded. In the class chain, by contrast, they run before
            // Convert_Classifier.
            if (Convert_OperationOwner(element))
            if (Convert_TriggerOwner(element))
            if (Convert_BehaviorOwner(element))
            if (Convert_DiagramOwner(element))
            if (Convert_TemplateableElement(element))
            if (Convert_Classifier(element))
            if (Convert_BehavioredClassifier(element))
            if (Convert_Class(element))
            if (Convert_ClassifierPure(element))
            if (Convert_TemplateBindingConnection(element))
            if (Convert_Connection(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_Relationship(element))
            if (Convert_Association(element))
                return Convert_AssociationClass(element);
            return false;
        }

        private bool ConvertAsBehaviorExecutionSpecification(T element)
        {
            // Single step, returned directly with no common steps run first by this method.
            return Convert_BehaviorExecutionSpecification(element);
        }

        private bool ConvertAsBroadcastSignalAction(T element)
        {
            // Ends with the broadcast step right after Convert_InvocationAction. The two call
            // actions below insert Convert_CallAction at this point.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ExecutableNode(element))
            if (Convert_Action(element))
            if (Convert_InvocationAction(element))
                return Convert_BroadcastSignalAction(element);
            return false;
        }

        private bool ConvertAsCallBehaviorAction(T element)
        {
            // Same nine steps as the CallOperationAction chain; only the final call differs.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ExecutableNode(element))
            if (Convert_Action(element))
            if (Convert_InvocationAction(element))
            if (Convert_CallAction(element))
                return Convert_CallBehaviorAction(element);
            return false;
        }

        private bool ConvertAsCallEvent(T element)
        {
            // Event chains run the four common steps, then Convert_Event, then the event kind's
            // own step.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_Event(element))
                return Convert_CallEvent(element);
            return false;
        }

        private bool ConvertAsCallOperationAction(T element)
        {
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ExecutableNode(element))
            if (Convert_Action(element))
            if (Convert_InvocationAction(element))
            if (Convert_CallAction(element))
                return Convert_CallOperationAction(element);
            return false;
        }

        private bool ConvertAsCentralBufferNode(T element)
        {
            if (Convert_TypedElement(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_ActivityNode(element))
            if (Convert_ObjectNode(element))
                return Convert_CentralBufferNode(element);
            return false;
        }

        private bool ConvertAsChangeEvent(T element)
        {
            // Unlike the call event chain, Convert_ChangeEventExt runs before the common steps, so
            // its failure stops the chain before Convert_Connectable.
            if (Convert_ChangeEventExt(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_Event(element))
                return Convert_ChangeEvent(element);
            return false;
        }

        private bool ConvertAsClass(T element)
        {
            // Thirteen steps in all. Convert_Class is also reached in the middle of the Activity
            // and AssociationClass chains, where its result gates the later steps rather than
            // being returned.
            if (Convert_OperationOwner(element))
            if (Convert_TriggerOwner(element))
            if (Convert_BehaviorOwner(element))
            if (Convert_DiagramOwner(element))
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
            if (Convert_TemplateableElement(element))
            if (Convert_ClassifierPure(element))
            if (Convert_Classifier(element))
            if (Convert_BehavioredClassifier(element))
                return Convert_Class(element);
            return false;
        }

        private bool ConvertAsClassifierTemplateParameter(T element)
        {
            // Single step, returned directly.
            return Convert_ClassifierTemplateParameter(element);
        }

        private bool ConvertAsClause(T element)
        {
            // Only the four common steps gate Convert_Clause.
            if (Convert_Connectable(element))
            if (Convert_UmlElement(element))
            if (Convert_NamedElementExt(element))
            if (Convert_NamedElement(element))
                return Convert_Clause(element);
            return false;
        }

        private bool ConvertAsClearAssociationAction(T element)
        {
            // Single step, returned directly with no common steps run first by this method.
            return Convert_ClearAssociationAction(element);
        }
    }
}

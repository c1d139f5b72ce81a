using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml
{
    public partial class StructuredUmlTypeVisitor<T> where T : class
    {
        /// <summary>
        /// Runs the typed-element hook before the general element hooks, so an override of
        /// Visit_TypedElement that returns false stops the chain before Visit_UmlElement is ever
        /// called for an expansion node.
        /// </summary>
        private bool DispatchExpansionNode(T ogy)
        {
            if (!Visit_TypedElement(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            if (!Visit_ObjectNode(ogy)) return false;
            if (!Visit_ExpansionNode(ogy)) return false;
            return true;
        }

        private bool DispatchExpansionRegion(T ogy)
        {
            // The two grouping hooks come first here. An override of either one that returns false
            // skips every general hook and the structured-activity hook for this kind.
            if (!Visit_ActivityNodeAndEdgesOwner(ogy)) return false;
            if (!Visit_ActivityGroup(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            // The executable-node and action hooks come after Visit_ActivityNode, so an expansion
            // region passes through the action hooks as well as the activity-node hooks.
            if (!Visit_ExecutableNode(ogy)) return false;
            if (!Visit_Action(ogy)) return false;
            // Visit_StructuredActivityNode runs before Visit_ExpansionRegion. A handler that
            // declines structured nodes therefore also stops expansion regions.
            if (!Visit_StructuredActivityNode(ogy)) return false;
            if (!Visit_ExpansionRegion(ogy)) return false;
            return true;
        }

        private bool DispatchExpression(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            // For Expression, Visit_TypedElement runs after the named-element hooks, which is the
            // opposite of DispatchExpansionNode. Code that counts on the typed-element hook
            // running first has to allow for both orders.
            if (!Visit_TypedElement(ogy)) return false;
            if (!Visit_ValueSpecification(ogy)) return false;
            if (!Visit_Expression(ogy)) return false;
            return true;
        }

        private bool DispatchExtend(T ogy)
        {
            if (!Visit_Directable(ogy)) return false;
            if (!Visit_Connection(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Relationship(ogy)) return false;
            if (!Visit_DirectedRelationship(ogy)) return false;
            if (!Visit_Extend(ogy)) return false;
            return true;
        }

        private bool DispatchExtension(T ogy)
        {
            // Visit_ClassifierPure is the first hook for an extension, ahead of the connection
            // hooks. A classifier handler that returns false stops the chain before any
            // relationship hook runs.
            if (!Visit_ClassifierPure(ogy)) return false;
            if (!Visit_TemplateBindingConnection(ogy)) return false;
            if (!Visit_Connection(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Relationship(ogy)) return false;
            // Visit_Association runs right before Visit_Extension, so a handler that declines
            // associations also declines extensions.
            if (!Visit_Association(ogy)) return false;
            if (!Visit_Extension(ogy)) return false;
            return true;
        }

        private bool DispatchExtensionEnd(T ogy)
        {
            // Fourteen hooks run for an extension end, more than for any other kind in this file.
            // Every one of them must return true before Visit_ExtensionEnd is reached.
            if (!Visit_ConnectionEnd(ogy)) return false;
            if (!Visit_PropertyExt(ogy)) return false;
            if (!Visit_ConnectableElement(ogy)) return false;
            if (!Visit_Feature(ogy)) return false;
            if (!Visit_MultiplicityElement(ogy)) return false;
            if (!Visit_TypedElement(ogy)) return false;
            if (!Visit_StructuralFeature(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            // Visit_DeploymentTarget runs before Visit_Property, so a deployment-target handler
            // that returns false also blocks property handling for extension ends.
            if (!Visit_DeploymentTarget(ogy)) return false;
            if (!Visit_Property(ogy)) return false;
            if (!Visit_ExtensionEnd(ogy)) return false;
            return true;
        }

        private bool DispatchExtensionPoint(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ExtensionPoint(ogy)) return false;
            return true;
        }

        private bool DispatchFinalState(T ogy)
        {
            // The three owner hooks run first for a final state, before the connectable and
            // element hooks.
            if (!Visit_VertexOwner(ogy)) return false;
            if (!Visit_DiagramOwner(ogy)) return false;
            if (!Visit_RegionOwner(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Vertex(ogy)) return false;
            if (!Visit_StateExt(ogy)) return false;
            // Visit_State runs before Visit_FinalState, so a handler that declines states also
            // declines final states.
            if (!Visit_State(ogy)) return false;
            if (!Visit_FinalState(ogy)) return false;
            return true;
        }

        private bool DispatchFlowFinalNode(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            if (!Visit_ControlNode(ogy)) return false;
            if (!Visit_FinalNode(ogy)) return false;
            if (!Visit_FlowFinalNode(ogy)) return false;
            return true;
        }

        private bool DispatchForkNode(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            if (!Visit_ControlNode(ogy)) return false;
            if (!Visit_ForkNode(ogy)) return false;
            return true;
        }

        private bool DispatchFunctionBehavior(T ogy)
        {
            // A function behavior passes through the owner, classifier, class and behavior hooks,
            // in that order, before Visit_OpaqueBehavior and Visit_FunctionBehavior.
            if (!Visit_ParameterOwner(ogy)) return false;
            if (!Visit_OperationOwner(ogy)) return false;
            if (!Visit_TriggerOwner(ogy)) return false;
            if (!Visit_BehaviorOwner(ogy)) return false;
            if (!Visit_DiagramOwner(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_TemplateableElement(ogy)) return false;
            if (!Visit_ClassifierPure(ogy)) return false;
            if (!Visit_Classifier(ogy)) return false;
            if (!Visit_BehavioredClassifier(ogy)) return false;
            // Visit_Class runs before Visit_Behavior, so a class handler that returns false keeps
            // behavior handlers from seeing a function behavior.
            if (!Visit_Class(ogy)) return false;
            if (!Visit_Behavior(ogy)) return false;
            if (!Visit_OpaqueBehavior(ogy)) return false;
            if (!Visit_FunctionBehavior(ogy)) return false;
            return true;
        }

        private bool DispatchGate(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_MessageEnd(ogy)) return false;
            if (!Visit_Gate(ogy)) return false;
            return true;
        }

        private bool DispatchGeneralization(T ogy)
        {
            // Visit_TemplateBindingConnection comes first for a generalization, ahead of
            // Visit_Directable. In DispatchExtension it follows Visit_ClassifierPure instead.
            if (!Visit_TemplateBindingConnection(ogy)) return false;
            if (!Visit_Directable(ogy)) return false;
            if (!Visit_Connection(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Relationship(ogy)) return false;
            if (!Visit_DirectedRelationship(ogy)) return false;
            if (!Visit_Generalization(ogy)) return false;
            return true;
        }

        private bool DispatchGeneralizationSet(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_GeneralizationSet(ogy)) return false;
            return true;
        }

        private bool DispatchGeneralOrdering(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_GeneralOrdering(ogy)) return false;
            return true;
        }

        private bool DispatchInclude(T ogy)
        {
            if (!Visit_Directable(ogy)) return false;
            if (!Visit_Connection(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Relationship(ogy)) return false;
            if (!Visit_DirectedRelationship(ogy)) return false;
            if (!Visit_Include(ogy)) return false;
            return true;
        }

        private bool DispatchInformationFlow(T ogy)
        {
            if (!Visit_Directable(ogy)) return false;
            if (!Visit_Connection(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_Relationship(ogy)) return false;
            if (!Visit_DirectedRelationship(ogy)) return false;
            if (!Visit_InformationFlow(ogy)) return false;
            return true;
        }

        private bool DispatchInformationItem(T ogy)
        {
            // Only the concrete hook runs for an information item. None of the general element
            // hooks, such as Visit_UmlElement or Visit_NamedElement, is called for this kind.
            if (!Visit_InformationItem(ogy)) return false;
            return true;
        }

        private bool DispatchInitialNode(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            if (!Visit_ControlNode(ogy)) return false;
            if (!Visit_InitialNode(ogy)) return false;
            return true;
        }

        private bool DispatchInputPin(T ogy)
        {
            // The multiplicity, pin and typed-element hooks run before the element hooks for an
            // input pin, and Visit_Pin runs just before Visit_InputPin.
            if (!Visit_MultiplicityElement(ogy)) return false;
            if (!Visit_PinExt(ogy)) return false;
            if (!Visit_TypedElement(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_ActivityNode(ogy)) return false;
            if (!Visit_ObjectNode(ogy)) return false;
            if (!Visit_Pin(ogy)) return false;
            if (!Visit_InputPin(ogy)) return false;
            return true;
        }

        private bool DispatchInstanceSpecification(T ogy)
        {
            // Visit_DeploymentTarget comes first for an instance specification, and
            // Visit_DeployedArtifact runs after the named-element hooks.
            if (!Visit_DeploymentTarget(ogy)) return false;
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            if (!Visit_DeployedArtifact(ogy)) return false;
            if (!Visit_InstanceSpecification(ogy)) return false;
            return true;
        }

        private bool DispatchInstanceValue(T ogy)
        {
            if (!Visit_Connectable(ogy)) return false;
            if (!Visit_UmlElement(ogy)) return false;
            if (!Visit_NamedElementExt(ogy)) return false;
            if (!Visit_NamedElement(ogy)) return false;
            // Instance values use the same order as Expression. Visit_TypedElement follows the
            // named-element hooks and comes before Visit_ValueSpecification.
            if (!Visit_TypedElement(ogy)) return false;
            if (!Visit_ValueSpecification(ogy)) return false;
            if (!Visit_InstanceValue(ogy)) return false;
            return true;
        }
    }
}

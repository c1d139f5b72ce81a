/*
 * Runs a chain of visit callbacks on one model element, with one private dispatcher per element
 * kind, from ExpansionNode through InstanceValue. Each dispatcher passes the same element to a
 * fixed sequence of Visit_ methods and stops at the first one that returns false. That false
 * becomes the dispatcher's result, and it returns true only when every call in its sequence has
 * returned true. In every dispatcher the last call is the Visit_ method named after the
 * dispatcher, so the most specific callback runs only after all the earlier ones have accepted the
 * element. The dispatchers read and write no fields themselves, and because they are private, only
 * code in this class can call them.
 */
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MyUml
{
    public partial class StructuredUmlTypeVisitor<T> where T : class
    {
        /// <summary>
        /// Runs eight visits in order. For example, if Visit_UmlElement, the third call, returns
        /// false, the remaining five calls are skipped and the method returns false without ever
        /// reaching Visit_ExpansionNode.
        /// </summary>
        private bool DispatchExpansionNode(T element)
        {
            // Here Visit_TypedElement runs ahead of the Connectable, UmlElement, NamedElementExt,
            // NamedElement run, while DispatchExpression places it after that run, so which
            // earlier calls can stop it differs between the two dispatchers.
            if (!Visit_TypedElement(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            if (!Visit_ObjectNode(element)) return false;
            if (!Visit_ExpansionNode(element)) return false;
            // Reached only when all eight calls above returned true.
            return true;
        }

        /// <summary>
        /// Runs eleven visits, starting with two owner and group callbacks, so an element rejected
        /// by Visit_ActivityNodeAndEdgesOwner is never offered to any of the nine calls that
        /// follow.
        /// </summary>
        private bool DispatchExpansionRegion(T element)
        {
            if (!Visit_ActivityNodeAndEdgesOwner(element)) return false;
            if (!Visit_ActivityGroup(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            // Visit_ExecutableNode, Visit_Action and Visit_StructuredActivityNode run in this
            // order before the region callback; moving Visit_ExpansionRegion earlier would let it
            // run for elements that one of these later rejects.
            if (!Visit_ExecutableNode(element)) return false;
            if (!Visit_Action(element)) return false;
            if (!Visit_StructuredActivityNode(element)) return false;
            if (!Visit_ExpansionRegion(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seven visits, placing Visit_TypedElement and Visit_ValueSpecification after the
        /// shared naming run and just before Visit_Expression.
        /// </summary>
        private bool DispatchExpression(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_TypedElement(element)) return false;
            if (!Visit_ValueSpecification(element)) return false;
            if (!Visit_Expression(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs nine visits. DispatchInclude and DispatchInformationFlow make the same first eight
        /// calls in the same order and differ only in the final callback.
        /// </summary>
        private bool DispatchExtend(T element)
        {
            if (!Visit_Directable(element)) return false;
            if (!Visit_Connection(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Relationship(element)) return false;
            if (!Visit_DirectedRelationship(element)) return false;
            if (!Visit_Extend(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs ten visits. Unlike DispatchGeneralization, it starts with Visit_ClassifierPure and
        /// has no Visit_Directable or Visit_DirectedRelationship, passing through
        /// Visit_Relationship and Visit_Association before Visit_Extension.
        /// </summary>
        private bool DispatchExtension(T element)
        {
            if (!Visit_ClassifierPure(element)) return false;
            if (!Visit_TemplateBindingConnection(element)) return false;
            if (!Visit_Connection(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Relationship(element)) return false;
            if (!Visit_Association(element)) return false;
            if (!Visit_Extension(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs fourteen visits, with Visit_ConnectionEnd first and Visit_Property thirteenth. A
        /// false from any of the twelve calls before Visit_Property keeps both Visit_Property and
        /// Visit_ExtensionEnd from running.
        /// </summary>
        private bool DispatchExtensionEnd(T element)
        {
            if (!Visit_ConnectionEnd(element)) return false;
            if (!Visit_PropertyExt(element)) return false;
            if (!Visit_ConnectableElement(element)) return false;
            if (!Visit_Feature(element)) return false;
            if (!Visit_MultiplicityElement(element)) return false;
            if (!Visit_TypedElement(element)) return false;
            if (!Visit_StructuralFeature(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_DeploymentTarget(element)) return false;
            if (!Visit_Property(element)) return false;
            if (!Visit_ExtensionEnd(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs five visits: the shared naming run followed directly by Visit_ExtensionPoint, the
        /// same shape as DispatchGeneralizationSet and DispatchGeneralOrdering.
        /// </summary>
        private bool DispatchExtensionPoint(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ExtensionPoint(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs eleven visits, with three owner callbacks first and Visit_StateExt placed before
        /// Visit_State.
        /// </summary>
        private bool DispatchFinalState(T element)
        {
            if (!Visit_VertexOwner(element)) return false;
            if (!Visit_DiagramOwner(element)) return false;
            if (!Visit_RegionOwner(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Vertex(element)) return false;
            if (!Visit_StateExt(element)) return false;
            if (!Visit_State(element)) return false;
            if (!Visit_FinalState(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs eight visits. The first six match DispatchForkNode and DispatchInitialNode, and
        /// Visit_FinalNode is added before Visit_FlowFinalNode.
        /// </summary>
        private bool DispatchFlowFinalNode(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            if (!Visit_ControlNode(element)) return false;
            if (!Visit_FinalNode(element)) return false;
            if (!Visit_FlowFinalNode(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seven visits, ending with Visit_ControlNode and then Visit_ForkNode.
        /// </summary>
        private bool DispatchForkNode(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            if (!Visit_ControlNode(element)) return false;
            if (!Visit_ForkNode(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seventeen visits, the longest chain among these dispatchers. Five owner callbacks
        /// run first, and Visit_Class comes before Visit_Behavior and Visit_OpaqueBehavior, so a
        /// false from Visit_OpaqueBehavior leaves only Visit_FunctionBehavior unrun.
        /// </summary>
        private bool DispatchFunctionBehavior(T element)
        {
            if (!Visit_ParameterOwner(element)) return false;
            if (!Visit_OperationOwner(element)) return false;
            if (!Visit_TriggerOwner(element)) return false;
            if (!Visit_BehaviorOwner(element)) return false;
            if (!Visit_DiagramOwner(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_TemplateableElement(element)) return false;
            if (!Visit_ClassifierPure(element)) return false;
            if (!Visit_Classifier(element)) return false;
            if (!Visit_BehavioredClassifier(element)) return false;
            if (!Visit_Class(element)) return false;
            if (!Visit_Behavior(element)) return false;
            if (!Visit_OpaqueBehavior(element)) return false;
            if (!Visit_FunctionBehavior(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs six visits, with Visit_MessageEnd between the naming run and Visit_Gate.
        /// </summary>
        private bool DispatchGate(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_MessageEnd(element)) return false;
            if (!Visit_Gate(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs ten visits, beginning with Visit_TemplateBindingConnection and then
        /// Visit_Directable. From Visit_Connection onward its calls match DispatchExtend up to the
        /// final callback.
        /// </summary>
        private bool DispatchGeneralization(T element)
        {
            if (!Visit_TemplateBindingConnection(element)) return false;
            if (!Visit_Directable(element)) return false;
            if (!Visit_Connection(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Relationship(element)) return false;
            if (!Visit_DirectedRelationship(element)) return false;
            if (!Visit_Generalization(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs five visits: the shared naming run, then Visit_GeneralizationSet.
        /// </summary>
        private bool DispatchGeneralizationSet(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_GeneralizationSet(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs five visits: the shared naming run, then Visit_GeneralOrdering.
        /// </summary>
        private bool DispatchGeneralOrdering(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_GeneralOrdering(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs the same first eight calls as DispatchExtend, ending with Visit_Include.
        /// </summary>
        private bool DispatchInclude(T element)
        {
            if (!Visit_Directable(element)) return false;
            if (!Visit_Connection(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Relationship(element)) return false;
            if (!Visit_DirectedRelationship(element)) return false;
            if (!Visit_Include(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs the same first eight calls as DispatchExtend, ending with Visit_InformationFlow.
        /// </summary>
        private bool DispatchInformationFlow(T element)
        {
            if (!Visit_Directable(element)) return false;
            if (!Visit_Connection(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_Relationship(element)) return false;
            if (!Visit_DirectedRelationship(element)) return false;
            if (!Visit_InformationFlow(element)) return false;
            return true;
        }

        /// <summary>
        /// Makes only one call and does not include the Connectable, UmlElement, NamedElementExt,
        /// NamedElement run that every other dispatcher here makes, so its result is exactly
        /// Visit_InformationItem's result.
        /// </summary>
        private bool DispatchInformationItem(T element)
        {
            if (!Visit_InformationItem(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seven visits, the same sequence as DispatchForkNode except for the last call.
        /// </summary>
        private bool DispatchInitialNode(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            if (!Visit_ControlNode(element)) return false;
            if (!Visit_InitialNode(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs eleven visits. Visit_PinExt is the second call, while Visit_Pin is the tenth, so a
        /// false from any call in between stops the chain after the extension callback has run but
        /// before the pin callback does.
        /// </summary>
        private bool DispatchInputPin(T element)
        {
            if (!Visit_MultiplicityElement(element)) return false;
            if (!Visit_PinExt(element)) return false;
            if (!Visit_TypedElement(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_ActivityNode(element)) return false;
            if (!Visit_ObjectNode(element)) return false;
            if (!Visit_Pin(element)) return false;
            if (!Visit_InputPin(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seven visits, with Visit_DeploymentTarget first and Visit_DeployedArtifact just
        /// before Visit_InstanceSpecification.
        /// </summary>
        private bool DispatchInstanceSpecification(T element)
        {
            if (!Visit_DeploymentTarget(element)) return false;
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_DeployedArtifact(element)) return false;
            if (!Visit_InstanceSpecification(element)) return false;
            return true;
        }

        /// <summary>
        /// Runs seven visits in the same order as DispatchExpression, except that the final call is
        /// Visit_InstanceValue.
        /// </summary>
        private bool DispatchInstanceValue(T element)
        {
            if (!Visit_Connectable(element)) return false;
            if (!Visit_UmlElement(element)) return false;
            if (!Visit_NamedElementExt(element)) return false;
            if (!Visit_NamedElement(element)) return false;
            if (!Visit_TypedElement(element)) return false;
            if (!Visit_ValueSpecification(element)) return false;
            if (!Visit_InstanceValue(element)) return false;
            return true;
        }
    }
}

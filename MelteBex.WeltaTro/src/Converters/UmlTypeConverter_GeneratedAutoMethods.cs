/*
 * Supplies a default conversion hook for each UML element kind, plus some diagram and ea_-prefixed
 * kinds, as one part of the partial generic class UmlTypeConverter<T>. Every hook is protected and
 * virtual and takes conversion data of type T. Each one returns true without reading that data, so
 * by default every kind yields true and nothing is changed. A subclass changes the outcome for one
 * kind by overriding that kind's hook, and the others keep the default. T must be a reference
 * type, as the class constraint requires.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converters;
public partial class UmlTypeConverter<T> : ConverterBase where T : class
{
    /// <summary>
    /// The hook returns true for any input, including a null conversionData, because the argument
    /// is never dereferenced.
    /// </summary>
    protected virtual bool Convert_Duration(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_IntervalConstraint(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is independent of Convert_Duration and Convert_IntervalConstraint, so overriding
    /// either of those leaves it returning true.
    /// </summary>
    protected virtual bool Convert_DurationConstraint(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Interval(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Hooks for related kinds do not call one another, so a subclass that handles both Interval
    /// and DurationInterval must override each.
    /// </summary>
    protected virtual bool Convert_DurationInterval(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Observation(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_DurationObservation(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Enumeration and EnumerationLiteral have separate hooks, and overriding this one does not
    /// change the result for literals.
    /// </summary>
    protected virtual bool Convert_Enumeration(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InstanceSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_EnumerationLiteral(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExecutionEnvironment(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The hook has no side effect on conversionData, so calling it any number of times or in any
    /// order gives the same true.
    /// </summary>
    protected virtual bool Convert_ExecutionOccurrenceSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExecutionSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExpansionNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExpansionRegion(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Expression(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Extend, Extension, ExtensionEnd and ExtensionPoint each keep their own default, and a shared
    /// name prefix does not link them.
    /// </summary>
    protected virtual bool Convert_Extend(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Extension(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExtensionEnd(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExtensionPoint(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The VertexOwner and RegionOwner hooks sit beside Vertex and Region, but none calls another,
    /// so owner and owned kinds are customized separately.
    /// </summary>
    protected virtual bool Convert_VertexOwner(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_RegionOwner(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Vertex(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The Ext hook is separate from Convert_State, and neither delegates to the other, so a
    /// subclass that needs both behaviours overrides both.
    /// </summary>
    protected virtual bool Convert_StateExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_State(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Overriding Convert_State does not change this method, which keeps returning true until a
    /// subclass overrides it directly.
    /// </summary>
    protected virtual bool Convert_FinalState(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_FlowFinalNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ForkNode(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The OpaqueBehavior and FunctionBehavior defaults are identical but independent, so either
    /// can be replaced without affecting the other.
    /// </summary>
    protected virtual bool Convert_OpaqueBehavior(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_FunctionBehavior(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Gate(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The parameter type is the class's T, so an override receives the same conversion data type
    /// as every other hook here.
    /// </summary>
    protected virtual bool Convert_Generalization(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_GeneralizationSet(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_GeneralOrdering(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Include(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InformationFlow(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InitialNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InstanceValue(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Interaction, InteractionConstraint, InteractionOperand and InteractionUse each return true
    /// until a subclass supplies its own body.
    /// </summary>
    protected virtual bool Convert_Interaction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InteractionConstraint(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InteractionOperand(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InteractionUse(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Interface and InterfaceRealization defaults never inspect conversionData, so an override
    /// that reads it must handle null itself.
    /// </summary>
    protected virtual bool Convert_Interface(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InterfaceRealization(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InterruptibleActivityRegion(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_JoinNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Lifeline(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// LiteralSpecification and the specific literal hooks after it are unrelated methods, so
    /// overriding this one does not cover LiteralBoolean, LiteralInteger or the rest.
    /// </summary>
    protected virtual bool Convert_LiteralSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LiteralBoolean(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LiteralInteger(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The hook returns true regardless of input, like its siblings; the word Null in its name has
    /// no bearing on how conversionData is treated.
    /// </summary>
    protected virtual bool Convert_LiteralNull(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LiteralReal(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LiteralString(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LiteralUnlimitedNatural(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LoopNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Manifestation(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_MergeNode(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is paired with Convert_Message, but each is a separate virtual, so a subclass
    /// overrides both when both results must change.
    /// </summary>
    protected virtual bool Convert_MessageExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Message(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// A subclass that overrides Convert_Model and calls base.Convert_Model gets true from that
    /// method, not from this one.
    /// </summary>
    protected virtual bool Convert_Package(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Model(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ObjectFlow(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_OpaqueAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_OpaqueExpression(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Convert_Operation and Convert_OperationExt do not invoke this general hook, so changes made
    /// here stay local to BehavioralFeature.
    /// </summary>
    protected virtual bool Convert_BehavioralFeature(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Calling base.Convert_OperationExt from an override yields true, which the override can use
    /// as its fallback result.
    /// </summary>
    protected virtual bool Convert_OperationExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Operation(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_OutputPin(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Parameter(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Port(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// An override that returns false here changes only the PrimitiveType result.
    /// </summary>
    protected virtual bool Convert_PrimitiveType(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Profile(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Pseudostate is separate from the State and Vertex hooks, and each of those returns true
    /// independently.
    /// </summary>
    protected virtual bool Convert_Pseudostate(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadExtentAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadIsClassifiedObjectAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadSelfAction(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Each read action kind in this group has its own hook, so overriding one leaves the others
    /// returning true.
    /// </summary>
    protected virtual bool Convert_ReadStructuralFeatureAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadVariableAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Reception(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Region(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Like the other action hooks, this one does no work on conversionData and returns true.
    /// </summary>
    protected virtual bool Convert_RemoveStructuralFeatureValueAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_RemoveVariableValueAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_SendSignalAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_SequenceNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Signal(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_SignalEvent(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Slot(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StartObjectBehaviorAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StateInvariant(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This is another Ext pair: override both this hook and Convert_StateMachine when both results
    /// must change.
    /// </summary>
    protected virtual bool Convert_StateMachineExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StateMachine(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Stereotype handling is split across this hook and Convert_Stereotype, and neither calls the
    /// other.
    /// </summary>
    protected virtual bool Convert_StereotypeExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Stereotype(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Substitution(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// TemplateBinding, TemplateParameter, TemplateParameterSubstitution and TemplateSignature are
    /// separate hooks. RedefinableTemplateSignature and the typed template parameter kinds further
    /// down are separate too.
    /// </summary>
    protected virtual bool Convert_TemplateBinding(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TemplateParameter(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TemplateParameterSubstitution(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TemplateSignature(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TestIdentityAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TimeConstraint(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is separate from Convert_TimeEvent, and a base call from an override of either one
    /// returns true.
    /// </summary>
    protected virtual bool Convert_TimeEventExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TimeEvent(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TimeExpression(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TimeInterval(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_TimeObservation(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is kept apart from Convert_Transition and Convert_ProtocolTransition, so each
    /// needs its own override.
    /// </summary>
    protected virtual bool Convert_TransitionExt(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Transition(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Trigger(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Usage(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_UseCase(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ValuePin(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ValueSpecificationAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Variable(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is distinct from Convert_ea_Diagram near the end, and the two defaults return true
    /// independently.
    /// </summary>
    protected virtual bool Convert_Diagram(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The GraphNode and GraphEdge defaults accept any conversionData, null included, and return
    /// true.
    /// </summary>
    protected virtual bool Convert_GraphNode(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_GraphEdge(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_Argument(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// Even the Unknown kind returns true by default, so a subclass that wants false for it must
    /// override this hook.
    /// </summary>
    protected virtual bool Convert_Unknown(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The None kind likewise returns true unless a subclass overrides this hook.
    /// </summary>
    protected virtual bool Convert_None(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_AcceptCallAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ActionExecutionSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_AnyReceiveEvent(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_BehaviorExecutionSpecification(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ClassifierTemplateParameter(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ClearAssociationAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ConnectableElementTemplateParameter(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ConnectionPointReference(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ConsiderIgnoreFragment(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// No more specific hook here calls Convert_Element, so overriding it does not change their
    /// results.
    /// </summary>
    protected virtual bool Convert_Element(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ElementImport(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ExceptionHandler(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_InformationItem(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// LinkEndData and its creation and destruction variants each have their own default of true.
    /// </summary>
    protected virtual bool Convert_LinkEndCreationData(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LinkEndData(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_LinkEndDestructionData(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_OperationTemplateParameter(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_PackageImport(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_PackageMerge(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ParameterSet(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_PartDecomposition(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ProtocolConformance(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// This hook is not linked to Convert_StateMachine, so a subclass that treats both kinds alike
    /// overrides both.
    /// </summary>
    protected virtual bool Convert_ProtocolStateMachine(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ProtocolTransition(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_QualifierValue(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_RaiseExceptionAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadLinkAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadLinkObjectEndAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReadLinkObjectEndQualifierAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReclassifyObjectAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_RedefinableTemplateSignature(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReduceAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ReplyAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_SendObjectAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StartClassifierBehaviorAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StringExpression(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_UnmarshallAction(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_StartOwnedBehaviorAction(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// The ea_ hooks follow the same pattern: they are protected and virtual, ignore conversionData
    /// and return true.
    /// </summary>
    protected virtual bool Convert_ea_Diagram(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ea_DiagramFrame(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ea_DiagramObject(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ea_DiagramLink(T conversionData)
    {
        return true;
    }

    protected virtual bool Convert_ea_HyperlinkAction(T conversionData)
    {
        return true;
    }

    /// <summary>
    /// As with every hook before it, overriding this method is the only way to get a result other
    /// than true.
    /// </summary>
    protected virtual bool Convert_ea_AcceptEventTimerAction(T conversionData)
    {
        return true;
    }
}

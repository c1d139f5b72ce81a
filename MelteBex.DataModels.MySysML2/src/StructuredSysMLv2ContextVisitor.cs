/*
 * Routes one SysML element to a chain of overridable per-type hooks, choosing the chain by the
 * SysMLType value the element reports. VisitSysMLv2Type rejects null, then a switch picks one
 * private _Structured method for that value. That method calls the protected virtual Visit_ hooks
 * for the element and for each interface it is cast to, and passes the same context to every hook.
 * The calls are joined with &&, so they run left to right, and the first hook that returns false
 * skips the rest and makes the whole visit return false. Every hook returns true by default, so a
 * subclass overrides only the hooks it needs. SysMLType values not listed in the switch return
 * false without calling any hook.
 */
using System;

namespace MelteBex.DataModels.MySysML2
{
  /// <summary>
  /// Generic over T, the context object that is handed unchanged to every hook in a chain. The
  /// class has no fields, so any state a visit builds up must live in T or in a subclass. Every
  /// hook is protected virtual and returns true by default, so a subclass with no overrides makes
  /// every listed type visit successfully.
  /// </summary>
  public class StructuredSysMLv2ContextVisitor<T>
  {
    /// <summary>
    /// Visits all the MySysMLMetamodelData types in a structured way. 
    /// When overriding methods, the element itself and base elements are called manually
    /// </summary>
    /// <param name="element">The element to visit. Has to inherit from IMySysMLElement</param>
    /// <param name="context">An additional context hand over parameter (use object if you don't need one)</param>
    /// <returns>Will be true if something is visited</returns>
    public bool VisitSysMLv2Type(IMySysMLElement element, T context)
    {
       // Null is rejected before the switch, so reading element.SysMLType below cannot fail on a
       // null reference, and no chain reached through this method starts from a null element.
       if (element == null)
        {
           // The same false comes back for a null element, for an unlisted SysMLType and for any
           // hook that returns false, so the result alone does not tell a caller which of these
           // happened.
           return false; // can't do anything
        }
       
    
    // Dispatch uses the reported SysMLType, not the runtime type. An element whose reported value
    // and implemented interfaces disagree still takes the chain for the reported value, and each
    // failed as cast inside that chain passes null to the matching hook.
    switch (element.SysMLType)  
    { 
        // Unknown and None go to methods that call a single hook with the element uncast, so
        // neither Visit_SysMLElement nor any interface hook runs for them.
        case AllSysMLTypes.Unknown: return Visit_Unknown_Structured(element, context);
        case AllSysMLTypes.None: return Visit_None_Structured(element, context);
        // Each later case maps one enum value to its own _Structured method, which returns the &&
        // of its hooks. A new SysMLType value needs its own case and method here, or it falls
        // through to the default and returns false.
        case AllSysMLTypes.SelectExpression: return Visit_SelectExpression_Structured(element, context);
        case AllSysMLTypes.InstantiationExpression: return Visit_InstantiationExpression_Structured(element, context);
        case AllSysMLTypes.ConstructorExpression: return Visit_ConstructorExpression_Structured(element, context);
        case AllSysMLTypes.NullExpression: return Visit_NullExpression_Structured(element, context);
        case AllSysMLTypes.OperatorExpression: return Visit_OperatorExpression_Structured(element, context);
        case AllSysMLTypes.InvocationExpression: return Visit_InvocationExpression_Structured(element, context);
        case AllSysMLTypes.IndexExpression: return Visit_IndexExpression_Structured(element, context);
        case AllSysMLTypes.CollectExpression: return Visit_CollectExpression_Structured(element, context);
        case AllSysMLTypes.LiteralBoolean: return Visit_LiteralBoolean_Structured(element, context);
        case AllSysMLTypes.FeatureReferenceExpression: return Visit_FeatureReferenceExpression_Structured(element, context);
        case AllSysMLTypes.MetadataAccessExpression: return Visit_MetadataAccessExpression_Structured(element, context);
        case AllSysMLTypes.LiteralRational: return Visit_LiteralRational_Structured(element, context);
        case AllSysMLTypes.LiteralInteger: return Visit_LiteralInteger_Structured(element, context);
        case AllSysMLTypes.LiteralString: return Visit_LiteralString_Structured(element, context);
        case AllSysMLTypes.FeatureChainExpression: return Visit_FeatureChainExpression_Structured(element, context);
        case AllSysMLTypes.LiteralExpression: return Visit_LiteralExpression_Structured(element, context);
        case AllSysMLTypes.LiteralInfinity: return Visit_LiteralInfinity_Structured(element, context);
        case AllSysMLTypes.BooleanExpression: return Visit_BooleanExpression_Structured(element, context);
        // ReturnParameterMembership takes the Relationship and Membership branch of hooks, not the
        // Namespace and Type branch that the expression cases above use.
        case AllSysMLTypes.ReturnParameterMembership: return Visit_ReturnParameterMembership_Structured(element, context);
        case AllSysMLTypes.Expression: return Visit_Expression_Structured(element, context);
        case AllSysMLTypes.Predicate: return Visit_Predicate_Structured(element, context);
        case AllSysMLTypes.Invariant: return Visit_Invariant_Structured(element, context);
        case AllSysMLTypes.ResultExpressionMembership: return Visit_ResultExpressionMembership_Structured(element, context);
        case AllSysMLTypes.Function: return Visit_Function_Structured(element, context);
        case AllSysMLTypes.Structure: return Visit_Structure_Structured(element, context);
        case AllSysMLTypes.MultiplicityRange: return Visit_MultiplicityRange_Structured(element, context);
        case AllSysMLTypes.FeatureValue: return Visit_FeatureValue_Structured(element, context);
        case AllSysMLTypes.Class: return Visit_Class_Structured(element, context);
        case AllSysMLTypes.DataType: return Visit_DataType_Structured(element, context);
        case AllSysMLTypes.BindingConnector: return Visit_BindingConnector_Structured(element, context);
        case AllSysMLTypes.Connector: return Visit_Connector_Structured(element, context);
        case AllSysMLTypes.Succession: return Visit_Succession_Structured(element, context);
        case AllSysMLTypes.Step: return Visit_Step_Structured(element, context);
        case AllSysMLTypes.Behavior: return Visit_Behavior_Structured(element, context);
        case AllSysMLTypes.ParameterMembership: return Visit_ParameterMembership_Structured(element, context);
        case AllSysMLTypes.AssociationStructure: return Visit_AssociationStructure_Structured(element, context);
        case AllSysMLTypes.Association: return Visit_Association_Structured(element, context);
        case AllSysMLTypes.Package: return Visit_Package_Structured(element, context);
        case AllSysMLTypes.LibraryPackage: return Visit_LibraryPackage_Structured(element, context);
        case AllSysMLTypes.ElementFilterMembership: return Visit_ElementFilterMembership_Structured(element, context);
        case AllSysMLTypes.Metaclass: return Visit_Metaclass_Structured(element, context);
        case AllSysMLTypes.MetadataFeature: return Visit_MetadataFeature_Structured(element, context);
        case AllSysMLTypes.Flow: return Visit_Flow_Structured(element, context);
        case AllSysMLTypes.FlowEnd: return Visit_FlowEnd_Structured(element, context);
        case AllSysMLTypes.PayloadFeature: return Visit_PayloadFeature_Structured(element, context);
        case AllSysMLTypes.Interaction: return Visit_Interaction_Structured(element, context);
        case AllSysMLTypes.SuccessionFlow: return Visit_SuccessionFlow_Structured(element, context);
        case AllSysMLTypes.Multiplicity: return Visit_Multiplicity_Structured(element, context);
        case AllSysMLTypes.Specialization: return Visit_Specialization_Structured(element, context);
        case AllSysMLTypes.FeatureMembership: return Visit_FeatureMembership_Structured(element, context);
        // Type, Feature, Classifier and the other general kinds get their own short chains, so an
        // element that reports a general kind never reaches the hooks of its more specific kinds.
        case AllSysMLTypes.Type: return Visit_Type_Structured(element, context);
        case AllSysMLTypes.Intersecting: return Visit_Intersecting_Structured(element, context);
        case AllSysMLTypes.Conjugation: return Visit_Conjugation_Structured(element, context);
        case AllSysMLTypes.Differencing: return Visit_Differencing_Structured(element, context);
        case AllSysMLTypes.Unioning: return Visit_Unioning_Structured(element, context);
        case AllSysMLTypes.Disjoining: return Visit_Disjoining_Structured(element, context);
        case AllSysMLTypes.Classifier: return Visit_Classifier_Structured(element, context);
        case AllSysMLTypes.Subclassification: return Visit_Subclassification_Structured(element, context);
        case AllSysMLTypes.FeatureTyping: return Visit_FeatureTyping_Structured(element, context);
        case AllSysMLTypes.EndFeatureMembership: return Visit_EndFeatureMembership_Structured(element, context);
        case AllSysMLTypes.TypeFeaturing: return Visit_TypeFeaturing_Structured(element, context);
        case AllSysMLTypes.Subsetting: return Visit_Subsetting_Structured(element, context);
        case AllSysMLTypes.CrossSubsetting: return Visit_CrossSubsetting_Structured(element, context);
        case AllSysMLTypes.Redefinition: return Visit_Redefinition_Structured(element, context);
        case AllSysMLTypes.FeatureChaining: return Visit_FeatureChaining_Structured(element, context);
        case AllSysMLTypes.FeatureInverting: return Visit_FeatureInverting_Structured(element, context);
        case AllSysMLTypes.Feature: return Visit_Feature_Structured(element, context);
        case AllSysMLTypes.ReferenceSubsetting: return Visit_ReferenceSubsetting_Structured(element, context);
        case AllSysMLTypes.AnnotatingElement: return Visit_AnnotatingElement_Structured(element, context);
        case AllSysMLTypes.Comment: return Visit_Comment_Structured(element, context);
        case AllSysMLTypes.Annotation: return Visit_Annotation_Structured(element, context);
        case AllSysMLTypes.Documentation: return Visit_Documentation_Structured(element, context);
        case AllSysMLTypes.TextualRepresentation: return Visit_TextualRepresentation_Structured(element, context);
        case AllSysMLTypes.MembershipImport: return Visit_MembershipImport_Structured(element, context);
        case AllSysMLTypes.Import: return Visit_Import_Structured(element, context);
        case AllSysMLTypes.OwningMembership: return Visit_OwningMembership_Structured(element, context);
        case AllSysMLTypes.NamespaceImport: return Visit_NamespaceImport_Structured(element, context);
        case AllSysMLTypes.Namespace: return Visit_Namespace_Structured(element, context);
        case AllSysMLTypes.Membership: return Visit_Membership_Structured(element, context);
        // Element maps to the shortest chain, one that calls only Visit_SysMLElement.
        case AllSysMLTypes.Element: return Visit_Element_Structured(element, context);
        case AllSysMLTypes.Relationship: return Visit_Relationship_Structured(element, context);
        case AllSysMLTypes.Dependency: return Visit_Dependency_Structured(element, context);
        // The SysML usage and definition kinds follow; many of their chains start with Usage or
        // Definition hooks before Visit_SysMLElement.
        case AllSysMLTypes.VerificationCaseUsage: return Visit_VerificationCaseUsage_Structured(element, context);
        case AllSysMLTypes.VerificationCaseDefinition: return Visit_VerificationCaseDefinition_Structured(element, context);
        case AllSysMLTypes.RequirementVerificationMembership: return Visit_RequirementVerificationMembership_Structured(element, context);
        case AllSysMLTypes.MetadataDefinition: return Visit_MetadataDefinition_Structured(element, context);
        case AllSysMLTypes.MetadataUsage: return Visit_MetadataUsage_Structured(element, context);
        case AllSysMLTypes.OccurrenceDefinition: return Visit_OccurrenceDefinition_Structured(element, context);
        case AllSysMLTypes.OccurrenceUsage: return Visit_OccurrenceUsage_Structured(element, context);
        case AllSysMLTypes.EventOccurrenceUsage: return Visit_EventOccurrenceUsage_Structured(element, context);
        case AllSysMLTypes.AssignmentActionUsage: return Visit_AssignmentActionUsage_Structured(element, context);
        case AllSysMLTypes.TriggerInvocationExpression: return Visit_TriggerInvocationExpression_Structured(element, context);
        case AllSysMLTypes.SendActionUsage: return Visit_SendActionUsage_Structured(element, context);
        case AllSysMLTypes.ActionDefinition: return Visit_ActionDefinition_Structured(element, context);
        case AllSysMLTypes.WhileLoopActionUsage: return Visit_WhileLoopActionUsage_Structured(element, context);
        case AllSysMLTypes.PerformActionUsage: return Visit_PerformActionUsage_Structured(element, context);
        case AllSysMLTypes.ForLoopActionUsage: return Visit_ForLoopActionUsage_Structured(element, context);
        case AllSysMLTypes.ActionUsage: return Visit_ActionUsage_Structured(element, context);
        case AllSysMLTypes.TerminateActionUsage: return Visit_TerminateActionUsage_Structured(element, context);
        case AllSysMLTypes.AcceptActionUsage: return Visit_AcceptActionUsage_Structured(element, context);
        case AllSysMLTypes.DecisionNode: return Visit_DecisionNode_Structured(element, context);
        case AllSysMLTypes.IfActionUsage: return Visit_IfActionUsage_Structured(element, context);
        case AllSysMLTypes.MergeNode: return Visit_MergeNode_Structured(element, context);
        case AllSysMLTypes.JoinNode: return Visit_JoinNode_Structured(element, context);
        case AllSysMLTypes.LoopActionUsage: return Visit_LoopActionUsage_Structured(element, context);
        case AllSysMLTypes.ForkNode: return Visit_ForkNode_Structured(element, context);
        case AllSysMLTypes.ControlNode: return Visit_ControlNode_Structured(element, context);
        case AllSysMLTypes.StateSubactionMembership: return Visit_StateSubactionMembership_Structured(element, context);
        case AllSysMLTypes.StateUsage: return Visit_StateUsage_Structured(element, context);
        case AllSysMLTypes.TransitionFeatureMembership: return Visit_TransitionFeatureMembership_Structured(element, context);
        case AllSysMLTypes.StateDefinition: return Visit_StateDefinition_Structured(element, context);
        case AllSysMLTypes.ExhibitStateUsage: return Visit_ExhibitStateUsage_Structured(element, context);
        case AllSysMLTypes.TransitionUsage: return Visit_TransitionUsage_Structured(element, context);
        case AllSysMLTypes.CaseDefinition: return Visit_CaseDefinition_Structured(element, context);
        case AllSysMLTypes.CaseUsage: return Visit_CaseUsage_Structured(element, context);
        case AllSysMLTypes.ObjectiveMembership: return Visit_ObjectiveMembership_Structured(element, context);
        case AllSysMLTypes.ConcernDefinition: return Visit_ConcernDefinition_Structured(element, context);
        case AllSysMLTypes.ActorMembership: return Visit_ActorMembership_Structured(element, context);
        case AllSysMLTypes.SubjectMembership: return Visit_SubjectMembership_Structured(element, context);
        case AllSysMLTypes.RequirementUsage: return Visit_RequirementUsage_Structured(element, context);
        case AllSysMLTypes.StakeholderMembership: return Visit_StakeholderMembership_Structured(element, context);
        case AllSysMLTypes.RequirementDefinition: return Visit_RequirementDefinition_Structured(element, context);
        case AllSysMLTypes.FramedConcernMembership: return Visit_FramedConcernMembership_Structured(element, context);
        case AllSysMLTypes.SatisfyRequirementUsage: return Visit_SatisfyRequirementUsage_Structured(element, context);
        case AllSysMLTypes.ConcernUsage: return Visit_ConcernUsage_Structured(element, context);
        case AllSysMLTypes.RequirementConstraintMembership: return Visit_RequirementConstraintMembership_Structured(element, context);
        case AllSysMLTypes.AttributeDefinition: return Visit_AttributeDefinition_Structured(element, context);
        case AllSysMLTypes.AttributeUsage: return Visit_AttributeUsage_Structured(element, context);
        case AllSysMLTypes.ViewpointDefinition: return Visit_ViewpointDefinition_Structured(element, context);
        case AllSysMLTypes.MembershipExpose: return Visit_MembershipExpose_Structured(element, context);
        case AllSysMLTypes.ViewUsage: return Visit_ViewUsage_Structured(element, context);
        case AllSysMLTypes.RenderingDefinition: return Visit_RenderingDefinition_Structured(element, context);
        case AllSysMLTypes.RenderingUsage: return Visit_RenderingUsage_Structured(element, context);
        case AllSysMLTypes.Expose: return Visit_Expose_Structured(element, context);
        case AllSysMLTypes.NamespaceExpose: return Visit_NamespaceExpose_Structured(element, context);
        case AllSysMLTypes.ViewRenderingMembership: return Visit_ViewRenderingMembership_Structured(element, context);
        case AllSysMLTypes.ViewpointUsage: return Visit_ViewpointUsage_Structured(element, context);
        case AllSysMLTypes.ViewDefinition: return Visit_ViewDefinition_Structured(element, context);
        case AllSysMLTypes.AssertConstraintUsage: return Visit_AssertConstraintUsage_Structured(element, context);
        case AllSysMLTypes.ConstraintDefinition: return Visit_ConstraintDefinition_Structured(element, context);
        case AllSysMLTypes.ConstraintUsage: return Visit_ConstraintUsage_Structured(element, context);
        case AllSysMLTypes.BindingConnectorAsUsage: return Visit_BindingConnectorAsUsage_Structured(element, context);
        case AllSysMLTypes.ConnectionDefinition: return Visit_ConnectionDefinition_Structured(element, context);
        case AllSysMLTypes.ConnectionUsage: return Visit_ConnectionUsage_Structured(element, context);
        case AllSysMLTypes.ConnectorAsUsage: return Visit_ConnectorAsUsage_Structured(element, context);
        case AllSysMLTypes.SuccessionAsUsage: return Visit_SuccessionAsUsage_Structured(element, context);
        case AllSysMLTypes.PortConjugation: return Visit_PortConjugation_Structured(element, context);
        case AllSysMLTypes.ConjugatedPortTyping: return Visit_ConjugatedPortTyping_Structured(element, context);
        case AllSysMLTypes.ConjugatedPortDefinition: return Visit_ConjugatedPortDefinition_Structured(element, context);
        case AllSysMLTypes.PortUsage: return Visit_PortUsage_Structured(element, context);
        case AllSysMLTypes.PortDefinition: return Visit_PortDefinition_Structured(element, context);
        case AllSysMLTypes.PartUsage: return Visit_PartUsage_Structured(element, context);
        case AllSysMLTypes.PartDefinition: return Visit_PartDefinition_Structured(element, context);
        case AllSysMLTypes.FlowUsage: return Visit_FlowUsage_Structured(element, context);
        case AllSysMLTypes.SuccessionFlowUsage: return Visit_SuccessionFlowUsage_Structured(element, context);
        case AllSysMLTypes.FlowDefinition: return Visit_FlowDefinition_Structured(element, context);
        case AllSysMLTypes.CalculationDefinition: return Visit_CalculationDefinition_Structured(element, context);
        case AllSysMLTypes.CalculationUsage: return Visit_CalculationUsage_Structured(element, context);
        case AllSysMLTypes.InterfaceUsage: return Visit_InterfaceUsage_Structured(element, context);
        case AllSysMLTypes.InterfaceDefinition: return Visit_InterfaceDefinition_Structured(element, context);
        case AllSysMLTypes.AnalysisCaseDefinition: return Visit_AnalysisCaseDefinition_Structured(element, context);
        case AllSysMLTypes.AnalysisCaseUsage: return Visit_AnalysisCaseUsage_Structured(element, context);
        case AllSysMLTypes.AllocationDefinition: return Visit_AllocationDefinition_Structured(element, context);
        case AllSysMLTypes.AllocationUsage: return Visit_AllocationUsage_Structured(element, context);
        case AllSysMLTypes.VariantMembership: return Visit_VariantMembership_Structured(element, context);
        case AllSysMLTypes.Definition: return Visit_Definition_Structured(element, context);
        case AllSysMLTypes.ReferenceUsage: return Visit_ReferenceUsage_Structured(element, context);
        case AllSysMLTypes.Usage: return Visit_Usage_Structured(element, context);
        case AllSysMLTypes.EnumerationUsage: return Visit_EnumerationUsage_Structured(element, context);
        case AllSysMLTypes.EnumerationDefinition: return Visit_EnumerationDefinition_Structured(element, context);
        case AllSysMLTypes.ItemDefinition: return Visit_ItemDefinition_Structured(element, context);
        case AllSysMLTypes.ItemUsage: return Visit_ItemUsage_Structured(element, context);
        case AllSysMLTypes.IncludeUseCaseUsage: return Visit_IncludeUseCaseUsage_Structured(element, context);
        case AllSysMLTypes.UseCaseDefinition: return Visit_UseCaseDefinition_Structured(element, context);
        case AllSysMLTypes.UseCaseUsage: return Visit_UseCaseUsage_Structured(element, context);
        // Any SysMLType value not listed above returns false with no hook called, which is the
        // same result as a null element.
        default: return false;
    }
    }
    /// <summary>
    /// Visit_SysMLElement is not called here, so an override of it never sees Unknown elements, and
    /// the result is whatever Visit_Unknown returns, true by default.
    /// </summary>
    private bool Visit_Unknown_Structured(IMySysMLElement element, T context)
    {
        // MySysMLElement is not a list, so only one cast is possible
        return Visit_Unknown(element, context);
    }
    /// <summary>
    /// Same shape as the Unknown path: one hook, the element uncast, and no base hooks, so the
    /// result comes from Visit_None alone.
    /// </summary>
    private bool Visit_None_Structured(IMySysMLElement element, T context)
    {
        // MySysMLElement is not a list, so only one cast is possible
        return Visit_None(element, context);
    }
    /// <summary>
    /// Ten hooks run, from Visit_SysMLElement down to Visit_SelectExpression. If Visit_Step returns
    /// false, for example, the Expression, InstantiationExpression, InvocationExpression,
    /// OperatorExpression and SelectExpression hooks are skipped and the visit returns false.
    /// </summary>
    private bool Visit_SelectExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SelectExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_OperatorExpression(element as IMyOperatorExpression, context) && Visit_SelectExpression(element as IMySelectExpression, context);
    }
    /// <summary>
    /// Seven hooks; the chain ends at Visit_InstantiationExpression, so an override of
    /// Visit_InvocationExpression is never reached for elements reporting this type, even if they
    /// implement IMyInvocationExpression.
    /// </summary>
    private bool Visit_InstantiationExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that InstantiationExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context);
    }
    /// <summary>
    /// Eight hooks; after Visit_InstantiationExpression it goes straight to
    /// Visit_ConstructorExpression, leaving out the Invocation and Operator hooks that the Select
    /// chain calls.
    /// </summary>
    private bool Visit_ConstructorExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConstructorExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_ConstructorExpression(element as IMyConstructorExpression, context);
    }
    /// <summary>
    /// Seven hooks; Visit_NullExpression follows Visit_Expression directly, with no Instantiation
    /// hook in between.
    /// </summary>
    private bool Visit_NullExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that NullExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_NullExpression(element as IMyNullExpression, context);
    }
    /// <summary>
    /// Nine hooks, ending Instantiation, Invocation, Operator; this same prefix ends the Select,
    /// Index, Collect and FeatureChain chains, so an override of Visit_OperatorExpression also runs
    /// for those types.
    /// </summary>
    private bool Visit_OperatorExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that OperatorExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_OperatorExpression(element as IMyOperatorExpression, context);
    }
    /// <summary>
    /// Eight hooks; the Operator hook is not part of this chain, so elements reporting
    /// InvocationExpression stop at Visit_InvocationExpression.
    /// </summary>
    private bool Visit_InvocationExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that InvocationExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context);
    }
    /// <summary>
    /// Ten hooks; Visit_IndexExpression runs only after all nine OperatorExpression-chain hooks
    /// return true.
    /// </summary>
    private bool Visit_IndexExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that IndexExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_OperatorExpression(element as IMyOperatorExpression, context) && Visit_IndexExpression(element as IMyIndexExpression, context);
    }
    /// <summary>
    /// Ten hooks with the same nine-hook prefix as IndexExpression; only the last hook differs.
    /// </summary>
    private bool Visit_CollectExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CollectExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_OperatorExpression(element as IMyOperatorExpression, context) && Visit_CollectExpression(element as IMyCollectExpression, context);
    }
    /// <summary>
    /// Eight hooks, ending with Visit_LiteralExpression and then Visit_LiteralBoolean; the
    /// Instantiation, Invocation and Operator hooks are not in any literal chain.
    /// </summary>
    private bool Visit_LiteralBoolean_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralBoolean can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context) && Visit_LiteralBoolean(element as IMyLiteralBoolean, context);
    }
    /// <summary>
    /// Seven hooks; Visit_FeatureReferenceExpression sits directly after Visit_Expression.
    /// </summary>
    private bool Visit_FeatureReferenceExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureReferenceExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_FeatureReferenceExpression(element as IMyFeatureReferenceExpression, context);
    }
    /// <summary>
    /// Seven hooks with the same six-hook prefix as FeatureReferenceExpression, differing only in
    /// the last hook.
    /// </summary>
    private bool Visit_MetadataAccessExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MetadataAccessExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_MetadataAccessExpression(element as IMyMetadataAccessExpression, context);
    }
    /// <summary>
    /// Eight hooks; a false from Visit_LiteralExpression skips Visit_LiteralRational, as it does
    /// for every literal type that passes through that hook.
    /// </summary>
    private bool Visit_LiteralRational_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralRational can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context) && Visit_LiteralRational(element as IMyLiteralRational, context);
    }
    /// <summary>
    /// Eight hooks, the literal prefix followed by Visit_LiteralInteger.
    /// </summary>
    private bool Visit_LiteralInteger_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralInteger can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context) && Visit_LiteralInteger(element as IMyLiteralInteger, context);
    }
    /// <summary>
    /// Eight hooks, the literal prefix followed by Visit_LiteralString.
    /// </summary>
    private bool Visit_LiteralString_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralString can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context) && Visit_LiteralString(element as IMyLiteralString, context);
    }
    /// <summary>
    /// Ten hooks sharing the OperatorExpression prefix; Visit_FeatureChainExpression comes last.
    /// </summary>
    private bool Visit_FeatureChainExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureChainExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_OperatorExpression(element as IMyOperatorExpression, context) && Visit_FeatureChainExpression(element as IMyFeatureChainExpression, context);
    }
    /// <summary>
    /// Seven hooks; elements reporting the plain LiteralExpression type stop at
    /// Visit_LiteralExpression and reach no specific literal hook.
    /// </summary>
    private bool Visit_LiteralExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context);
    }
    /// <summary>
    /// Eight hooks, the literal prefix followed by Visit_LiteralInfinity.
    /// </summary>
    private bool Visit_LiteralInfinity_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LiteralInfinity can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_LiteralExpression(element as IMyLiteralExpression, context) && Visit_LiteralInfinity(element as IMyLiteralInfinity, context);
    }
    /// <summary>
    /// Seven hooks; Visit_BooleanExpression is also reached from the Invariant chain and from the
    /// constraint and requirement usage chains, where it comes after Visit_Expression.
    /// </summary>
    private bool Visit_BooleanExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that BooleanExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context);
    }
    /// <summary>
    /// Seven hooks down the relationship branch: SysMLElement, Relationship, Membership,
    /// OwningMembership, FeatureMembership, ParameterMembership, then ReturnParameterMembership; no
    /// Namespace or Type hook runs.
    /// </summary>
    private bool Visit_ReturnParameterMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ReturnParameterMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ParameterMembership(element as IMyParameterMembership, context) && Visit_ReturnParameterMembership(element as IMyReturnParameterMembership, context);
    }
    /// <summary>
    /// Six hooks; this prefix, SysMLElement through Expression, opens every expression chain above.
    /// </summary>
    private bool Visit_Expression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Expression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context);
    }
    /// <summary>
    /// Eight hooks down the classifier branch (Classifier, Class, Behavior, Function, Predicate)
    /// with no Feature or Step hook, unlike the expression chains.
    /// </summary>
    private bool Visit_Predicate_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Predicate can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_Predicate(element as IMyPredicate, context);
    }
    /// <summary>
    /// Eight hooks; Visit_Invariant comes after Visit_BooleanExpression, so a false from
    /// Visit_BooleanExpression skips it.
    /// </summary>
    private bool Visit_Invariant_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Invariant can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_Invariant(element as IMyInvariant, context);
    }
    /// <summary>
    /// Six hooks; Visit_ResultExpressionMembership follows Visit_FeatureMembership directly, with
    /// no ParameterMembership hook.
    /// </summary>
    private bool Visit_ResultExpressionMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ResultExpressionMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ResultExpressionMembership(element as IMyResultExpressionMembership, context);
    }
    /// <summary>
    /// Seven hooks through Classifier, Class and Behavior to Function.
    /// </summary>
    private bool Visit_Function_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Function can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context);
    }
    /// <summary>
    /// Six hooks; Visit_Structure follows Visit_Class, so a Class override returning false also
    /// blocks structures.
    /// </summary>
    private bool Visit_Structure_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Structure can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context);
    }
    /// <summary>
    /// Six hooks; Visit_Multiplicity runs before Visit_MultiplicityRange.
    /// </summary>
    private bool Visit_MultiplicityRange_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MultiplicityRange can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Multiplicity(element as IMyMultiplicity, context) && Visit_MultiplicityRange(element as IMyMultiplicityRange, context);
    }
    /// <summary>
    /// Five hooks; Visit_FeatureValue follows Visit_OwningMembership with no FeatureMembership
    /// hook.
    /// </summary>
    private bool Visit_FeatureValue_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureValue can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureValue(element as IMyFeatureValue, context);
    }
    /// <summary>
    /// Five hooks, SysMLElement through Class.
    /// </summary>
    private bool Visit_Class_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Class can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context);
    }
    /// <summary>
    /// Five hooks; Visit_DataType follows Visit_Classifier directly, with no Class hook.
    /// </summary>
    private bool Visit_DataType_Structured(IMySysMLElement element, T context)
    {
        // visit all types that DataType can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_DataType(element as IMyDataType, context);
    }
    /// <summary>
    /// Seven hooks; Visit_Relationship runs before Visit_SysMLElement here, so a Relationship
    /// override that returns false stops the visit before the element-level hook sees it.
    /// </summary>
    private bool Visit_BindingConnector_Structured(IMySysMLElement element, T context)
    {
        // visit all types that BindingConnector can be cast to  
        return Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_BindingConnector(element as IMyBindingConnector, context);
    }
    /// <summary>
    /// Six hooks in the same order as BindingConnector, minus the last.
    /// </summary>
    private bool Visit_Connector_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Connector can be cast to  
        return Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context);
    }
    /// <summary>
    /// Seven hooks with Relationship first; Visit_Succession comes after Visit_Connector.
    /// </summary>
    private bool Visit_Succession_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Succession can be cast to  
        return Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_Succession(element as IMySuccession, context);
    }
    /// <summary>
    /// Five hooks; this prefix, SysMLElement through Step, also opens the expression chains and
    /// appears in the action and flow chains.
    /// </summary>
    private bool Visit_Step_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Step can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context);
    }
    /// <summary>
    /// Six hooks through Classifier and Class to Behavior.
    /// </summary>
    private bool Visit_Behavior_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Behavior can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context);
    }
    /// <summary>
    /// Six hooks down the membership branch, ending FeatureMembership then ParameterMembership.
    /// </summary>
    private bool Visit_ParameterMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ParameterMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ParameterMembership(element as IMyParameterMembership, context);
    }
    /// <summary>
    /// Nine hooks: Class and Structure run first, before Relationship and Visit_SysMLElement, then
    /// Namespace, Type, Classifier, Association and AssociationStructure.
    /// </summary>
    private bool Visit_AssociationStructure_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AssociationStructure can be cast to  
        return Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_AssociationStructure(element as IMyAssociationStructure, context);
    }
    /// <summary>
    /// Six hooks with Relationship first, then SysMLElement, Namespace, Type, Classifier,
    /// Association; no Class hook.
    /// </summary>
    private bool Visit_Association_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Association can be cast to  
        return Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Namespace, Package.
    /// </summary>
    private bool Visit_Package_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Package can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Package(element as IMyPackage, context);
    }
    /// <summary>
    /// Four hooks; Visit_LibraryPackage runs only after Visit_Package returns true.
    /// </summary>
    private bool Visit_LibraryPackage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LibraryPackage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Package(element as IMyPackage, context) && Visit_LibraryPackage(element as IMyLibraryPackage, context);
    }
    /// <summary>
    /// Five hooks; Visit_ElementFilterMembership follows Visit_OwningMembership.
    /// </summary>
    private bool Visit_ElementFilterMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ElementFilterMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_ElementFilterMembership(element as IMyElementFilterMembership, context);
    }
    /// <summary>
    /// Seven hooks; Visit_Metaclass follows Visit_Structure.
    /// </summary>
    private bool Visit_Metaclass_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Metaclass can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_Metaclass(element as IMyMetaclass, context);
    }
    /// <summary>
    /// Six hooks; Namespace, Type and Feature run before Visit_SysMLElement, which comes fourth,
    /// then AnnotatingElement and MetadataFeature.
    /// </summary>
    private bool Visit_MetadataFeature_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MetadataFeature can be cast to  
        return Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_SysMLElement(element, context) && Visit_AnnotatingElement(element as IMyAnnotatingElement, context) && Visit_MetadataFeature(element as IMyMetadataFeature, context);
    }
    /// <summary>
    /// Eight hooks; Visit_Step runs first, then Relationship and Visit_SysMLElement, then
    /// Namespace, Type, Feature, Connector and Flow.
    /// </summary>
    private bool Visit_Flow_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Flow can be cast to  
        return Visit_Step(element as IMyStep, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_Flow(element as IMyFlow, context);
    }
    /// <summary>
    /// Five hooks, SysMLElement through Feature, then FlowEnd.
    /// </summary>
    private bool Visit_FlowEnd_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FlowEnd can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_FlowEnd(element as IMyFlowEnd, context);
    }
    /// <summary>
    /// Five hooks, SysMLElement through Feature, then PayloadFeature.
    /// </summary>
    private bool Visit_PayloadFeature_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PayloadFeature can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_PayloadFeature(element as IMyPayloadFeature, context);
    }
    /// <summary>
    /// Nine hooks; Class and Behavior run first, then Relationship, SysMLElement, Namespace, Type,
    /// Classifier, Association and Interaction.
    /// </summary>
    private bool Visit_Interaction_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Interaction can be cast to  
        return Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_Interaction(element as IMyInteraction, context);
    }
    /// <summary>
    /// Ten hooks; Step and Flow run first, then Relationship and SysMLElement, and the chain ends
    /// Connector, Succession, SuccessionFlow.
    /// </summary>
    private bool Visit_SuccessionFlow_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SuccessionFlow can be cast to  
        return Visit_Step(element as IMyStep, context) && Visit_Flow(element as IMyFlow, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_Succession(element as IMySuccession, context) && Visit_SuccessionFlow(element as IMySuccessionFlow, context);
    }
    /// <summary>
    /// Five hooks; elements reporting plain Multiplicity do not reach Visit_MultiplicityRange.
    /// </summary>
    private bool Visit_Multiplicity_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Multiplicity can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Multiplicity(element as IMyMultiplicity, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Specialization.
    /// </summary>
    private bool Visit_Specialization_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Specialization can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context);
    }
    /// <summary>
    /// Five hooks through Membership and OwningMembership to FeatureMembership.
    /// </summary>
    private bool Visit_FeatureMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Namespace, Type.
    /// </summary>
    private bool Visit_Type_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Type can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Intersecting.
    /// </summary>
    private bool Visit_Intersecting_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Intersecting can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Intersecting(element as IMyIntersecting, context);
    }
    /// <summary>
    /// Three hooks; Visit_Conjugation is also reached from the PortConjugation chain.
    /// </summary>
    private bool Visit_Conjugation_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Conjugation can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Conjugation(element as IMyConjugation, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Differencing.
    /// </summary>
    private bool Visit_Differencing_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Differencing can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Differencing(element as IMyDifferencing, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Unioning.
    /// </summary>
    private bool Visit_Unioning_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Unioning can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Unioning(element as IMyUnioning, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Disjoining.
    /// </summary>
    private bool Visit_Disjoining_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Disjoining can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Disjoining(element as IMyDisjoining, context);
    }
    /// <summary>
    /// Four hooks, SysMLElement through Classifier.
    /// </summary>
    private bool Visit_Classifier_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Classifier can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context);
    }
    /// <summary>
    /// Four hooks; Visit_Specialization runs before Visit_Subclassification.
    /// </summary>
    private bool Visit_Subclassification_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Subclassification can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_Subclassification(element as IMySubclassification, context);
    }
    /// <summary>
    /// Four hooks; Visit_FeatureTyping is also reached from the ConjugatedPortTyping chain.
    /// </summary>
    private bool Visit_FeatureTyping_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureTyping can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_FeatureTyping(element as IMyFeatureTyping, context);
    }
    /// <summary>
    /// Six hooks; Visit_EndFeatureMembership follows Visit_FeatureMembership.
    /// </summary>
    private bool Visit_EndFeatureMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that EndFeatureMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_EndFeatureMembership(element as IMyEndFeatureMembership, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, TypeFeaturing.
    /// </summary>
    private bool Visit_TypeFeaturing_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TypeFeaturing can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_TypeFeaturing(element as IMyTypeFeaturing, context);
    }
    /// <summary>
    /// Four hooks; Visit_Subsetting also runs in the CrossSubsetting, Redefinition and
    /// ReferenceSubsetting chains.
    /// </summary>
    private bool Visit_Subsetting_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Subsetting can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_Subsetting(element as IMySubsetting, context);
    }
    /// <summary>
    /// Five hooks, Specialization then Subsetting then CrossSubsetting.
    /// </summary>
    private bool Visit_CrossSubsetting_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CrossSubsetting can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_Subsetting(element as IMySubsetting, context) && Visit_CrossSubsetting(element as IMyCrossSubsetting, context);
    }
    /// <summary>
    /// Five hooks, Specialization then Subsetting then Redefinition.
    /// </summary>
    private bool Visit_Redefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Redefinition can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_Subsetting(element as IMySubsetting, context) && Visit_Redefinition(element as IMyRedefinition, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, FeatureChaining.
    /// </summary>
    private bool Visit_FeatureChaining_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureChaining can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_FeatureChaining(element as IMyFeatureChaining, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, FeatureInverting.
    /// </summary>
    private bool Visit_FeatureInverting_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FeatureInverting can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_FeatureInverting(element as IMyFeatureInverting, context);
    }
    /// <summary>
    /// Four hooks, SysMLElement through Feature.
    /// </summary>
    private bool Visit_Feature_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Feature can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context);
    }
    /// <summary>
    /// Five hooks, Specialization then Subsetting then ReferenceSubsetting.
    /// </summary>
    private bool Visit_ReferenceSubsetting_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ReferenceSubsetting can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_Subsetting(element as IMySubsetting, context) && Visit_ReferenceSubsetting(element as IMyReferenceSubsetting, context);
    }
    /// <summary>
    /// Two hooks: SysMLElement, AnnotatingElement; no Namespace hook.
    /// </summary>
    private bool Visit_AnnotatingElement_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AnnotatingElement can be cast to  
        return Visit_SysMLElement(element, context) && Visit_AnnotatingElement(element as IMyAnnotatingElement, context);
    }
    /// <summary>
    /// Three hooks; Visit_Comment is also reached from the Documentation chain.
    /// </summary>
    private bool Visit_Comment_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Comment can be cast to  
        return Visit_SysMLElement(element, context) && Visit_AnnotatingElement(element as IMyAnnotatingElement, context) && Visit_Comment(element as IMyComment, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Annotation.
    /// </summary>
    private bool Visit_Annotation_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Annotation can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Annotation(element as IMyAnnotation, context);
    }
    /// <summary>
    /// Four hooks, AnnotatingElement then Comment then Documentation, so a Comment override that
    /// returns false blocks documentation too.
    /// </summary>
    private bool Visit_Documentation_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Documentation can be cast to  
        return Visit_SysMLElement(element, context) && Visit_AnnotatingElement(element as IMyAnnotatingElement, context) && Visit_Comment(element as IMyComment, context) && Visit_Documentation(element as IMyDocumentation, context);
    }
    /// <summary>
    /// Three hooks; Visit_TextualRepresentation follows AnnotatingElement directly, with no Comment
    /// hook.
    /// </summary>
    private bool Visit_TextualRepresentation_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TextualRepresentation can be cast to  
        return Visit_SysMLElement(element, context) && Visit_AnnotatingElement(element as IMyAnnotatingElement, context) && Visit_TextualRepresentation(element as IMyTextualRepresentation, context);
    }
    /// <summary>
    /// Four hooks; Visit_Import runs before Visit_MembershipImport.
    /// </summary>
    private bool Visit_MembershipImport_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MembershipImport can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context) && Visit_MembershipImport(element as IMyMembershipImport, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Import.
    /// </summary>
    private bool Visit_Import_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Import can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context);
    }
    /// <summary>
    /// Four hooks through Membership to OwningMembership.
    /// </summary>
    private bool Visit_OwningMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that OwningMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context);
    }
    /// <summary>
    /// Four hooks; Visit_Import runs before Visit_NamespaceImport.
    /// </summary>
    private bool Visit_NamespaceImport_Structured(IMySysMLElement element, T context)
    {
        // visit all types that NamespaceImport can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context) && Visit_NamespaceImport(element as IMyNamespaceImport, context);
    }
    /// <summary>
    /// Two hooks: SysMLElement, Namespace.
    /// </summary>
    private bool Visit_Namespace_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Namespace can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Membership.
    /// </summary>
    private bool Visit_Membership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Membership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context);
    }
    /// <summary>
    /// One hook; the result is whatever Visit_SysMLElement returns.
    /// </summary>
    private bool Visit_Element_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Element can be cast to  
        return Visit_SysMLElement(element, context);
    }
    /// <summary>
    /// Two hooks: SysMLElement, Relationship.
    /// </summary>
    private bool Visit_Relationship_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Relationship can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context);
    }
    /// <summary>
    /// Three hooks: SysMLElement, Relationship, Dependency.
    /// </summary>
    private bool Visit_Dependency_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Dependency can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Dependency(element as IMyDependency, context);
    }
    /// <summary>
    /// Twelve hooks; Usage, OccurrenceUsage and ActionUsage run first, before Visit_SysMLElement,
    /// and the chain ends Expression, CalculationUsage, CaseUsage, VerificationCaseUsage.
    /// </summary>
    private bool Visit_VerificationCaseUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that VerificationCaseUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context) && Visit_CaseUsage(element as IMyCaseUsage, context) && Visit_VerificationCaseUsage(element as IMyVerificationCaseUsage, context);
    }
    /// <summary>
    /// Thirteen hooks; Definition, OccurrenceDefinition and ActionDefinition run first, then
    /// SysMLElement down the classifier branch to Function, CalculationDefinition, CaseDefinition
    /// and VerificationCaseDefinition.
    /// </summary>
    private bool Visit_VerificationCaseDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that VerificationCaseDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_CalculationDefinition(element as IMyCalculationDefinition, context) && Visit_CaseDefinition(element as IMyCaseDefinition, context) && Visit_VerificationCaseDefinition(element as IMyVerificationCaseDefinition, context);
    }
    /// <summary>
    /// Seven hooks; Visit_RequirementConstraintMembership runs before
    /// Visit_RequirementVerificationMembership.
    /// </summary>
    private bool Visit_RequirementVerificationMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RequirementVerificationMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership, context) && Visit_RequirementVerificationMembership(element as IMyRequirementVerificationMembership, context);
    }
    /// <summary>
    /// Eleven hooks; Visit_Metaclass runs first, then Definition and OccurrenceDefinition, then
    /// SysMLElement through Structure, ItemDefinition and MetadataDefinition.
    /// </summary>
    private bool Visit_MetadataDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MetadataDefinition can be cast to  
        return Visit_Metaclass(element as IMyMetaclass, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_MetadataDefinition(element as IMyMetadataDefinition, context);
    }
    /// <summary>
    /// Ten hooks; AnnotatingElement and MetadataFeature run first, then SysMLElement through
    /// Feature, Usage, OccurrenceUsage, ItemUsage and MetadataUsage.
    /// </summary>
    private bool Visit_MetadataUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MetadataUsage can be cast to  
        return Visit_AnnotatingElement(element as IMyAnnotatingElement, context) && Visit_MetadataFeature(element as IMyMetadataFeature, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_MetadataUsage(element as IMyMetadataUsage, context);
    }
    /// <summary>
    /// Seven hooks; Visit_Class runs first, then SysMLElement, Namespace, Type, Classifier,
    /// Definition and OccurrenceDefinition.
    /// </summary>
    private bool Visit_OccurrenceDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that OccurrenceDefinition can be cast to  
        return Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context);
    }
    /// <summary>
    /// Six hooks, SysMLElement through Feature, then Usage and OccurrenceUsage.
    /// </summary>
    private bool Visit_OccurrenceUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that OccurrenceUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context);
    }
    /// <summary>
    /// Seven hooks; the OccurrenceUsage prefix followed by Visit_EventOccurrenceUsage.
    /// </summary>
    private bool Visit_EventOccurrenceUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that EventOccurrenceUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage, context);
    }
    /// <summary>
    /// Nine hooks; Usage and OccurrenceUsage run first, then SysMLElement through Step, ActionUsage
    /// and AssignmentActionUsage.
    /// </summary>
    private bool Visit_AssignmentActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AssignmentActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_AssignmentActionUsage(element as IMyAssignmentActionUsage, context);
    }
    /// <summary>
    /// Nine hooks; Visit_TriggerInvocationExpression follows Visit_InvocationExpression, with no
    /// Operator hook.
    /// </summary>
    private bool Visit_TriggerInvocationExpression_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TriggerInvocationExpression can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_InstantiationExpression(element as IMyInstantiationExpression, context) && Visit_InvocationExpression(element as IMyInvocationExpression, context) && Visit_TriggerInvocationExpression(element as IMyTriggerInvocationExpression, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_SendActionUsage.
    /// </summary>
    private bool Visit_SendActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SendActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SendActionUsage(element as IMySendActionUsage, context);
    }
    /// <summary>
    /// Nine hooks; Definition and OccurrenceDefinition run first, then SysMLElement through Class
    /// and Behavior to ActionDefinition.
    /// </summary>
    private bool Visit_ActionDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ActionDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_ActionDefinition(element as IMyActionDefinition, context);
    }
    /// <summary>
    /// Ten hooks; Visit_LoopActionUsage runs before Visit_WhileLoopActionUsage.
    /// </summary>
    private bool Visit_WhileLoopActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that WhileLoopActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_LoopActionUsage(element as IMyLoopActionUsage, context) && Visit_WhileLoopActionUsage(element as IMyWhileLoopActionUsage, context);
    }
    /// <summary>
    /// Ten hooks; Visit_EventOccurrenceUsage runs first, ahead of Usage, OccurrenceUsage and
    /// Visit_SysMLElement, and the chain ends ActionUsage then PerformActionUsage.
    /// </summary>
    private bool Visit_PerformActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PerformActionUsage can be cast to  
        return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_PerformActionUsage(element as IMyPerformActionUsage, context);
    }
    /// <summary>
    /// Ten hooks; Visit_LoopActionUsage runs before Visit_ForLoopActionUsage.
    /// </summary>
    private bool Visit_ForLoopActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ForLoopActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_LoopActionUsage(element as IMyLoopActionUsage, context) && Visit_ForLoopActionUsage(element as IMyForLoopActionUsage, context);
    }
    /// <summary>
    /// Eight hooks; Usage and OccurrenceUsage run first, then SysMLElement through Step to
    /// ActionUsage.
    /// </summary>
    private bool Visit_ActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_TerminateActionUsage.
    /// </summary>
    private bool Visit_TerminateActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TerminateActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_TerminateActionUsage(element as IMyTerminateActionUsage, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_AcceptActionUsage.
    /// </summary>
    private bool Visit_AcceptActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AcceptActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_AcceptActionUsage(element as IMyAcceptActionUsage, context);
    }
    /// <summary>
    /// Ten hooks; Visit_ControlNode runs before Visit_DecisionNode.
    /// </summary>
    private bool Visit_DecisionNode_Structured(IMySysMLElement element, T context)
    {
        // visit all types that DecisionNode can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_ControlNode(element as IMyControlNode, context) && Visit_DecisionNode(element as IMyDecisionNode, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_IfActionUsage.
    /// </summary>
    private bool Visit_IfActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that IfActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_IfActionUsage(element as IMyIfActionUsage, context);
    }
    /// <summary>
    /// Ten hooks; Visit_ControlNode runs before Visit_MergeNode.
    /// </summary>
    private bool Visit_MergeNode_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MergeNode can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_ControlNode(element as IMyControlNode, context) && Visit_MergeNode(element as IMyMergeNode, context);
    }
    /// <summary>
    /// Ten hooks; Visit_ControlNode runs before Visit_JoinNode.
    /// </summary>
    private bool Visit_JoinNode_Structured(IMySysMLElement element, T context)
    {
        // visit all types that JoinNode can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_ControlNode(element as IMyControlNode, context) && Visit_JoinNode(element as IMyJoinNode, context);
    }
    /// <summary>
    /// Nine hooks; elements reporting plain LoopActionUsage reach neither the While nor the For
    /// hook.
    /// </summary>
    private bool Visit_LoopActionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that LoopActionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_LoopActionUsage(element as IMyLoopActionUsage, context);
    }
    /// <summary>
    /// Ten hooks; Visit_ControlNode runs before Visit_ForkNode.
    /// </summary>
    private bool Visit_ForkNode_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ForkNode can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_ControlNode(element as IMyControlNode, context) && Visit_ForkNode(element as IMyForkNode, context);
    }
    /// <summary>
    /// Nine hooks; Visit_ControlNode is the last one here, so the node hooks that follow it in
    /// other chains are not reached.
    /// </summary>
    private bool Visit_ControlNode_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ControlNode can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_ControlNode(element as IMyControlNode, context);
    }
    /// <summary>
    /// Six hooks; Visit_StateSubactionMembership follows Visit_FeatureMembership.
    /// </summary>
    private bool Visit_StateSubactionMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that StateSubactionMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_StateSubactionMembership(element as IMyStateSubactionMembership, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_StateUsage.
    /// </summary>
    private bool Visit_StateUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that StateUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_StateUsage(element as IMyStateUsage, context);
    }
    /// <summary>
    /// Six hooks; Visit_TransitionFeatureMembership follows Visit_FeatureMembership.
    /// </summary>
    private bool Visit_TransitionFeatureMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TransitionFeatureMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_TransitionFeatureMembership(element as IMyTransitionFeatureMembership, context);
    }
    /// <summary>
    /// Ten hooks, the ActionDefinition chain followed by Visit_StateDefinition.
    /// </summary>
    private bool Visit_StateDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that StateDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_StateDefinition(element as IMyStateDefinition, context);
    }
    /// <summary>
    /// Twelve hooks; EventOccurrenceUsage and PerformActionUsage run first, then Usage,
    /// OccurrenceUsage and SysMLElement through ActionUsage, StateUsage and ExhibitStateUsage.
    /// </summary>
    private bool Visit_ExhibitStateUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ExhibitStateUsage can be cast to  
        return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage, context) && Visit_PerformActionUsage(element as IMyPerformActionUsage, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_StateUsage(element as IMyStateUsage, context) && Visit_ExhibitStateUsage(element as IMyExhibitStateUsage, context);
    }
    /// <summary>
    /// Nine hooks, the ActionUsage chain followed by Visit_TransitionUsage.
    /// </summary>
    private bool Visit_TransitionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that TransitionUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_TransitionUsage(element as IMyTransitionUsage, context);
    }
    /// <summary>
    /// Twelve hooks; the definition hooks lead, then the classifier branch through Function,
    /// CalculationDefinition and CaseDefinition.
    /// </summary>
    private bool Visit_CaseDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CaseDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_CalculationDefinition(element as IMyCalculationDefinition, context) && Visit_CaseDefinition(element as IMyCaseDefinition, context);
    }
    /// <summary>
    /// Eleven hooks; Usage, OccurrenceUsage and ActionUsage lead, then SysMLElement through
    /// Expression, CalculationUsage and CaseUsage.
    /// </summary>
    private bool Visit_CaseUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CaseUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context) && Visit_CaseUsage(element as IMyCaseUsage, context);
    }
    /// <summary>
    /// Six hooks; Visit_ObjectiveMembership follows Visit_FeatureMembership.
    /// </summary>
    private bool Visit_ObjectiveMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ObjectiveMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ObjectiveMembership(element as IMyObjectiveMembership, context);
    }
    /// <summary>
    /// Thirteen hooks; Behavior, Function, Predicate and Class run before Visit_SysMLElement, and
    /// the chain ends ConstraintDefinition, RequirementDefinition, ConcernDefinition.
    /// </summary>
    private bool Visit_ConcernDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConcernDefinition can be cast to  
        return Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_Predicate(element as IMyPredicate, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ConstraintDefinition(element as IMyConstraintDefinition, context) && Visit_RequirementDefinition(element as IMyRequirementDefinition, context) && Visit_ConcernDefinition(element as IMyConcernDefinition, context);
    }
    /// <summary>
    /// Seven hooks; Visit_ParameterMembership runs before Visit_ActorMembership.
    /// </summary>
    private bool Visit_ActorMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ActorMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ParameterMembership(element as IMyParameterMembership, context) && Visit_ActorMembership(element as IMyActorMembership, context);
    }
    /// <summary>
    /// Seven hooks; Visit_ParameterMembership runs before Visit_SubjectMembership.
    /// </summary>
    private bool Visit_SubjectMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SubjectMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ParameterMembership(element as IMyParameterMembership, context) && Visit_SubjectMembership(element as IMySubjectMembership, context);
    }
    /// <summary>
    /// Eleven hooks; Usage and OccurrenceUsage lead, then SysMLElement through Expression,
    /// BooleanExpression, ConstraintUsage and RequirementUsage.
    /// </summary>
    private bool Visit_RequirementUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RequirementUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context) && Visit_RequirementUsage(element as IMyRequirementUsage, context);
    }
    /// <summary>
    /// Seven hooks; Visit_ParameterMembership runs before Visit_StakeholderMembership.
    /// </summary>
    private bool Visit_StakeholderMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that StakeholderMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ParameterMembership(element as IMyParameterMembership, context) && Visit_StakeholderMembership(element as IMyStakeholderMembership, context);
    }
    /// <summary>
    /// Twelve hooks, the same order as ConcernDefinition but ending at Visit_RequirementDefinition.
    /// </summary>
    private bool Visit_RequirementDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RequirementDefinition can be cast to  
        return Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_Predicate(element as IMyPredicate, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ConstraintDefinition(element as IMyConstraintDefinition, context) && Visit_RequirementDefinition(element as IMyRequirementDefinition, context);
    }
    /// <summary>
    /// Seven hooks; Visit_RequirementConstraintMembership runs before
    /// Visit_FramedConcernMembership.
    /// </summary>
    private bool Visit_FramedConcernMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FramedConcernMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership, context) && Visit_FramedConcernMembership(element as IMyFramedConcernMembership, context);
    }
    /// <summary>
    /// Fourteen hooks, the longest requirement chain; Invariant and AssertConstraintUsage run
    /// first, before Usage and Visit_SysMLElement, and the chain ends ConstraintUsage,
    /// RequirementUsage, SatisfyRequirementUsage.
    /// </summary>
    private bool Visit_SatisfyRequirementUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SatisfyRequirementUsage can be cast to  
        return Visit_Invariant(element as IMyInvariant, context) && Visit_AssertConstraintUsage(element as IMyAssertConstraintUsage, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context) && Visit_RequirementUsage(element as IMyRequirementUsage, context) && Visit_SatisfyRequirementUsage(element as IMySatisfyRequirementUsage, context);
    }
    /// <summary>
    /// Twelve hooks, the RequirementUsage chain followed by Visit_ConcernUsage.
    /// </summary>
    private bool Visit_ConcernUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConcernUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context) && Visit_RequirementUsage(element as IMyRequirementUsage, context) && Visit_ConcernUsage(element as IMyConcernUsage, context);
    }
    /// <summary>
    /// Six hooks; elements reporting this type reach neither the Verification nor the FramedConcern
    /// hook.
    /// </summary>
    private bool Visit_RequirementConstraintMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RequirementConstraintMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership, context);
    }
    /// <summary>
    /// Seven hooks; Visit_Definition runs first, then SysMLElement through Classifier, DataType and
    /// AttributeDefinition, with no Class hook.
    /// </summary>
    private bool Visit_AttributeDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AttributeDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_DataType(element as IMyDataType, context) && Visit_AttributeDefinition(element as IMyAttributeDefinition, context);
    }
    /// <summary>
    /// Six hooks; Visit_AttributeUsage follows Visit_Usage, with no OccurrenceUsage hook.
    /// </summary>
    private bool Visit_AttributeUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AttributeUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_AttributeUsage(element as IMyAttributeUsage, context);
    }
    /// <summary>
    /// Thirteen hooks, the ConcernDefinition order with Visit_ViewpointDefinition last.
    /// </summary>
    private bool Visit_ViewpointDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ViewpointDefinition can be cast to  
        return Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_Predicate(element as IMyPredicate, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ConstraintDefinition(element as IMyConstraintDefinition, context) && Visit_RequirementDefinition(element as IMyRequirementDefinition, context) && Visit_ViewpointDefinition(element as IMyViewpointDefinition, context);
    }
    /// <summary>
    /// Six hooks; Visit_Expose runs first, then SysMLElement, Relationship, Import,
    /// MembershipImport and MembershipExpose.
    /// </summary>
    private bool Visit_MembershipExpose_Structured(IMySysMLElement element, T context)
    {
        // visit all types that MembershipExpose can be cast to  
        return Visit_Expose(element as IMyExpose, context) && Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context) && Visit_MembershipImport(element as IMyMembershipImport, context) && Visit_MembershipExpose(element as IMyMembershipExpose, context);
    }
    /// <summary>
    /// Nine hooks, SysMLElement through ItemUsage and PartUsage, then ViewUsage.
    /// </summary>
    private bool Visit_ViewUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ViewUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context) && Visit_ViewUsage(element as IMyViewUsage, context);
    }
    /// <summary>
    /// Eleven hooks; the definition hooks lead, then SysMLElement through Structure,
    /// ItemDefinition, PartDefinition and RenderingDefinition.
    /// </summary>
    private bool Visit_RenderingDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RenderingDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context) && Visit_RenderingDefinition(element as IMyRenderingDefinition, context);
    }
    /// <summary>
    /// Nine hooks, the PartUsage chain followed by Visit_RenderingUsage.
    /// </summary>
    private bool Visit_RenderingUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that RenderingUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context) && Visit_RenderingUsage(element as IMyRenderingUsage, context);
    }
    /// <summary>
    /// Four hooks; Visit_Import runs before Visit_Expose.
    /// </summary>
    private bool Visit_Expose_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Expose can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context) && Visit_Expose(element as IMyExpose, context);
    }
    /// <summary>
    /// Six hooks; Visit_NamespaceImport runs first, then SysMLElement, Relationship, Import, Expose
    /// and NamespaceExpose.
    /// </summary>
    private bool Visit_NamespaceExpose_Structured(IMySysMLElement element, T context)
    {
        // visit all types that NamespaceExpose can be cast to  
        return Visit_NamespaceImport(element as IMyNamespaceImport, context) && Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Import(element as IMyImport, context) && Visit_Expose(element as IMyExpose, context) && Visit_NamespaceExpose(element as IMyNamespaceExpose, context);
    }
    /// <summary>
    /// Six hooks; Visit_ViewRenderingMembership follows Visit_FeatureMembership.
    /// </summary>
    private bool Visit_ViewRenderingMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ViewRenderingMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_FeatureMembership(element as IMyFeatureMembership, context) && Visit_ViewRenderingMembership(element as IMyViewRenderingMembership, context);
    }
    /// <summary>
    /// Twelve hooks, the RequirementUsage chain followed by Visit_ViewpointUsage.
    /// </summary>
    private bool Visit_ViewpointUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ViewpointUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context) && Visit_RequirementUsage(element as IMyRequirementUsage, context) && Visit_ViewpointUsage(element as IMyViewpointUsage, context);
    }
    /// <summary>
    /// Eleven hooks, the PartDefinition chain followed by Visit_ViewDefinition.
    /// </summary>
    private bool Visit_ViewDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ViewDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context) && Visit_ViewDefinition(element as IMyViewDefinition, context);
    }
    /// <summary>
    /// Twelve hooks; Visit_Invariant runs first, then Usage, OccurrenceUsage and SysMLElement
    /// through ConstraintUsage and AssertConstraintUsage.
    /// </summary>
    private bool Visit_AssertConstraintUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AssertConstraintUsage can be cast to  
        return Visit_Invariant(element as IMyInvariant, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context) && Visit_AssertConstraintUsage(element as IMyAssertConstraintUsage, context);
    }
    /// <summary>
    /// Eleven hooks; Behavior, Function, Predicate and Class lead, then SysMLElement through
    /// Classifier, Definition, OccurrenceDefinition and ConstraintDefinition.
    /// </summary>
    private bool Visit_ConstraintDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConstraintDefinition can be cast to  
        return Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_Predicate(element as IMyPredicate, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ConstraintDefinition(element as IMyConstraintDefinition, context);
    }
    /// <summary>
    /// Ten hooks; Usage and OccurrenceUsage lead, then SysMLElement through BooleanExpression to
    /// ConstraintUsage.
    /// </summary>
    private bool Visit_ConstraintUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConstraintUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_BooleanExpression(element as IMyBooleanExpression, context) && Visit_ConstraintUsage(element as IMyConstraintUsage, context);
    }
    /// <summary>
    /// Ten hooks; Usage and ConnectorAsUsage run first, then Relationship and SysMLElement, ending
    /// Connector, BindingConnector, BindingConnectorAsUsage.
    /// </summary>
    private bool Visit_BindingConnectorAsUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that BindingConnectorAsUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_BindingConnector(element as IMyBindingConnector, context) && Visit_BindingConnectorAsUsage(element as IMyBindingConnectorAsUsage, context);
    }
    /// <summary>
    /// Fourteen hooks; six definition and structure hooks plus Relationship run before
    /// Visit_SysMLElement, and the chain ends Association, AssociationStructure,
    /// ConnectionDefinition.
    /// </summary>
    private bool Visit_ConnectionDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConnectionDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_AssociationStructure(element as IMyAssociationStructure, context) && Visit_ConnectionDefinition(element as IMyConnectionDefinition, context);
    }
    /// <summary>
    /// Twelve hooks; OccurrenceUsage, ItemUsage, PartUsage, Relationship and Connector run before
    /// Visit_SysMLElement, which is sixth, and the chain ends Usage, ConnectorAsUsage,
    /// ConnectionUsage.
    /// </summary>
    private bool Visit_ConnectionUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConnectionUsage can be cast to  
        return Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_ConnectionUsage(element as IMyConnectionUsage, context);
    }
    /// <summary>
    /// Eight hooks; Relationship and Connector lead, then SysMLElement through Feature, Usage and
    /// ConnectorAsUsage.
    /// </summary>
    private bool Visit_ConnectorAsUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConnectorAsUsage can be cast to  
        return Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context);
    }
    /// <summary>
    /// Ten hooks; Succession, Relationship and Connector lead, and the chain ends Usage,
    /// ConnectorAsUsage, SuccessionAsUsage.
    /// </summary>
    private bool Visit_SuccessionAsUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SuccessionAsUsage can be cast to  
        return Visit_Succession(element as IMySuccession, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_SuccessionAsUsage(element as IMySuccessionAsUsage, context);
    }
    /// <summary>
    /// Four hooks; Visit_Conjugation runs before Visit_PortConjugation.
    /// </summary>
    private bool Visit_PortConjugation_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PortConjugation can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Conjugation(element as IMyConjugation, context) && Visit_PortConjugation(element as IMyPortConjugation, context);
    }
    /// <summary>
    /// Four hooks lead to Visit_ConjugatedPortTyping, which is fifth: SysMLElement, Relationship,
    /// Specialization, FeatureTyping.
    /// </summary>
    private bool Visit_ConjugatedPortTyping_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConjugatedPortTyping can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Specialization(element as IMySpecialization, context) && Visit_FeatureTyping(element as IMyFeatureTyping, context) && Visit_ConjugatedPortTyping(element as IMyConjugatedPortTyping, context);
    }
    /// <summary>
    /// Ten hooks; Structure runs before Class, the reverse of most chains, then SysMLElement
    /// through Definition, OccurrenceDefinition, PortDefinition and ConjugatedPortDefinition.
    /// </summary>
    private bool Visit_ConjugatedPortDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ConjugatedPortDefinition can be cast to  
        return Visit_Structure(element as IMyStructure, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_PortDefinition(element as IMyPortDefinition, context) && Visit_ConjugatedPortDefinition(element as IMyConjugatedPortDefinition, context);
    }
    /// <summary>
    /// Seven hooks, the OccurrenceUsage chain followed by Visit_PortUsage.
    /// </summary>
    private bool Visit_PortUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PortUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_PortUsage(element as IMyPortUsage, context);
    }
    /// <summary>
    /// Nine hooks, Structure before Class as in ConjugatedPortDefinition, ending at
    /// Visit_PortDefinition.
    /// </summary>
    private bool Visit_PortDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PortDefinition can be cast to  
        return Visit_Structure(element as IMyStructure, context) && Visit_Class(element as IMyClass, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_PortDefinition(element as IMyPortDefinition, context);
    }
    /// <summary>
    /// Eight hooks; ItemUsage runs before PartUsage.
    /// </summary>
    private bool Visit_PartUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PartUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context);
    }
    /// <summary>
    /// Ten hooks; Definition and OccurrenceDefinition lead, and the chain ends Structure,
    /// ItemDefinition, PartDefinition.
    /// </summary>
    private bool Visit_PartDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that PartDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context);
    }
    /// <summary>
    /// Thirteen hooks; OccurrenceUsage, ActionUsage, Step, Flow, Relationship and Connector all run
    /// before Visit_SysMLElement, which is seventh.
    /// </summary>
    private bool Visit_FlowUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FlowUsage can be cast to  
        return Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_Step(element as IMyStep, context) && Visit_Flow(element as IMyFlow, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_FlowUsage(element as IMyFlowUsage, context);
    }
    /// <summary>
    /// Sixteen hooks, the longest chain here; Visit_FlowUsage is fifth and runs before Visit_Flow,
    /// and Visit_SysMLElement does not run until ninth.
    /// </summary>
    private bool Visit_SuccessionFlowUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that SuccessionFlowUsage can be cast to  
        return Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_FlowUsage(element as IMyFlowUsage, context) && Visit_Step(element as IMyStep, context) && Visit_Flow(element as IMyFlow, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Connector(element as IMyConnector, context) && Visit_Succession(element as IMySuccession, context) && Visit_SuccessionFlow(element as IMySuccessionFlow, context) && Visit_SuccessionFlowUsage(element as IMySuccessionFlowUsage, context);
    }
    /// <summary>
    /// Thirteen hooks; the definition hooks, Class, Behavior and Relationship lead, and the chain
    /// ends Association, Interaction, FlowDefinition.
    /// </summary>
    private bool Visit_FlowDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that FlowDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_Interaction(element as IMyInteraction, context) && Visit_FlowDefinition(element as IMyFlowDefinition, context);
    }
    /// <summary>
    /// Eleven hooks; the definition hooks lead, then the classifier branch through Function to
    /// CalculationDefinition.
    /// </summary>
    private bool Visit_CalculationDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CalculationDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_CalculationDefinition(element as IMyCalculationDefinition, context);
    }
    /// <summary>
    /// Ten hooks; Usage, OccurrenceUsage and ActionUsage lead, and the chain ends Step, Expression,
    /// CalculationUsage.
    /// </summary>
    private bool Visit_CalculationUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that CalculationUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context);
    }
    /// <summary>
    /// Thirteen hooks, the ConnectionUsage chain followed by Visit_InterfaceUsage.
    /// </summary>
    private bool Visit_InterfaceUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that InterfaceUsage can be cast to  
        return Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_ConnectionUsage(element as IMyConnectionUsage, context) && Visit_InterfaceUsage(element as IMyInterfaceUsage, context);
    }
    /// <summary>
    /// Fifteen hooks, the ConnectionDefinition chain followed by Visit_InterfaceDefinition.
    /// </summary>
    private bool Visit_InterfaceDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that InterfaceDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_AssociationStructure(element as IMyAssociationStructure, context) && Visit_ConnectionDefinition(element as IMyConnectionDefinition, context) && Visit_InterfaceDefinition(element as IMyInterfaceDefinition, context);
    }
    /// <summary>
    /// Thirteen hooks, the CaseDefinition chain followed by Visit_AnalysisCaseDefinition.
    /// </summary>
    private bool Visit_AnalysisCaseDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AnalysisCaseDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_CalculationDefinition(element as IMyCalculationDefinition, context) && Visit_CaseDefinition(element as IMyCaseDefinition, context) && Visit_AnalysisCaseDefinition(element as IMyAnalysisCaseDefinition, context);
    }
    /// <summary>
    /// Twelve hooks, the CaseUsage chain followed by Visit_AnalysisCaseUsage.
    /// </summary>
    private bool Visit_AnalysisCaseUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AnalysisCaseUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context) && Visit_CaseUsage(element as IMyCaseUsage, context) && Visit_AnalysisCaseUsage(element as IMyAnalysisCaseUsage, context);
    }
    /// <summary>
    /// Fifteen hooks, the ConnectionDefinition chain followed by Visit_AllocationDefinition.
    /// </summary>
    private bool Visit_AllocationDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AllocationDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ItemDefinition(element as IMyItemDefinition, context) && Visit_PartDefinition(element as IMyPartDefinition, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Association(element as IMyAssociation, context) && Visit_AssociationStructure(element as IMyAssociationStructure, context) && Visit_ConnectionDefinition(element as IMyConnectionDefinition, context) && Visit_AllocationDefinition(element as IMyAllocationDefinition, context);
    }
    /// <summary>
    /// Thirteen hooks, the ConnectionUsage chain followed by Visit_AllocationUsage.
    /// </summary>
    private bool Visit_AllocationUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that AllocationUsage can be cast to  
        return Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context) && Visit_PartUsage(element as IMyPartUsage, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Connector(element as IMyConnector, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage, context) && Visit_ConnectionUsage(element as IMyConnectionUsage, context) && Visit_AllocationUsage(element as IMyAllocationUsage, context);
    }
    /// <summary>
    /// Five hooks; Visit_VariantMembership follows Visit_OwningMembership.
    /// </summary>
    private bool Visit_VariantMembership_Structured(IMySysMLElement element, T context)
    {
        // visit all types that VariantMembership can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Relationship(element as IMyRelationship, context) && Visit_Membership(element as IMyMembership, context) && Visit_OwningMembership(element as IMyOwningMembership, context) && Visit_VariantMembership(element as IMyVariantMembership, context);
    }
    /// <summary>
    /// Five hooks, SysMLElement through Classifier, then Definition.
    /// </summary>
    private bool Visit_Definition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Definition can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Definition(element as IMyDefinition, context);
    }
    /// <summary>
    /// Six hooks; Visit_ReferenceUsage follows Visit_Usage, with no OccurrenceUsage hook.
    /// </summary>
    private bool Visit_ReferenceUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ReferenceUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_ReferenceUsage(element as IMyReferenceUsage, context);
    }
    /// <summary>
    /// Five hooks, SysMLElement through Feature, then Usage.
    /// </summary>
    private bool Visit_Usage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that Usage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context);
    }
    /// <summary>
    /// Seven hooks; Visit_AttributeUsage runs before Visit_EnumerationUsage.
    /// </summary>
    private bool Visit_EnumerationUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that EnumerationUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_AttributeUsage(element as IMyAttributeUsage, context) && Visit_EnumerationUsage(element as IMyEnumerationUsage, context);
    }
    /// <summary>
    /// Eight hooks; Visit_Definition leads, and the chain ends DataType, AttributeDefinition,
    /// EnumerationDefinition.
    /// </summary>
    private bool Visit_EnumerationDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that EnumerationDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_DataType(element as IMyDataType, context) && Visit_AttributeDefinition(element as IMyAttributeDefinition, context) && Visit_EnumerationDefinition(element as IMyEnumerationDefinition, context);
    }
    /// <summary>
    /// Nine hooks; Definition and OccurrenceDefinition lead, then SysMLElement through Structure to
    /// ItemDefinition.
    /// </summary>
    private bool Visit_ItemDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ItemDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Structure(element as IMyStructure, context) && Visit_ItemDefinition(element as IMyItemDefinition, context);
    }
    /// <summary>
    /// Seven hooks, the OccurrenceUsage chain followed by Visit_ItemUsage.
    /// </summary>
    private bool Visit_ItemUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that ItemUsage can be cast to  
        return Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ItemUsage(element as IMyItemUsage, context);
    }
    /// <summary>
    /// Fifteen hooks; EventOccurrenceUsage and PerformActionUsage lead, and the chain ends
    /// CalculationUsage, CaseUsage, UseCaseUsage, IncludeUseCaseUsage.
    /// </summary>
    private bool Visit_IncludeUseCaseUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that IncludeUseCaseUsage can be cast to  
        return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage, context) && Visit_PerformActionUsage(element as IMyPerformActionUsage, context) && Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context) && Visit_CaseUsage(element as IMyCaseUsage, context) && Visit_UseCaseUsage(element as IMyUseCaseUsage, context) && Visit_IncludeUseCaseUsage(element as IMyIncludeUseCaseUsage, context);
    }
    /// <summary>
    /// Thirteen hooks, the CaseDefinition chain followed by Visit_UseCaseDefinition.
    /// </summary>
    private bool Visit_UseCaseDefinition_Structured(IMySysMLElement element, T context)
    {
        // visit all types that UseCaseDefinition can be cast to  
        return Visit_Definition(element as IMyDefinition, context) && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition, context) && Visit_ActionDefinition(element as IMyActionDefinition, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Classifier(element as IMyClassifier, context) && Visit_Class(element as IMyClass, context) && Visit_Behavior(element as IMyBehavior, context) && Visit_Function(element as IMyFunction, context) && Visit_CalculationDefinition(element as IMyCalculationDefinition, context) && Visit_CaseDefinition(element as IMyCaseDefinition, context) && Visit_UseCaseDefinition(element as IMyUseCaseDefinition, context);
    }
    /// <summary>
    /// Twelve hooks, the CaseUsage chain followed by Visit_UseCaseUsage.
    /// </summary>
    private bool Visit_UseCaseUsage_Structured(IMySysMLElement element, T context)
    {
        // visit all types that UseCaseUsage can be cast to  
        return Visit_Usage(element as IMyUsage, context) && Visit_OccurrenceUsage(element as IMyOccurrenceUsage, context) && Visit_ActionUsage(element as IMyActionUsage, context) && Visit_SysMLElement(element, context) && Visit_Namespace(element as IMyNamespace, context) && Visit_Type(element as IMyType, context) && Visit_Feature(element as IMyFeature, context) && Visit_Step(element as IMyStep, context) && Visit_Expression(element as IMyExpression, context) && Visit_CalculationUsage(element as IMyCalculationUsage, context) && Visit_CaseUsage(element as IMyCaseUsage, context) && Visit_UseCaseUsage(element as IMyUseCaseUsage, context);
    }
    /// <summary>
    /// Gets the element uncast, so it never sees the null that a failed cast hands other hooks. It
    /// is in every chain except Unknown and None, so a false here rejects almost every type, but it
    /// is not always first: in chains such as BindingConnector, Flow or ConnectionUsage, other
    /// hooks run before it.
    /// </summary>
    protected virtual bool Visit_SysMLElement(IMySysMLElement element, T context)
    {
        // True lets the && chain go on to the next hook; false skips every later hook in the chain
        // and makes VisitSysMLv2Type return false.
        return true;
    }
    /// <summary>
    /// Reached from the namespace, type, feature, classifier and package chains; the relationship
    /// chains such as Membership, Import and Specialization skip it.
    /// </summary>
    protected virtual bool Visit_Namespace(IMyNamespace element, T context)
    {
        return true;
    }
    /// <summary>
    /// A false here stops, for example, a PartUsage visit before the Feature, Usage,
    /// OccurrenceUsage, ItemUsage and PartUsage hooks run.
    /// </summary>
    protected virtual bool Visit_Type(IMyType element, T context)
    {
        return true;
    }
    /// <summary>
    /// If an element reports a feature kind but does not implement IMyFeature, the as cast passes
    /// null here, so an override that reads members should check for null first.
    /// </summary>
    protected virtual bool Visit_Feature(IMyFeature element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Step chain and every expression chain, and also from the action, flow and
    /// constraint usage chains.
    /// </summary>
    protected virtual bool Visit_Step(IMyStep element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from every expression chain and from the calculation, case, constraint and
    /// requirement usage chains.
    /// </summary>
    protected virtual bool Visit_Expression(IMyExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Instantiation, Constructor, Invocation, Operator, Select, Index, Collect,
    /// FeatureChain and TriggerInvocation chains.
    /// </summary>
    protected virtual bool Visit_InstantiationExpression(IMyInstantiationExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Invocation, Operator, Select, Index, Collect, FeatureChain and
    /// TriggerInvocation chains, but not from the Constructor chain.
    /// </summary>
    protected virtual bool Visit_InvocationExpression(IMyInvocationExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Operator, Select, Index, Collect and FeatureChain chains.
    /// </summary>
    protected virtual bool Visit_OperatorExpression(IMyOperatorExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Last hook of the SelectExpression chain, so it runs only after all nine earlier hooks return
    /// true.
    /// </summary>
    protected virtual bool Visit_SelectExpression(IMySelectExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Last hook of the ConstructorExpression chain.
    /// </summary>
    protected virtual bool Visit_ConstructorExpression(IMyConstructorExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Last hook of the NullExpression chain.
    /// </summary>
    protected virtual bool Visit_NullExpression(IMyNullExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_IndexExpression(IMyIndexExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_CollectExpression(IMyCollectExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the LiteralExpression chain and the Boolean, Rational, Integer, String and
    /// Infinity literal chains.
    /// </summary>
    protected virtual bool Visit_LiteralExpression(IMyLiteralExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LiteralBoolean(IMyLiteralBoolean element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FeatureReferenceExpression(IMyFeatureReferenceExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MetadataAccessExpression(IMyMetadataAccessExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LiteralRational(IMyLiteralRational element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LiteralInteger(IMyLiteralInteger element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LiteralString(IMyLiteralString element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FeatureChainExpression(IMyFeatureChainExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LiteralInfinity(IMyLiteralInfinity element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the BooleanExpression and Invariant chains and from the constraint,
    /// requirement, concern, viewpoint, assert and satisfy usage chains.
    /// </summary>
    protected virtual bool Visit_BooleanExpression(IMyBooleanExpression element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from every relationship chain and also from connector, association and flow chains,
    /// several of which call it before Visit_SysMLElement.
    /// </summary>
    protected virtual bool Visit_Relationship(IMyRelationship element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the membership chains; it runs after Visit_Relationship in each of them.
    /// </summary>
    protected virtual bool Visit_Membership(IMyMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_OwningMembership(IMyOwningMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Parameter, ReturnParameter, ResultExpression, EndFeature, Objective, Actor,
    /// Subject, Stakeholder, StateSubaction, TransitionFeature, ViewRendering and requirement
    /// membership chains.
    /// </summary>
    protected virtual bool Visit_FeatureMembership(IMyFeatureMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Parameter, ReturnParameter, Actor, Subject and Stakeholder membership chains.
    /// </summary>
    protected virtual bool Visit_ParameterMembership(IMyParameterMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ReturnParameterMembership(IMyReturnParameterMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the classifier, class, association and definition chains.
    /// </summary>
    protected virtual bool Visit_Classifier(IMyClassifier element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the class chains and from the association-structure, occurrence and port
    /// definition chains; in some chains it comes before Visit_SysMLElement, and in the port
    /// definition chains after Visit_Structure.
    /// </summary>
    protected virtual bool Visit_Class(IMyClass element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Behavior(IMyBehavior element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Function(IMyFunction element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Predicate chain and from the Constraint, Requirement, Concern and Viewpoint
    /// definition chains.
    /// </summary>
    protected virtual bool Visit_Predicate(IMyPredicate element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Invariant chain and first in the AssertConstraintUsage and
    /// SatisfyRequirementUsage chains.
    /// </summary>
    protected virtual bool Visit_Invariant(IMyInvariant element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ResultExpressionMembership(IMyResultExpressionMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Structure, AssociationStructure and Metaclass chains and from the item,
    /// part, port and connection definition chains.
    /// </summary>
    protected virtual bool Visit_Structure(IMyStructure element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Multiplicity and MultiplicityRange chains.
    /// </summary>
    protected virtual bool Visit_Multiplicity(IMyMultiplicity element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MultiplicityRange(IMyMultiplicityRange element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FeatureValue(IMyFeatureValue element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the DataType, AttributeDefinition and EnumerationDefinition chains.
    /// </summary>
    protected virtual bool Visit_DataType(IMyDataType element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the connector, succession, flow, connector-as-usage, connection, interface and
    /// allocation chains.
    /// </summary>
    protected virtual bool Visit_Connector(IMyConnector element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the BindingConnector and BindingConnectorAsUsage chains.
    /// </summary>
    protected virtual bool Visit_BindingConnector(IMyBindingConnector element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Succession, SuccessionFlow, SuccessionAsUsage and SuccessionFlowUsage chains.
    /// </summary>
    protected virtual bool Visit_Succession(IMySuccession element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Association, AssociationStructure, Interaction, FlowDefinition,
    /// ConnectionDefinition, InterfaceDefinition and AllocationDefinition chains.
    /// </summary>
    protected virtual bool Visit_Association(IMyAssociation element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the AssociationStructure, ConnectionDefinition, InterfaceDefinition and
    /// AllocationDefinition chains.
    /// </summary>
    protected virtual bool Visit_AssociationStructure(IMyAssociationStructure element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Package and LibraryPackage chains.
    /// </summary>
    protected virtual bool Visit_Package(IMyPackage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_LibraryPackage(IMyLibraryPackage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ElementFilterMembership(IMyElementFilterMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Metaclass chain and the MetadataDefinition chain, where it runs first.
    /// </summary>
    protected virtual bool Visit_Metaclass(IMyMetaclass element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the AnnotatingElement, Comment, Documentation, TextualRepresentation,
    /// MetadataFeature and MetadataUsage chains.
    /// </summary>
    protected virtual bool Visit_AnnotatingElement(IMyAnnotatingElement element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the MetadataFeature and MetadataUsage chains.
    /// </summary>
    protected virtual bool Visit_MetadataFeature(IMyMetadataFeature element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Flow, SuccessionFlow, FlowUsage and SuccessionFlowUsage chains.
    /// </summary>
    protected virtual bool Visit_Flow(IMyFlow element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FlowEnd(IMyFlowEnd element, T context)
    {
        return true;
    }
    protected virtual bool Visit_PayloadFeature(IMyPayloadFeature element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Interaction and FlowDefinition chains.
    /// </summary>
    protected virtual bool Visit_Interaction(IMyInteraction element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the SuccessionFlow and SuccessionFlowUsage chains.
    /// </summary>
    protected virtual bool Visit_SuccessionFlow(IMySuccessionFlow element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Specialization, Subclassification, FeatureTyping, Subsetting,
    /// CrossSubsetting, Redefinition, ReferenceSubsetting and ConjugatedPortTyping chains.
    /// </summary>
    protected virtual bool Visit_Specialization(IMySpecialization element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Intersecting(IMyIntersecting element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Conjugation and PortConjugation chains.
    /// </summary>
    protected virtual bool Visit_Conjugation(IMyConjugation element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Differencing(IMyDifferencing element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Unioning(IMyUnioning element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Disjoining(IMyDisjoining element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Subclassification(IMySubclassification element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the FeatureTyping and ConjugatedPortTyping chains.
    /// </summary>
    protected virtual bool Visit_FeatureTyping(IMyFeatureTyping element, T context)
    {
        return true;
    }
    protected virtual bool Visit_EndFeatureMembership(IMyEndFeatureMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TypeFeaturing(IMyTypeFeaturing element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Subsetting, CrossSubsetting, Redefinition and ReferenceSubsetting chains.
    /// </summary>
    protected virtual bool Visit_Subsetting(IMySubsetting element, T context)
    {
        return true;
    }
    protected virtual bool Visit_CrossSubsetting(IMyCrossSubsetting element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Redefinition(IMyRedefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FeatureChaining(IMyFeatureChaining element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FeatureInverting(IMyFeatureInverting element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ReferenceSubsetting(IMyReferenceSubsetting element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Comment and Documentation chains.
    /// </summary>
    protected virtual bool Visit_Comment(IMyComment element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Annotation(IMyAnnotation element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Documentation(IMyDocumentation element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TextualRepresentation(IMyTextualRepresentation element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Import, MembershipImport, NamespaceImport, Expose, MembershipExpose and
    /// NamespaceExpose chains.
    /// </summary>
    protected virtual bool Visit_Import(IMyImport element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the MembershipImport and MembershipExpose chains.
    /// </summary>
    protected virtual bool Visit_MembershipImport(IMyMembershipImport element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the NamespaceImport chain and the NamespaceExpose chain, where it runs first.
    /// </summary>
    protected virtual bool Visit_NamespaceImport(IMyNamespaceImport element, T context)
    {
        return true;
    }
    protected virtual bool Visit_Dependency(IMyDependency element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from every usage chain; in many of them it runs before Visit_SysMLElement.
    /// </summary>
    protected virtual bool Visit_Usage(IMyUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from most usage chains, but not from the Attribute, Enumeration and Reference usage
    /// chains.
    /// </summary>
    protected virtual bool Visit_OccurrenceUsage(IMyOccurrenceUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the action, control node, state, transition, calculation, case and flow usage
    /// chains.
    /// </summary>
    protected virtual bool Visit_ActionUsage(IMyActionUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Calculation, Case, VerificationCase, AnalysisCase, UseCase and IncludeUseCase
    /// usage chains.
    /// </summary>
    protected virtual bool Visit_CalculationUsage(IMyCalculationUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Case, VerificationCase, AnalysisCase, UseCase and IncludeUseCase usage chains.
    /// </summary>
    protected virtual bool Visit_CaseUsage(IMyCaseUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_VerificationCaseUsage(IMyVerificationCaseUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from every definition chain; in most of them it runs before Visit_SysMLElement.
    /// </summary>
    protected virtual bool Visit_Definition(IMyDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_OccurrenceDefinition(IMyOccurrenceDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Action, State, Calculation, Case, VerificationCase, AnalysisCase, UseCase
    /// and Flow definition chains.
    /// </summary>
    protected virtual bool Visit_ActionDefinition(IMyActionDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Calculation, Case, VerificationCase, AnalysisCase and UseCase definition
    /// chains.
    /// </summary>
    protected virtual bool Visit_CalculationDefinition(IMyCalculationDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Case, VerificationCase, AnalysisCase and UseCase definition chains.
    /// </summary>
    protected virtual bool Visit_CaseDefinition(IMyCaseDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_VerificationCaseDefinition(IMyVerificationCaseDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the RequirementConstraint, RequirementVerification and FramedConcern membership
    /// chains.
    /// </summary>
    protected virtual bool Visit_RequirementConstraintMembership(IMyRequirementConstraintMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_RequirementVerificationMembership(IMyRequirementVerificationMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Item, Metadata, Part, Rendering, View, Connection, Interface and Allocation
    /// definition chains.
    /// </summary>
    protected virtual bool Visit_ItemDefinition(IMyItemDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MetadataDefinition(IMyMetadataDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Item, Metadata, Part, View, Rendering, Connection, Interface and Allocation
    /// usage chains.
    /// </summary>
    protected virtual bool Visit_ItemUsage(IMyItemUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MetadataUsage(IMyMetadataUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the EventOccurrenceUsage chain and first in the PerformAction, ExhibitState and
    /// IncludeUseCase chains.
    /// </summary>
    protected virtual bool Visit_EventOccurrenceUsage(IMyEventOccurrenceUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AssignmentActionUsage(IMyAssignmentActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TriggerInvocationExpression(IMyTriggerInvocationExpression element, T context)
    {
        return true;
    }
    protected virtual bool Visit_SendActionUsage(IMySendActionUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the LoopActionUsage, WhileLoopActionUsage and ForLoopActionUsage chains.
    /// </summary>
    protected virtual bool Visit_LoopActionUsage(IMyLoopActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_WhileLoopActionUsage(IMyWhileLoopActionUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the PerformActionUsage, ExhibitStateUsage and IncludeUseCaseUsage chains.
    /// </summary>
    protected virtual bool Visit_PerformActionUsage(IMyPerformActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ForLoopActionUsage(IMyForLoopActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TerminateActionUsage(IMyTerminateActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AcceptActionUsage(IMyAcceptActionUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the ControlNode, DecisionNode, MergeNode, JoinNode and ForkNode chains.
    /// </summary>
    protected virtual bool Visit_ControlNode(IMyControlNode element, T context)
    {
        return true;
    }
    protected virtual bool Visit_DecisionNode(IMyDecisionNode element, T context)
    {
        return true;
    }
    protected virtual bool Visit_IfActionUsage(IMyIfActionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MergeNode(IMyMergeNode element, T context)
    {
        return true;
    }
    protected virtual bool Visit_JoinNode(IMyJoinNode element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ForkNode(IMyForkNode element, T context)
    {
        return true;
    }
    protected virtual bool Visit_StateSubactionMembership(IMyStateSubactionMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the StateUsage and ExhibitStateUsage chains.
    /// </summary>
    protected virtual bool Visit_StateUsage(IMyStateUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TransitionFeatureMembership(IMyTransitionFeatureMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_StateDefinition(IMyStateDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ExhibitStateUsage(IMyExhibitStateUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_TransitionUsage(IMyTransitionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ObjectiveMembership(IMyObjectiveMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Constraint, Requirement, Concern and Viewpoint definition chains.
    /// </summary>
    protected virtual bool Visit_ConstraintDefinition(IMyConstraintDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Requirement, Concern and Viewpoint definition chains.
    /// </summary>
    protected virtual bool Visit_RequirementDefinition(IMyRequirementDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ConcernDefinition(IMyConcernDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ActorMembership(IMyActorMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_SubjectMembership(IMySubjectMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Constraint, Requirement, Concern, Viewpoint, AssertConstraint and
    /// SatisfyRequirement usage chains.
    /// </summary>
    protected virtual bool Visit_ConstraintUsage(IMyConstraintUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Requirement, Concern, Viewpoint and SatisfyRequirement usage chains.
    /// </summary>
    protected virtual bool Visit_RequirementUsage(IMyRequirementUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_StakeholderMembership(IMyStakeholderMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FramedConcernMembership(IMyFramedConcernMembership element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the AssertConstraintUsage chain and the SatisfyRequirementUsage chain, where it is
    /// second.
    /// </summary>
    protected virtual bool Visit_AssertConstraintUsage(IMyAssertConstraintUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_SatisfyRequirementUsage(IMySatisfyRequirementUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ConcernUsage(IMyConcernUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the AttributeDefinition and EnumerationDefinition chains.
    /// </summary>
    protected virtual bool Visit_AttributeDefinition(IMyAttributeDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the AttributeUsage and EnumerationUsage chains.
    /// </summary>
    protected virtual bool Visit_AttributeUsage(IMyAttributeUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ViewpointDefinition(IMyViewpointDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Expose and NamespaceExpose chains and first in the MembershipExpose chain.
    /// </summary>
    protected virtual bool Visit_Expose(IMyExpose element, T context)
    {
        return true;
    }
    protected virtual bool Visit_MembershipExpose(IMyMembershipExpose element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Part, View, Rendering, Connection, Interface and Allocation usage chains.
    /// </summary>
    protected virtual bool Visit_PartUsage(IMyPartUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ViewUsage(IMyViewUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the Part, Rendering, View, Connection, Interface and Allocation definition
    /// chains.
    /// </summary>
    protected virtual bool Visit_PartDefinition(IMyPartDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_RenderingDefinition(IMyRenderingDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_RenderingUsage(IMyRenderingUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_NamespaceExpose(IMyNamespaceExpose element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ViewRenderingMembership(IMyViewRenderingMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ViewpointUsage(IMyViewpointUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ViewDefinition(IMyViewDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Reached from the ConnectorAsUsage, BindingConnectorAsUsage, SuccessionAsUsage, Connection,
    /// Interface, Allocation, Flow and SuccessionFlow usage chains.
    /// </summary>
    protected virtual bool Visit_ConnectorAsUsage(IMyConnectorAsUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_BindingConnectorAsUsage(IMyBindingConnectorAsUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Connection, Interface and Allocation definition chains.
    /// </summary>
    protected virtual bool Visit_ConnectionDefinition(IMyConnectionDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the Connection, Interface and Allocation usage chains.
    /// </summary>
    protected virtual bool Visit_ConnectionUsage(IMyConnectionUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_SuccessionAsUsage(IMySuccessionAsUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_PortConjugation(IMyPortConjugation element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ConjugatedPortTyping(IMyConjugatedPortTyping element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the PortDefinition and ConjugatedPortDefinition chains.
    /// </summary>
    protected virtual bool Visit_PortDefinition(IMyPortDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ConjugatedPortDefinition(IMyConjugatedPortDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_PortUsage(IMyPortUsage element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the FlowUsage chain and the SuccessionFlowUsage chain, where it comes before the
    /// Flow hook.
    /// </summary>
    protected virtual bool Visit_FlowUsage(IMyFlowUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_SuccessionFlowUsage(IMySuccessionFlowUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_FlowDefinition(IMyFlowDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_InterfaceUsage(IMyInterfaceUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_InterfaceDefinition(IMyInterfaceDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AnalysisCaseDefinition(IMyAnalysisCaseDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AnalysisCaseUsage(IMyAnalysisCaseUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AllocationDefinition(IMyAllocationDefinition element, T context)
    {
        return true;
    }
    protected virtual bool Visit_AllocationUsage(IMyAllocationUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_VariantMembership(IMyVariantMembership element, T context)
    {
        return true;
    }
    protected virtual bool Visit_ReferenceUsage(IMyReferenceUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_EnumerationUsage(IMyEnumerationUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_EnumerationDefinition(IMyEnumerationDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// Shared by the UseCaseUsage and IncludeUseCaseUsage chains.
    /// </summary>
    protected virtual bool Visit_UseCaseUsage(IMyUseCaseUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_IncludeUseCaseUsage(IMyIncludeUseCaseUsage element, T context)
    {
        return true;
    }
    protected virtual bool Visit_UseCaseDefinition(IMyUseCaseDefinition element, T context)
    {
        return true;
    }
    /// <summary>
    /// The only hook that runs for Unknown elements, and it gets them uncast; its result is the
    /// whole visit's result.
    /// </summary>
    protected virtual bool Visit_Unknown(IMySysMLElement element, T context)
    {
        return true;
    }
    /// <summary>
    /// The only hook that runs for None elements, with the same uncast argument and direct result
    /// as Visit_Unknown.
    /// </summary>
    protected virtual bool Visit_None(IMySysMLElement element, T context)
    {
        return true;
    }
  }
}

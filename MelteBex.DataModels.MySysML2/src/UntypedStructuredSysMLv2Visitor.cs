/*
 * Maps a SysML v2 metamodel type, given only as an AllSysMLTypes value, to an ordered chain of
 * overridable hook calls, one hook per metatype that the requested type builds on.
 * VisitSysMLv2Type picks the chain in a switch, and each private _Structured method joins its
 * hooks with &&, so the first hook that returns false ends the chain and becomes the result. Every
 * hook is a protected virtual method that returns true, so a subclass overrides only the hooks it
 * needs. No element is passed: the one visitorData reference goes to every hook in the chain, so
 * the element, any output and any accumulated state must travel inside it.
 */
using System;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace MelteBex.DataModels.MySysML2
{
	//this implements the Visitor Pattern described in https://en.wikipedia.org/wiki/Visitor_pattern
	// this implementation visits the structured SysML meta model, i.e. it follows the inheritance structure and visits each base type first
	// the idea is that you derive from this class to do stuff with the elements you're visiting
	// (e.g. pretty-print the AST!)
	public class UntypedStructuredSysMLv2Visitor<T> where T : class
	{
		/// <summary>
		/// This function visits all supertypes first and the type itself last.
		/// Visiting stops as soon as one of the visit functions returns false.
		/// </summary>
		public bool VisitSysMLv2Type(AllSysMLTypes modelType, T visitorData)
		{
			// Each case hands visitorData unchanged to exactly one chain, and the switch does
			// nothing beyond choosing it. A new enum value gets no hooks at all until a case for
			// it is added here, because it falls through to the default branch.
			switch (modelType)
			{

				// Unknown and None are the only cases whose chains skip Visit_SysMLElement. Each
				// calls just its own hook, so the base class returns true for both.
				case AllSysMLTypes.Unknown:
					return Visit_Unknown_Structured(visitorData);

				case AllSysMLTypes.None:
					return Visit_None_Structured(visitorData);

				// The expression cases from here on all share one six-hook prefix ending in
				// Visit_Expression, and differ only in what follows it.
				case AllSysMLTypes.SelectExpression:
					return Visit_SelectExpression_Structured(visitorData);

				case AllSysMLTypes.InstantiationExpression:
					return Visit_InstantiationExpression_Structured(visitorData);

				case AllSysMLTypes.ConstructorExpression:
					return Visit_ConstructorExpression_Structured(visitorData);

				case AllSysMLTypes.NullExpression:
					return Visit_NullExpression_Structured(visitorData);

				case AllSysMLTypes.OperatorExpression:
					return Visit_OperatorExpression_Structured(visitorData);

				case AllSysMLTypes.InvocationExpression:
					return Visit_InvocationExpression_Structured(visitorData);

				case AllSysMLTypes.IndexExpression:
					return Visit_IndexExpression_Structured(visitorData);

				case AllSysMLTypes.CollectExpression:
					return Visit_CollectExpression_Structured(visitorData);

				case AllSysMLTypes.LiteralBoolean:
					return Visit_LiteralBoolean_Structured(visitorData);

				case AllSysMLTypes.FeatureReferenceExpression:
					return Visit_FeatureReferenceExpression_Structured(visitorData);

				case AllSysMLTypes.MetadataAccessExpression:
					return Visit_MetadataAccessExpression_Structured(visitorData);

				case AllSysMLTypes.LiteralRational:
					return Visit_LiteralRational_Structured(visitorData);

				case AllSysMLTypes.LiteralInteger:
					return Visit_LiteralInteger_Structured(visitorData);

				case AllSysMLTypes.LiteralString:
					return Visit_LiteralString_Structured(visitorData);

				case AllSysMLTypes.FeatureChainExpression:
					return Visit_FeatureChainExpression_Structured(visitorData);

				case AllSysMLTypes.LiteralExpression:
					return Visit_LiteralExpression_Structured(visitorData);

				case AllSysMLTypes.LiteralInfinity:
					return Visit_LiteralInfinity_Structured(visitorData);

				case AllSysMLTypes.BooleanExpression:
					return Visit_BooleanExpression_Structured(visitorData);

				// Membership-style cases such as this one lead into relationship chains, which
				// call Visit_Relationship and never call Visit_Namespace or Visit_Type.
				case AllSysMLTypes.ReturnParameterMembership:
					return Visit_ReturnParameterMembership_Structured(visitorData);

				case AllSysMLTypes.Expression:
					return Visit_Expression_Structured(visitorData);

				case AllSysMLTypes.Predicate:
					return Visit_Predicate_Structured(visitorData);

				case AllSysMLTypes.Invariant:
					return Visit_Invariant_Structured(visitorData);

				case AllSysMLTypes.ResultExpressionMembership:
					return Visit_ResultExpressionMembership_Structured(visitorData);

				case AllSysMLTypes.Function:
					return Visit_Function_Structured(visitorData);

				case AllSysMLTypes.Structure:
					return Visit_Structure_Structured(visitorData);

				case AllSysMLTypes.MultiplicityRange:
					return Visit_MultiplicityRange_Structured(visitorData);

				case AllSysMLTypes.FeatureValue:
					return Visit_FeatureValue_Structured(visitorData);

				case AllSysMLTypes.Class:
					return Visit_Class_Structured(visitorData);

				case AllSysMLTypes.DataType:
					return Visit_DataType_Structured(visitorData);

				// Connector-style cases lead into chains that call both Visit_Relationship and
				// Visit_Feature, so one element reaches both the relationship hooks and the
				// feature hooks.
				case AllSysMLTypes.BindingConnector:
					return Visit_BindingConnector_Structured(visitorData);

				case AllSysMLTypes.Connector:
					return Visit_Connector_Structured(visitorData);

				case AllSysMLTypes.Succession:
					return Visit_Succession_Structured(visitorData);

				case AllSysMLTypes.Step:
					return Visit_Step_Structured(visitorData);

				case AllSysMLTypes.Behavior:
					return Visit_Behavior_Structured(visitorData);

				case AllSysMLTypes.ParameterMembership:
					return Visit_ParameterMembership_Structured(visitorData);

				case AllSysMLTypes.AssociationStructure:
					return Visit_AssociationStructure_Structured(visitorData);

				case AllSysMLTypes.Association:
					return Visit_Association_Structured(visitorData);

				case AllSysMLTypes.Package:
					return Visit_Package_Structured(visitorData);

				case AllSysMLTypes.LibraryPackage:
					return Visit_LibraryPackage_Structured(visitorData);

				case AllSysMLTypes.ElementFilterMembership:
					return Visit_ElementFilterMembership_Structured(visitorData);

				case AllSysMLTypes.Metaclass:
					return Visit_Metaclass_Structured(visitorData);

				case AllSysMLTypes.MetadataFeature:
					return Visit_MetadataFeature_Structured(visitorData);

				case AllSysMLTypes.Flow:
					return Visit_Flow_Structured(visitorData);

				case AllSysMLTypes.FlowEnd:
					return Visit_FlowEnd_Structured(visitorData);

				case AllSysMLTypes.PayloadFeature:
					return Visit_PayloadFeature_Structured(visitorData);

				case AllSysMLTypes.Interaction:
					return Visit_Interaction_Structured(visitorData);

				case AllSysMLTypes.SuccessionFlow:
					return Visit_SuccessionFlow_Structured(visitorData);

				case AllSysMLTypes.Multiplicity:
					return Visit_Multiplicity_Structured(visitorData);

				case AllSysMLTypes.Specialization:
					return Visit_Specialization_Structured(visitorData);

				case AllSysMLTypes.FeatureMembership:
					return Visit_FeatureMembership_Structured(visitorData);

				case AllSysMLTypes.Type:
					return Visit_Type_Structured(visitorData);

				case AllSysMLTypes.Intersecting:
					return Visit_Intersecting_Structured(visitorData);

				case AllSysMLTypes.Conjugation:
					return Visit_Conjugation_Structured(visitorData);

				case AllSysMLTypes.Differencing:
					return Visit_Differencing_Structured(visitorData);

				case AllSysMLTypes.Unioning:
					return Visit_Unioning_Structured(visitorData);

				case AllSysMLTypes.Disjoining:
					return Visit_Disjoining_Structured(visitorData);

				case AllSysMLTypes.Classifier:
					return Visit_Classifier_Structured(visitorData);

				case AllSysMLTypes.Subclassification:
					return Visit_Subclassification_Structured(visitorData);

				case AllSysMLTypes.FeatureTyping:
					return Visit_FeatureTyping_Structured(visitorData);

				case AllSysMLTypes.EndFeatureMembership:
					return Visit_EndFeatureMembership_Structured(visitorData);

				case AllSysMLTypes.TypeFeaturing:
					return Visit_TypeFeaturing_Structured(visitorData);

				case AllSysMLTypes.Subsetting:
					return Visit_Subsetting_Structured(visitorData);

				case AllSysMLTypes.CrossSubsetting:
					return Visit_CrossSubsetting_Structured(visitorData);

				case AllSysMLTypes.Redefinition:
					return Visit_Redefinition_Structured(visitorData);

				case AllSysMLTypes.FeatureChaining:
					return Visit_FeatureChaining_Structured(visitorData);

				case AllSysMLTypes.FeatureInverting:
					return Visit_FeatureInverting_Structured(visitorData);

				case AllSysMLTypes.Feature:
					return Visit_Feature_Structured(visitorData);

				case AllSysMLTypes.ReferenceSubsetting:
					return Visit_ReferenceSubsetting_Structured(visitorData);

				case AllSysMLTypes.AnnotatingElement:
					return Visit_AnnotatingElement_Structured(visitorData);

				case AllSysMLTypes.Comment:
					return Visit_Comment_Structured(visitorData);

				case AllSysMLTypes.Annotation:
					return Visit_Annotation_Structured(visitorData);

				case AllSysMLTypes.Documentation:
					return Visit_Documentation_Structured(visitorData);

				case AllSysMLTypes.TextualRepresentation:
					return Visit_TextualRepresentation_Structured(visitorData);

				case AllSysMLTypes.MembershipImport:
					return Visit_MembershipImport_Structured(visitorData);

				case AllSysMLTypes.Import:
					return Visit_Import_Structured(visitorData);

				case AllSysMLTypes.OwningMembership:
					return Visit_OwningMembership_Structured(visitorData);

				case AllSysMLTypes.NamespaceImport:
					return Visit_NamespaceImport_Structured(visitorData);

				case AllSysMLTypes.Namespace:
					return Visit_Namespace_Structured(visitorData);

				case AllSysMLTypes.Membership:
					return Visit_Membership_Structured(visitorData);

				// Element has no hook of its own name. Its chain calls only Visit_SysMLElement,
				// the hook that every other chain except Unknown and None also runs, so an
				// override there cannot tell a plain Element from any richer type.
				case AllSysMLTypes.Element:
					return Visit_Element_Structured(visitorData);

				// A plain Relationship gets a two-hook chain, Visit_SysMLElement then
				// Visit_Relationship.
				case AllSysMLTypes.Relationship:
					return Visit_Relationship_Structured(visitorData);

				case AllSysMLTypes.Dependency:
					return Visit_Dependency_Structured(visitorData);

				// The SysML usage and definition cases from here on lead into chains where usage
				// or definition hooks often run before Visit_SysMLElement. Do not rely on the
				// element hook having run first for them.
				case AllSysMLTypes.VerificationCaseUsage:
					return Visit_VerificationCaseUsage_Structured(visitorData);

				case AllSysMLTypes.VerificationCaseDefinition:
					return Visit_VerificationCaseDefinition_Structured(visitorData);

				case AllSysMLTypes.RequirementVerificationMembership:
					return Visit_RequirementVerificationMembership_Structured(visitorData);

				case AllSysMLTypes.MetadataDefinition:
					return Visit_MetadataDefinition_Structured(visitorData);

				case AllSysMLTypes.MetadataUsage:
					return Visit_MetadataUsage_Structured(visitorData);

				case AllSysMLTypes.OccurrenceDefinition:
					return Visit_OccurrenceDefinition_Structured(visitorData);

				case AllSysMLTypes.OccurrenceUsage:
					return Visit_OccurrenceUsage_Structured(visitorData);

				case AllSysMLTypes.EventOccurrenceUsage:
					return Visit_EventOccurrenceUsage_Structured(visitorData);

				case AllSysMLTypes.AssignmentActionUsage:
					return Visit_AssignmentActionUsage_Structured(visitorData);

				case AllSysMLTypes.TriggerInvocationExpression:
					return Visit_TriggerInvocationExpression_Structured(visitorData);

				case AllSysMLTypes.SendActionUsage:
					return Visit_SendActionUsage_Structured(visitorData);

				case AllSysMLTypes.ActionDefinition:
					return Visit_ActionDefinition_Structured(visitorData);

				case AllSysMLTypes.WhileLoopActionUsage:
					return Visit_WhileLoopActionUsage_Structured(visitorData);

				case AllSysMLTypes.PerformActionUsage:
					return Visit_PerformActionUsage_Structured(visitorData);

				case AllSysMLTypes.ForLoopActionUsage:
					return Visit_ForLoopActionUsage_Structured(visitorData);

				case AllSysMLTypes.ActionUsage:
					return Visit_ActionUsage_Structured(visitorData);

				case AllSysMLTypes.TerminateActionUsage:
					return Visit_TerminateActionUsage_Structured(visitorData);

				case AllSysMLTypes.AcceptActionUsage:
					return Visit_AcceptActionUsage_Structured(visitorData);

				case AllSysMLTypes.DecisionNode:
					return Visit_DecisionNode_Structured(visitorData);

				case AllSysMLTypes.IfActionUsage:
					return Visit_IfActionUsage_Structured(visitorData);

				case AllSysMLTypes.MergeNode:
					return Visit_MergeNode_Structured(visitorData);

				case AllSysMLTypes.JoinNode:
					return Visit_JoinNode_Structured(visitorData);

				case AllSysMLTypes.LoopActionUsage:
					return Visit_LoopActionUsage_Structured(visitorData);

				case AllSysMLTypes.ForkNode:
					return Visit_ForkNode_Structured(visitorData);

				case AllSysMLTypes.ControlNode:
					return Visit_ControlNode_Structured(visitorData);

				case AllSysMLTypes.StateSubactionMembership:
					return Visit_StateSubactionMembership_Structured(visitorData);

				case AllSysMLTypes.StateUsage:
					return Visit_StateUsage_Structured(visitorData);

				case AllSysMLTypes.TransitionFeatureMembership:
					return Visit_TransitionFeatureMembership_Structured(visitorData);

				case AllSysMLTypes.StateDefinition:
					return Visit_StateDefinition_Structured(visitorData);

				case AllSysMLTypes.ExhibitStateUsage:
					return Visit_ExhibitStateUsage_Structured(visitorData);

				case AllSysMLTypes.TransitionUsage:
					return Visit_TransitionUsage_Structured(visitorData);

				case AllSysMLTypes.CaseDefinition:
					return Visit_CaseDefinition_Structured(visitorData);

				case AllSysMLTypes.CaseUsage:
					return Visit_CaseUsage_Structured(visitorData);

				case AllSysMLTypes.ObjectiveMembership:
					return Visit_ObjectiveMembership_Structured(visitorData);

				case AllSysMLTypes.ConcernDefinition:
					return Visit_ConcernDefinition_Structured(visitorData);

				case AllSysMLTypes.ActorMembership:
					return Visit_ActorMembership_Structured(visitorData);

				case AllSysMLTypes.SubjectMembership:
					return Visit_SubjectMembership_Structured(visitorData);

				case AllSysMLTypes.RequirementUsage:
					return Visit_RequirementUsage_Structured(visitorData);

				case AllSysMLTypes.StakeholderMembership:
					return Visit_StakeholderMembership_Structured(visitorData);

				case AllSysMLTypes.RequirementDefinition:
					return Visit_RequirementDefinition_Structured(visitorData);

				case AllSysMLTypes.FramedConcernMembership:
					return Visit_FramedConcernMembership_Structured(visitorData);

				case AllSysMLTypes.SatisfyRequirementUsage:
					return Visit_SatisfyRequirementUsage_Structured(visitorData);

				case AllSysMLTypes.ConcernUsage:
					return Visit_ConcernUsage_Structured(visitorData);

				case AllSysMLTypes.RequirementConstraintMembership:
					return Visit_RequirementConstraintMembership_Structured(visitorData);

				case AllSysMLTypes.AttributeDefinition:
					return Visit_AttributeDefinition_Structured(visitorData);

				case AllSysMLTypes.AttributeUsage:
					return Visit_AttributeUsage_Structured(visitorData);

				case AllSysMLTypes.ViewpointDefinition:
					return Visit_ViewpointDefinition_Structured(visitorData);

				case AllSysMLTypes.MembershipExpose:
					return Visit_MembershipExpose_Structured(visitorData);

				case AllSysMLTypes.ViewUsage:
					return Visit_ViewUsage_Structured(visitorData);

				case AllSysMLTypes.RenderingDefinition:
					return Visit_RenderingDefinition_Structured(visitorData);

				case AllSysMLTypes.RenderingUsage:
					return Visit_RenderingUsage_Structured(visitorData);

				case AllSysMLTypes.Expose:
					return Visit_Expose_Structured(visitorData);

				case AllSysMLTypes.NamespaceExpose:
					return Visit_NamespaceExpose_Structured(visitorData);

				case AllSysMLTypes.ViewRenderingMembership:
					return Visit_ViewRenderingMembership_Structured(visitorData);

				case AllSysMLTypes.ViewpointUsage:
					return Visit_ViewpointUsage_Structured(visitorData);

				case AllSysMLTypes.ViewDefinition:
					return Visit_ViewDefinition_Structured(visitorData);

				case AllSysMLTypes.AssertConstraintUsage:
					return Visit_AssertConstraintUsage_Structured(visitorData);

				case AllSysMLTypes.ConstraintDefinition:
					return Visit_ConstraintDefinition_Structured(visitorData);

				case AllSysMLTypes.ConstraintUsage:
					return Visit_ConstraintUsage_Structured(visitorData);

				case AllSysMLTypes.BindingConnectorAsUsage:
					return Visit_BindingConnectorAsUsage_Structured(visitorData);

				case AllSysMLTypes.ConnectionDefinition:
					return Visit_ConnectionDefinition_Structured(visitorData);

				case AllSysMLTypes.ConnectionUsage:
					return Visit_ConnectionUsage_Structured(visitorData);

				case AllSysMLTypes.ConnectorAsUsage:
					return Visit_ConnectorAsUsage_Structured(visitorData);

				case AllSysMLTypes.SuccessionAsUsage:
					return Visit_SuccessionAsUsage_Structured(visitorData);

				case AllSysMLTypes.PortConjugation:
					return Visit_PortConjugation_Structured(visitorData);

				case AllSysMLTypes.ConjugatedPortTyping:
					return Visit_ConjugatedPortTyping_Structured(visitorData);

				case AllSysMLTypes.ConjugatedPortDefinition:
					return Visit_ConjugatedPortDefinition_Structured(visitorData);

				case AllSysMLTypes.PortUsage:
					return Visit_PortUsage_Structured(visitorData);

				case AllSysMLTypes.PortDefinition:
					return Visit_PortDefinition_Structured(visitorData);

				case AllSysMLTypes.PartUsage:
					return Visit_PartUsage_Structured(visitorData);

				case AllSysMLTypes.PartDefinition:
					return Visit_PartDefinition_Structured(visitorData);

				case AllSysMLTypes.FlowUsage:
					return Visit_FlowUsage_Structured(visitorData);

				case AllSysMLTypes.SuccessionFlowUsage:
					return Visit_SuccessionFlowUsage_Structured(visitorData);

				case AllSysMLTypes.FlowDefinition:
					return Visit_FlowDefinition_Structured(visitorData);

				case AllSysMLTypes.CalculationDefinition:
					return Visit_CalculationDefinition_Structured(visitorData);

				case AllSysMLTypes.CalculationUsage:
					return Visit_CalculationUsage_Structured(visitorData);

				case AllSysMLTypes.InterfaceUsage:
					return Visit_InterfaceUsage_Structured(visitorData);

				case AllSysMLTypes.InterfaceDefinition:
					return Visit_InterfaceDefinition_Structured(visitorData);

				case AllSysMLTypes.AnalysisCaseDefinition:
					return Visit_AnalysisCaseDefinition_Structured(visitorData);

				case AllSysMLTypes.AnalysisCaseUsage:
					return Visit_AnalysisCaseUsage_Structured(visitorData);

				case AllSysMLTypes.AllocationDefinition:
					return Visit_AllocationDefinition_Structured(visitorData);

				case AllSysMLTypes.AllocationUsage:
					return Visit_AllocationUsage_Structured(visitorData);

				case AllSysMLTypes.VariantMembership:
					return Visit_VariantMembership_Structured(visitorData);

				case AllSysMLTypes.Definition:
					return Visit_Definition_Structured(visitorData);

				case AllSysMLTypes.ReferenceUsage:
					return Visit_ReferenceUsage_Structured(visitorData);

				case AllSysMLTypes.Usage:
					return Visit_Usage_Structured(visitorData);

				case AllSysMLTypes.EnumerationUsage:
					return Visit_EnumerationUsage_Structured(visitorData);

				case AllSysMLTypes.EnumerationDefinition:
					return Visit_EnumerationDefinition_Structured(visitorData);

				case AllSysMLTypes.ItemDefinition:
					return Visit_ItemDefinition_Structured(visitorData);

				case AllSysMLTypes.ItemUsage:
					return Visit_ItemUsage_Structured(visitorData);

				case AllSysMLTypes.IncludeUseCaseUsage:
					return Visit_IncludeUseCaseUsage_Structured(visitorData);

				case AllSysMLTypes.UseCaseDefinition:
					return Visit_UseCaseDefinition_Structured(visitorData);

				case AllSysMLTypes.UseCaseUsage:
					return Visit_UseCaseUsage_Structured(visitorData);

				// Any AllSysMLTypes value without a case above, including an integer cast to the
				// enum outside its defined values, lands here and returns false without calling a
				// single hook. Callers get the same false as when a hook aborts a chain.
				default:
					return false;
			}
		}

		// ----------  NOW FOLLOWS THE VISITOR IMPLEMENTATION ------------

		private bool Visit_Unknown_Structured(T data)
		{
			// A one-hook chain, so no shared hook such as Visit_SysMLElement runs first. State
			// that a subclass prepares in that hook is not set up for this case.
			return this.Visit_Unknown(data);
		}

		private bool Visit_None_Structured(T data)
		{
			// Like Unknown, the result is exactly what Visit_None returns.
			return this.Visit_None(data);
		}

		private bool Visit_SelectExpression_Structured(T data)
		{
			// Ten hooks run in order, from Visit_SysMLElement to Visit_SelectExpression. Because
			// && short-circuits, if Visit_Feature returns false the remaining six (Visit_Step
			// through Visit_SelectExpression) are never called and the whole visit returns false.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_OperatorExpression(data) && Visit_SelectExpression(data);
		}

		private bool Visit_InstantiationExpression_Structured(T data)
		{
			// Seven hooks. Visit_InstantiationExpression is the shared stage that the Select,
			// Constructor, Operator, Invocation, Index, Collect, FeatureChain and
			// TriggerInvocation expression chains all pass through after Visit_Expression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data);
		}

		private bool Visit_ConstructorExpression_Structured(T data)
		{
			// Eight hooks. It branches off after Visit_InstantiationExpression without calling
			// Visit_InvocationExpression, so an override of that hook never sees constructor
			// expressions.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_ConstructorExpression(data);
		}

		private bool Visit_NullExpression_Structured(T data)
		{
			// Skips the instantiation stage entirely and goes straight from Visit_Expression to
			// Visit_NullExpression, seven hooks in all.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_NullExpression(data);
		}

		private bool Visit_OperatorExpression_Structured(T data)
		{
			// Nine hooks. The Select, Index, Collect and FeatureChain expression chains reuse this
			// exact sequence and each adds one hook after Visit_OperatorExpression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_OperatorExpression(data);
		}

		private bool Visit_InvocationExpression_Structured(T data)
		{
			// Eight hooks ending in Visit_InvocationExpression. TriggerInvocationExpression reuses
			// this prefix but does not go on to Visit_OperatorExpression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data);
		}

		private bool Visit_IndexExpression_Structured(T data)
		{
			// Same ten-step shape as SelectExpression, so handling common to both belongs in
			// Visit_OperatorExpression or an earlier hook.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_OperatorExpression(data) && Visit_IndexExpression(data);
		}

		private bool Visit_CollectExpression_Structured(T data)
		{
			// Identical prefix to IndexExpression; only the final Visit_CollectExpression differs.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_OperatorExpression(data) && Visit_CollectExpression(data);
		}

		private bool Visit_LiteralBoolean_Structured(T data)
		{
			// Eight hooks. Visit_LiteralExpression runs just before the specific literal hook, and
			// the Rational, Integer, String and Infinity chains follow the same pattern.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data) && Visit_LiteralBoolean(data);
		}

		private bool Visit_FeatureReferenceExpression_Structured(T data)
		{
			// Seven hooks. It goes from Visit_Expression straight to its own hook, with no
			// instantiation or literal stage in between.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_FeatureReferenceExpression(data);
		}

		private bool Visit_MetadataAccessExpression_Structured(T data)
		{
			// Same seven-hook shape as FeatureReferenceExpression, ending in
			// Visit_MetadataAccessExpression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_MetadataAccessExpression(data);
		}

		private bool Visit_LiteralRational_Structured(T data)
		{
			// Eight hooks, differing from LiteralBoolean only in the final call.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data) && Visit_LiteralRational(data);
		}

		private bool Visit_LiteralInteger_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data) && Visit_LiteralInteger(data);
		}

		private bool Visit_LiteralString_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data) && Visit_LiteralString(data);
		}

		private bool Visit_FeatureChainExpression_Structured(T data)
		{
			// Ten hooks through the full operator prefix, so a Visit_OperatorExpression override
			// also sees feature chain expressions. The FeatureChaining case, by contrast, is a
			// relationship chain that calls no expression hooks.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_OperatorExpression(data) && Visit_FeatureChainExpression(data);
		}

		private bool Visit_LiteralExpression_Structured(T data)
		{
			// The generic literal chain stops at Visit_LiteralExpression after seven hooks, so
			// none of the specific literal hooks run for it.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data);
		}

		private bool Visit_LiteralInfinity_Structured(T data)
		{
			// Eight hooks through Visit_LiteralExpression, like the other literal chains.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_LiteralExpression(data) && Visit_LiteralInfinity(data);
		}

		private bool Visit_BooleanExpression_Structured(T data)
		{
			// Seven hooks. Visit_BooleanExpression is the shared stage for Invariant and for the
			// constraint and requirement usage chains.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data);
		}

		private bool Visit_ReturnParameterMembership_Structured(T data)
		{
			// A relationship chain: Visit_Relationship and the membership hooks run instead of
			// Visit_Namespace, Visit_Type or Visit_Feature. Seven hooks, with
			// Visit_ParameterMembership just before the return-specific one.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ParameterMembership(data) && Visit_ReturnParameterMembership(data);
		}

		private bool Visit_Expression_Structured(T data)
		{
			// Six hooks. Every chain here whose type name ends in Expression starts with this
			// exact prefix: SysMLElement, Namespace, Type, Feature, Step, Expression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data);
		}

		private bool Visit_Predicate_Structured(T data)
		{
			// A classifier chain, not an expression chain. Visit_Classifier, Visit_Class,
			// Visit_Behavior and Visit_Function run before Visit_Predicate, and Visit_Feature is
			// never called.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_Predicate(data);
		}

		private bool Visit_Invariant_Structured(T data)
		{
			// Extends the BooleanExpression chain by one hook, eight in all.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_Invariant(data);
		}

		private bool Visit_ResultExpressionMembership_Structured(T data)
		{
			// Six hooks. Unlike ReturnParameterMembership, it does not pass through
			// Visit_ParameterMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ResultExpressionMembership(data);
		}

		private bool Visit_Function_Structured(T data)
		{
			// Seven hooks. Visit_Function is also reached from Predicate, from the calculation,
			// case and use case definition chains, and from the constraint-based definition
			// chains.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data);
		}

		private bool Visit_Structure_Structured(T data)
		{
			// Six hooks: the classifier prefix, then Visit_Class and Visit_Structure.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data);
		}

		private bool Visit_MultiplicityRange_Structured(T data)
		{
			// Six hooks. Visit_Multiplicity runs after Visit_Feature and before the range hook.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Multiplicity(data) && Visit_MultiplicityRange(data);
		}

		private bool Visit_FeatureValue_Structured(T data)
		{
			// Five hooks that stop at Visit_OwningMembership before Visit_FeatureValue;
			// Visit_FeatureMembership is not part of this chain.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureValue(data);
		}

		private bool Visit_Class_Structured(T data)
		{
			// Five hooks; Class is the base that Structure, Behavior and the occurrence
			// definitions build on.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data);
		}

		private bool Visit_DataType_Structured(T data)
		{
			// Five hooks, skipping Visit_Class. DataType, and the attribute and enumeration
			// definitions built on it, go from Visit_Classifier straight to Visit_DataType.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_DataType(data);
		}

		private bool Visit_BindingConnector_Structured(T data)
		{
			// Seven hooks, starting with Visit_Relationship rather than Visit_SysMLElement. In
			// connector chains, an override of Visit_Relationship runs before the element hook.
			return Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_BindingConnector(data);
		}

		private bool Visit_Connector_Structured(T data)
		{
			// Six hooks. A connector is visited both as a relationship and as a feature, because
			// both Visit_Relationship and Visit_Feature run.
			return Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data);
		}

		private bool Visit_Succession_Structured(T data)
		{
			// The connector chain plus Visit_Succession. SuccessionFlow, SuccessionAsUsage and
			// SuccessionFlowUsage also call Visit_Succession.
			return Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_Succession(data);
		}

		private bool Visit_Step_Structured(T data)
		{
			// Five hooks. Visit_Step is shared by the expression chains, the action usage chains
			// and the Flow chains.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data);
		}

		private bool Visit_Behavior_Structured(T data)
		{
			// Six hooks: the classifier prefix, then Visit_Class and Visit_Behavior.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data);
		}

		private bool Visit_ParameterMembership_Structured(T data)
		{
			// Six hooks. The actor, subject and stakeholder membership chains each add one hook
			// after this prefix.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ParameterMembership(data);
		}

		private bool Visit_AssociationStructure_Structured(T data)
		{
			// Nine hooks. It opens with Visit_Class and Visit_Structure, then Visit_Relationship,
			// and only then Visit_SysMLElement, ending with Visit_Association and
			// Visit_AssociationStructure.
			return Visit_Class(data) && Visit_Structure(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_AssociationStructure(data);
		}

		private bool Visit_Association_Structured(T data)
		{
			// Six hooks starting at Visit_Relationship. An association is visited as both a
			// relationship and a classifier, without Visit_Class.
			return Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data);
		}

		private bool Visit_Package_Structured(T data)
		{
			// Three hooks. Packages stop before Visit_Type, so type-level overrides never see
			// them.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Package(data);
		}

		private bool Visit_LibraryPackage_Structured(T data)
		{
			// Package chain plus Visit_LibraryPackage, four hooks.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Package(data) && Visit_LibraryPackage(data);
		}

		private bool Visit_ElementFilterMembership_Structured(T data)
		{
			// Five hooks via Visit_OwningMembership, with no feature membership stage.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_ElementFilterMembership(data);
		}

		private bool Visit_Metaclass_Structured(T data)
		{
			// Seven hooks. MetadataDefinition also calls Visit_Metaclass, but as its very first
			// hook rather than after Visit_Structure.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_Metaclass(data);
		}

		private bool Visit_MetadataFeature_Structured(T data)
		{
			// Six hooks. It opens with Visit_Namespace, Visit_Type and Visit_Feature before
			// Visit_SysMLElement, then adds Visit_AnnotatingElement, so metadata features reach
			// both the feature hooks and the annotating element hook.
			return Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_SysMLElement(data) && Visit_AnnotatingElement(data) && Visit_MetadataFeature(data);
		}

		private bool Visit_Flow_Structured(T data)
		{
			// Eight hooks, beginning with Visit_Step and Visit_Relationship. A flow is visited as
			// a step, a relationship and a connector.
			return Visit_Step(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_Flow(data);
		}

		private bool Visit_FlowEnd_Structured(T data)
		{
			// A plain feature chain of five hooks with one specific hook after Visit_Feature;
			// PayloadFeature has the same shape.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_FlowEnd(data);
		}

		private bool Visit_PayloadFeature_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_PayloadFeature(data);
		}

		private bool Visit_Interaction_Structured(T data)
		{
			// Nine hooks combining the behaviour and association paths. Visit_Class and
			// Visit_Behavior run first, then Visit_Relationship, the element and classifier hooks,
			// and Visit_Association before Visit_Interaction.
			return Visit_Class(data) && Visit_Behavior(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_Interaction(data);
		}

		private bool Visit_SuccessionFlow_Structured(T data)
		{
			// Ten hooks. Visit_Flow runs second, before Visit_SysMLElement, while Visit_Succession
			// runs near the end.
			return Visit_Step(data) && Visit_Flow(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_Succession(data) && Visit_SuccessionFlow(data);
		}

		private bool Visit_Multiplicity_Structured(T data)
		{
			// Five hooks, the feature prefix plus Visit_Multiplicity.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Multiplicity(data);
		}

		private bool Visit_Specialization_Structured(T data)
		{
			// Three hooks. Specialization is the shared stage for the subclassification, typing
			// and subsetting chains.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data);
		}

		private bool Visit_FeatureMembership_Structured(T data)
		{
			// Five hooks. Visit_FeatureMembership is shared by most of the membership chains that
			// follow.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data);
		}

		private bool Visit_Type_Structured(T data)
		{
			// Three hooks: element, namespace, type.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data);
		}

		private bool Visit_Intersecting_Structured(T data)
		{
			// Intersecting, Conjugation, Differencing, Unioning and Disjoining all share this
			// three-hook relationship shape.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Intersecting(data);
		}

		private bool Visit_Conjugation_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Conjugation(data);
		}

		private bool Visit_Differencing_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Differencing(data);
		}

		private bool Visit_Unioning_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Unioning(data);
		}

		private bool Visit_Disjoining_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Disjoining(data);
		}

		private bool Visit_Classifier_Structured(T data)
		{
			// Four hooks. The classifier prefix underlies Class, DataType, Association and every
			// definition chain.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data);
		}

		private bool Visit_Subclassification_Structured(T data)
		{
			// Four hooks through Visit_Specialization.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_Subclassification(data);
		}

		private bool Visit_FeatureTyping_Structured(T data)
		{
			// Four hooks through Visit_Specialization. ConjugatedPortTyping extends this chain
			// with one more hook.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_FeatureTyping(data);
		}

		private bool Visit_EndFeatureMembership_Structured(T data)
		{
			// Six hooks, adding Visit_EndFeatureMembership after Visit_FeatureMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_EndFeatureMembership(data);
		}

		private bool Visit_TypeFeaturing_Structured(T data)
		{
			// Three hooks with no Visit_Specialization, unlike FeatureTyping.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_TypeFeaturing(data);
		}

		private bool Visit_Subsetting_Structured(T data)
		{
			// Four hooks. CrossSubsetting, Redefinition and ReferenceSubsetting each append one
			// hook after Visit_Subsetting, so a Visit_Subsetting override also runs for
			// redefinitions.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_Subsetting(data);
		}

		private bool Visit_CrossSubsetting_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_Subsetting(data) && Visit_CrossSubsetting(data);
		}

		private bool Visit_Redefinition_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_Subsetting(data) && Visit_Redefinition(data);
		}

		private bool Visit_FeatureChaining_Structured(T data)
		{
			// A three-hook relationship chain with no expression hooks, unlike
			// FeatureChainExpression.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_FeatureChaining(data);
		}

		private bool Visit_FeatureInverting_Structured(T data)
		{
			// A three-hook relationship chain.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_FeatureInverting(data);
		}

		private bool Visit_Feature_Structured(T data)
		{
			// Four hooks. The usage chains also contain these four hooks, though not always in
			// this position.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data);
		}

		private bool Visit_ReferenceSubsetting_Structured(T data)
		{
			// Five hooks through Visit_Subsetting.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_Subsetting(data) && Visit_ReferenceSubsetting(data);
		}

		private bool Visit_AnnotatingElement_Structured(T data)
		{
			// Two hooks. Annotating elements skip Visit_Namespace.
			return Visit_SysMLElement(data) && Visit_AnnotatingElement(data);
		}

		private bool Visit_Comment_Structured(T data)
		{
			// Three hooks via Visit_AnnotatingElement.
			return Visit_SysMLElement(data) && Visit_AnnotatingElement(data) && Visit_Comment(data);
		}

		private bool Visit_Annotation_Structured(T data)
		{
			// A relationship chain of three hooks, unlike Comment, which is an annotating element
			// chain.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Annotation(data);
		}

		private bool Visit_Documentation_Structured(T data)
		{
			// Extends the Comment chain, so a Visit_Comment override also runs for documentation.
			return Visit_SysMLElement(data) && Visit_AnnotatingElement(data) && Visit_Comment(data) && Visit_Documentation(data);
		}

		private bool Visit_TextualRepresentation_Structured(T data)
		{
			// Three hooks via Visit_AnnotatingElement.
			return Visit_SysMLElement(data) && Visit_AnnotatingElement(data) && Visit_TextualRepresentation(data);
		}

		private bool Visit_MembershipImport_Structured(T data)
		{
			// Four hooks through Visit_Import. MembershipExpose reuses Visit_MembershipImport.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data) && Visit_MembershipImport(data);
		}

		private bool Visit_Import_Structured(T data)
		{
			// Three hooks. Visit_Import is the shared stage for both import kinds and all three
			// expose kinds.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data);
		}

		private bool Visit_OwningMembership_Structured(T data)
		{
			// Four hooks, the base of the owning membership chains.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data);
		}

		private bool Visit_NamespaceImport_Structured(T data)
		{
			// Four hooks through Visit_Import. NamespaceExpose calls Visit_NamespaceImport as its
			// first hook.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data) && Visit_NamespaceImport(data);
		}

		private bool Visit_Namespace_Structured(T data)
		{
			// Two hooks, element then namespace.
			return Visit_SysMLElement(data) && Visit_Namespace(data);
		}

		private bool Visit_Membership_Structured(T data)
		{
			// Three hooks: element, relationship, membership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data);
		}

		private bool Visit_Element_Structured(T data)
		{
			// The only chain that calls Visit_SysMLElement and nothing else.
			return Visit_SysMLElement(data);
		}

		private bool Visit_Relationship_Structured(T data)
		{
			// Two hooks, element then relationship.
			return Visit_SysMLElement(data) && Visit_Relationship(data);
		}

		private bool Visit_Dependency_Structured(T data)
		{
			// Three hooks via Visit_Relationship.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Dependency(data);
		}

		private bool Visit_VerificationCaseUsage_Structured(T data)
		{
			// Twelve hooks. Visit_Usage, Visit_OccurrenceUsage and Visit_ActionUsage run before
			// Visit_SysMLElement here, so Visit_ActionUsage comes before Visit_Step, whereas the
			// ActionUsage chain calls it after Visit_Step.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data) && Visit_CaseUsage(data) && Visit_VerificationCaseUsage(data);
		}

		private bool Visit_VerificationCaseDefinition_Structured(T data)
		{
			// Thirteen hooks. Visit_Definition, Visit_OccurrenceDefinition and
			// Visit_ActionDefinition run first, then the classifier path through Visit_Function to
			// the calculation and case definition hooks.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_CalculationDefinition(data) && Visit_CaseDefinition(data) && Visit_VerificationCaseDefinition(data);
		}

		private bool Visit_RequirementVerificationMembership_Structured(T data)
		{
			// Seven hooks via Visit_RequirementConstraintMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_RequirementConstraintMembership(data) && Visit_RequirementVerificationMembership(data);
		}

		private bool Visit_MetadataDefinition_Structured(T data)
		{
			// Eleven hooks, with Visit_Metaclass first, then the definition hooks, then the
			// element and classifier path through Visit_ItemDefinition.
			return Visit_Metaclass(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_ItemDefinition(data) && Visit_MetadataDefinition(data);
		}

		private bool Visit_MetadataUsage_Structured(T data)
		{
			// Ten hooks, starting with Visit_AnnotatingElement and Visit_MetadataFeature before
			// the element hook, then the usage path through Visit_ItemUsage.
			return Visit_AnnotatingElement(data) && Visit_MetadataFeature(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_MetadataUsage(data);
		}

		private bool Visit_OccurrenceDefinition_Structured(T data)
		{
			// Seven hooks. Visit_Class runs first, before Visit_SysMLElement.
			return Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data);
		}

		private bool Visit_OccurrenceUsage_Structured(T data)
		{
			// Six hooks with the element hook first, unlike the action usage chains, where
			// Visit_Usage and Visit_OccurrenceUsage lead.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data);
		}

		private bool Visit_EventOccurrenceUsage_Structured(T data)
		{
			// The OccurrenceUsage chain plus one hook, seven in all.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_EventOccurrenceUsage(data);
		}

		private bool Visit_AssignmentActionUsage_Structured(T data)
		{
			// Nine hooks: the ActionUsage chain plus Visit_AssignmentActionUsage. Send, Terminate,
			// Accept, If, State and Transition usage chains have the same shape.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_AssignmentActionUsage(data);
		}

		private bool Visit_TriggerInvocationExpression_Structured(T data)
		{
			// Nine hooks: the invocation path without Visit_OperatorExpression, then
			// Visit_TriggerInvocationExpression.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_InstantiationExpression(data) && Visit_InvocationExpression(data) && Visit_TriggerInvocationExpression(data);
		}

		private bool Visit_SendActionUsage_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_SendActionUsage(data);
		}

		private bool Visit_ActionDefinition_Structured(T data)
		{
			// Nine hooks. Visit_Definition and Visit_OccurrenceDefinition lead, then the
			// classifier path through Visit_Behavior.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_ActionDefinition(data);
		}

		private bool Visit_WhileLoopActionUsage_Structured(T data)
		{
			// Ten hooks through Visit_LoopActionUsage. ForLoopActionUsage differs only in the
			// final hook.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_LoopActionUsage(data) && Visit_WhileLoopActionUsage(data);
		}

		private bool Visit_PerformActionUsage_Structured(T data)
		{
			// Ten hooks, with Visit_EventOccurrenceUsage as the very first call, before
			// Visit_Usage.
			return Visit_EventOccurrenceUsage(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_PerformActionUsage(data);
		}

		private bool Visit_ForLoopActionUsage_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_LoopActionUsage(data) && Visit_ForLoopActionUsage(data);
		}

		private bool Visit_ActionUsage_Structured(T data)
		{
			// Eight hooks, the base action usage shape: Visit_Usage and Visit_OccurrenceUsage
			// first, then the element hooks through Visit_Step, then Visit_ActionUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data);
		}

		private bool Visit_TerminateActionUsage_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_TerminateActionUsage(data);
		}

		private bool Visit_AcceptActionUsage_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_AcceptActionUsage(data);
		}

		private bool Visit_DecisionNode_Structured(T data)
		{
			// Ten hooks through Visit_ControlNode. The merge, join and fork node chains differ
			// only in the final hook.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_ControlNode(data) && Visit_DecisionNode(data);
		}

		private bool Visit_IfActionUsage_Structured(T data)
		{
			// Nine hooks. The if action usage chain does not call Visit_ControlNode.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_IfActionUsage(data);
		}

		private bool Visit_MergeNode_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_ControlNode(data) && Visit_MergeNode(data);
		}

		private bool Visit_JoinNode_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_ControlNode(data) && Visit_JoinNode(data);
		}

		private bool Visit_LoopActionUsage_Structured(T data)
		{
			// Nine hooks, the action usage shape plus Visit_LoopActionUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_LoopActionUsage(data);
		}

		private bool Visit_ForkNode_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_ControlNode(data) && Visit_ForkNode(data);
		}

		private bool Visit_ControlNode_Structured(T data)
		{
			// Nine hooks, ending with Visit_ControlNode.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_ControlNode(data);
		}

		private bool Visit_StateSubactionMembership_Structured(T data)
		{
			// Six hooks via Visit_FeatureMembership. Transition, Objective and ViewRendering
			// memberships have the same shape.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_StateSubactionMembership(data);
		}

		private bool Visit_StateUsage_Structured(T data)
		{
			// Nine hooks, the action usage shape plus Visit_StateUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_StateUsage(data);
		}

		private bool Visit_TransitionFeatureMembership_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_TransitionFeatureMembership(data);
		}

		private bool Visit_StateDefinition_Structured(T data)
		{
			// Ten hooks, the ActionDefinition chain plus Visit_StateDefinition.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_ActionDefinition(data) && Visit_StateDefinition(data);
		}

		private bool Visit_ExhibitStateUsage_Structured(T data)
		{
			// Twelve hooks. Visit_EventOccurrenceUsage and Visit_PerformActionUsage run first,
			// then the action usage shape, then Visit_StateUsage and Visit_ExhibitStateUsage.
			return Visit_EventOccurrenceUsage(data) && Visit_PerformActionUsage(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_StateUsage(data) && Visit_ExhibitStateUsage(data);
		}

		private bool Visit_TransitionUsage_Structured(T data)
		{
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_ActionUsage(data) && Visit_TransitionUsage(data);
		}

		private bool Visit_CaseDefinition_Structured(T data)
		{
			// Twelve hooks, through Visit_CalculationDefinition to Visit_CaseDefinition.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_CalculationDefinition(data) && Visit_CaseDefinition(data);
		}

		private bool Visit_CaseUsage_Structured(T data)
		{
			// Eleven hooks. Visit_ActionUsage runs third, before the element hook, then the path
			// continues through Visit_Expression and Visit_CalculationUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data) && Visit_CaseUsage(data);
		}

		private bool Visit_ObjectiveMembership_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ObjectiveMembership(data);
		}

		private bool Visit_ConcernDefinition_Structured(T data)
		{
			// Thirteen hooks. Visit_Behavior runs first, and Visit_Class only fourth, before the
			// element hook and the definition and constraint path.
			return Visit_Behavior(data) && Visit_Function(data) && Visit_Predicate(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ConstraintDefinition(data) && Visit_RequirementDefinition(data) && Visit_ConcernDefinition(data);
		}

		private bool Visit_ActorMembership_Structured(T data)
		{
			// Seven hooks via Visit_ParameterMembership. Subject and stakeholder memberships share
			// this shape.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ParameterMembership(data) && Visit_ActorMembership(data);
		}

		private bool Visit_SubjectMembership_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ParameterMembership(data) && Visit_SubjectMembership(data);
		}

		private bool Visit_RequirementUsage_Structured(T data)
		{
			// Eleven hooks: usage and occurrence hooks first, then the expression path through
			// Visit_BooleanExpression and Visit_ConstraintUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data) && Visit_RequirementUsage(data);
		}

		private bool Visit_StakeholderMembership_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ParameterMembership(data) && Visit_StakeholderMembership(data);
		}

		private bool Visit_RequirementDefinition_Structured(T data)
		{
			// Twelve hooks, ConcernDefinition without its final hook.
			return Visit_Behavior(data) && Visit_Function(data) && Visit_Predicate(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ConstraintDefinition(data) && Visit_RequirementDefinition(data);
		}

		private bool Visit_FramedConcernMembership_Structured(T data)
		{
			// Seven hooks via Visit_RequirementConstraintMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_RequirementConstraintMembership(data) && Visit_FramedConcernMembership(data);
		}

		private bool Visit_SatisfyRequirementUsage_Structured(T data)
		{
			// Fourteen hooks, opening with Visit_Invariant and Visit_AssertConstraintUsage.
			// Visit_AssertConstraintUsage therefore runs before Visit_ConstraintUsage here, the
			// reverse of their order in the AssertConstraintUsage chain.
			return Visit_Invariant(data) && Visit_AssertConstraintUsage(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data) && Visit_RequirementUsage(data) && Visit_SatisfyRequirementUsage(data);
		}

		private bool Visit_ConcernUsage_Structured(T data)
		{
			// Twelve hooks, RequirementUsage plus Visit_ConcernUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data) && Visit_RequirementUsage(data) && Visit_ConcernUsage(data);
		}

		private bool Visit_RequirementConstraintMembership_Structured(T data)
		{
			// Six hooks via Visit_FeatureMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_RequirementConstraintMembership(data);
		}

		private bool Visit_AttributeDefinition_Structured(T data)
		{
			// Seven hooks. Visit_Definition runs first, and there is no occurrence or class stage,
			// only Visit_DataType.
			return Visit_Definition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_DataType(data) && Visit_AttributeDefinition(data);
		}

		private bool Visit_AttributeUsage_Structured(T data)
		{
			// Six hooks with no Visit_OccurrenceUsage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_AttributeUsage(data);
		}

		private bool Visit_ViewpointDefinition_Structured(T data)
		{
			// Thirteen hooks, the RequirementDefinition chain plus Visit_ViewpointDefinition.
			return Visit_Behavior(data) && Visit_Function(data) && Visit_Predicate(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ConstraintDefinition(data) && Visit_RequirementDefinition(data) && Visit_ViewpointDefinition(data);
		}

		private bool Visit_MembershipExpose_Structured(T data)
		{
			// Six hooks, with Visit_Expose called first and Visit_MembershipImport later.
			return Visit_Expose(data) && Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data) && Visit_MembershipImport(data) && Visit_MembershipExpose(data);
		}

		private bool Visit_ViewUsage_Structured(T data)
		{
			// Nine hooks through Visit_PartUsage. RenderingUsage has the same shape.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data) && Visit_ViewUsage(data);
		}

		private bool Visit_RenderingDefinition_Structured(T data)
		{
			// Eleven hooks through Visit_PartDefinition. ViewDefinition has the same shape.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data) && Visit_RenderingDefinition(data);
		}

		private bool Visit_RenderingUsage_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data) && Visit_RenderingUsage(data);
		}

		private bool Visit_Expose_Structured(T data)
		{
			// Four hooks through Visit_Import.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data) && Visit_Expose(data);
		}

		private bool Visit_NamespaceExpose_Structured(T data)
		{
			// Six hooks, with Visit_NamespaceImport run first, ahead of Visit_Import.
			return Visit_NamespaceImport(data) && Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Import(data) && Visit_Expose(data) && Visit_NamespaceExpose(data);
		}

		private bool Visit_ViewRenderingMembership_Structured(T data)
		{
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_FeatureMembership(data) && Visit_ViewRenderingMembership(data);
		}

		private bool Visit_ViewpointUsage_Structured(T data)
		{
			// Twelve hooks, the RequirementUsage chain plus Visit_ViewpointUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data) && Visit_RequirementUsage(data) && Visit_ViewpointUsage(data);
		}

		private bool Visit_ViewDefinition_Structured(T data)
		{
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data) && Visit_ViewDefinition(data);
		}

		private bool Visit_AssertConstraintUsage_Structured(T data)
		{
			// Twelve hooks, with Visit_Invariant first, then the ConstraintUsage path and
			// Visit_AssertConstraintUsage last.
			return Visit_Invariant(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data) && Visit_AssertConstraintUsage(data);
		}

		private bool Visit_ConstraintDefinition_Structured(T data)
		{
			// Eleven hooks, with Visit_Behavior, Visit_Function, Visit_Predicate and Visit_Class
			// ahead of the element hook.
			return Visit_Behavior(data) && Visit_Function(data) && Visit_Predicate(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ConstraintDefinition(data);
		}

		private bool Visit_ConstraintUsage_Structured(T data)
		{
			// Ten hooks, the base of the requirement and assert constraint usage chains.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_BooleanExpression(data) && Visit_ConstraintUsage(data);
		}

		private bool Visit_BindingConnectorAsUsage_Structured(T data)
		{
			// Ten hooks. Visit_ConnectorAsUsage runs second, before Visit_Connector and
			// Visit_BindingConnector.
			return Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_BindingConnector(data) && Visit_BindingConnectorAsUsage(data);
		}

		private bool Visit_ConnectionDefinition_Structured(T data)
		{
			// Fourteen hooks. The part definition path runs first, then Visit_Class,
			// Visit_Structure and Visit_Relationship, then the element and classifier hooks
			// through Visit_AssociationStructure.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data) && Visit_Class(data) && Visit_Structure(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_AssociationStructure(data) && Visit_ConnectionDefinition(data);
		}

		private bool Visit_ConnectionUsage_Structured(T data)
		{
			// Twelve hooks. Connection usages reach Visit_PartUsage and Visit_Connector but never
			// Visit_ActionUsage.
			return Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data) && Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_ConnectionUsage(data);
		}

		private bool Visit_ConnectorAsUsage_Structured(T data)
		{
			// Eight hooks, beginning with Visit_Relationship and Visit_Connector, with Visit_Usage
			// near the end.
			return Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data);
		}

		private bool Visit_SuccessionAsUsage_Structured(T data)
		{
			// Ten hooks, with Visit_Succession as the very first call, before Visit_Connector.
			return Visit_Succession(data) && Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_SuccessionAsUsage(data);
		}

		private bool Visit_PortConjugation_Structured(T data)
		{
			// Four hooks via Visit_Conjugation.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Conjugation(data) && Visit_PortConjugation(data);
		}

		private bool Visit_ConjugatedPortTyping_Structured(T data)
		{
			// Five hooks via Visit_FeatureTyping.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Specialization(data) && Visit_FeatureTyping(data) && Visit_ConjugatedPortTyping(data);
		}

		private bool Visit_ConjugatedPortDefinition_Structured(T data)
		{
			// Ten hooks. Visit_Structure runs before Visit_Class, then the element and definition
			// hooks and Visit_PortDefinition.
			return Visit_Structure(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_PortDefinition(data) && Visit_ConjugatedPortDefinition(data);
		}

		private bool Visit_PortUsage_Structured(T data)
		{
			// Seven hooks. Port usages do not pass through Visit_ItemUsage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_PortUsage(data);
		}

		private bool Visit_PortDefinition_Structured(T data)
		{
			// Nine hooks. Port definitions do not pass through Visit_ItemDefinition.
			return Visit_Structure(data) && Visit_Class(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_PortDefinition(data);
		}

		private bool Visit_PartUsage_Structured(T data)
		{
			// Eight hooks through Visit_ItemUsage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data);
		}

		private bool Visit_PartDefinition_Structured(T data)
		{
			// Ten hooks. Visit_Definition and Visit_OccurrenceDefinition lead, then the classifier
			// path through Visit_ItemDefinition.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data);
		}

		private bool Visit_FlowUsage_Structured(T data)
		{
			// Thirteen hooks. Visit_Usage runs eleventh, after Visit_OccurrenceUsage,
			// Visit_ActionUsage and the connector hooks, whereas in action usage chains it runs
			// first.
			return Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_Step(data) && Visit_Flow(data) && Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_FlowUsage(data);
		}

		private bool Visit_SuccessionFlowUsage_Structured(T data)
		{
			// Sixteen hooks, the most of any chain here. A false from Visit_OccurrenceUsage, the
			// first call, skips the other fifteen.
			return Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_FlowUsage(data) && Visit_Step(data) && Visit_Flow(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Connector(data) && Visit_Succession(data) && Visit_SuccessionFlow(data) && Visit_SuccessionFlowUsage(data);
		}

		private bool Visit_FlowDefinition_Structured(T data)
		{
			// Thirteen hooks. Flow definitions reach Visit_Interaction and Visit_Association but
			// not Visit_Structure or Visit_AssociationStructure.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_Interaction(data) && Visit_FlowDefinition(data);
		}

		private bool Visit_CalculationDefinition_Structured(T data)
		{
			// Eleven hooks, through Visit_Function to Visit_CalculationDefinition.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_CalculationDefinition(data);
		}

		private bool Visit_CalculationUsage_Structured(T data)
		{
			// Ten hooks, the base of the case usage chains.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data);
		}

		private bool Visit_InterfaceUsage_Structured(T data)
		{
			// Thirteen hooks, the ConnectionUsage chain plus Visit_InterfaceUsage. AllocationUsage
			// has the same shape.
			return Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data) && Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_ConnectionUsage(data) && Visit_InterfaceUsage(data);
		}

		private bool Visit_InterfaceDefinition_Structured(T data)
		{
			// Fifteen hooks, the ConnectionDefinition chain plus Visit_InterfaceDefinition.
			// AllocationDefinition has the same shape.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data) && Visit_Class(data) && Visit_Structure(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_AssociationStructure(data) && Visit_ConnectionDefinition(data) && Visit_InterfaceDefinition(data);
		}

		private bool Visit_AnalysisCaseDefinition_Structured(T data)
		{
			// Thirteen hooks, the CaseDefinition chain plus one.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_CalculationDefinition(data) && Visit_CaseDefinition(data) && Visit_AnalysisCaseDefinition(data);
		}

		private bool Visit_AnalysisCaseUsage_Structured(T data)
		{
			// Twelve hooks, the CaseUsage chain plus one.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data) && Visit_CaseUsage(data) && Visit_AnalysisCaseUsage(data);
		}

		private bool Visit_AllocationDefinition_Structured(T data)
		{
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ItemDefinition(data) && Visit_PartDefinition(data) && Visit_Class(data) && Visit_Structure(data) && Visit_Relationship(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Association(data) && Visit_AssociationStructure(data) && Visit_ConnectionDefinition(data) && Visit_AllocationDefinition(data);
		}

		private bool Visit_AllocationUsage_Structured(T data)
		{
			return Visit_OccurrenceUsage(data) && Visit_ItemUsage(data) && Visit_PartUsage(data) && Visit_Relationship(data) && Visit_Connector(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ConnectorAsUsage(data) && Visit_ConnectionUsage(data) && Visit_AllocationUsage(data);
		}

		private bool Visit_VariantMembership_Structured(T data)
		{
			// Five hooks via Visit_OwningMembership.
			return Visit_SysMLElement(data) && Visit_Relationship(data) && Visit_Membership(data) && Visit_OwningMembership(data) && Visit_VariantMembership(data);
		}

		private bool Visit_Definition_Structured(T data)
		{
			// Five hooks. Visit_Feature is not called for definitions.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Definition(data);
		}

		private bool Visit_ReferenceUsage_Structured(T data)
		{
			// Six hooks, with no occurrence stage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_ReferenceUsage(data);
		}

		private bool Visit_Usage_Structured(T data)
		{
			// Five hooks, the feature prefix plus Visit_Usage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data);
		}

		private bool Visit_EnumerationUsage_Structured(T data)
		{
			// Seven hooks via Visit_AttributeUsage.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_AttributeUsage(data) && Visit_EnumerationUsage(data);
		}

		private bool Visit_EnumerationDefinition_Structured(T data)
		{
			// Eight hooks via Visit_DataType and Visit_AttributeDefinition.
			return Visit_Definition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_DataType(data) && Visit_AttributeDefinition(data) && Visit_EnumerationDefinition(data);
		}

		private bool Visit_ItemDefinition_Structured(T data)
		{
			// Nine hooks, the base of the part definition chains.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Structure(data) && Visit_ItemDefinition(data);
		}

		private bool Visit_ItemUsage_Structured(T data)
		{
			// Seven hooks, the base of the part usage chains.
			return Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ItemUsage(data);
		}

		private bool Visit_IncludeUseCaseUsage_Structured(T data)
		{
			// Fifteen hooks, with Visit_EventOccurrenceUsage and Visit_PerformActionUsage first,
			// then the case usage path through Visit_UseCaseUsage.
			return Visit_EventOccurrenceUsage(data) && Visit_PerformActionUsage(data) && Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data) && Visit_CaseUsage(data) && Visit_UseCaseUsage(data) && Visit_IncludeUseCaseUsage(data);
		}

		private bool Visit_UseCaseDefinition_Structured(T data)
		{
			// Thirteen hooks, the CaseDefinition chain plus Visit_UseCaseDefinition.
			return Visit_Definition(data) && Visit_OccurrenceDefinition(data) && Visit_ActionDefinition(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Classifier(data) && Visit_Class(data) && Visit_Behavior(data) && Visit_Function(data) && Visit_CalculationDefinition(data) && Visit_CaseDefinition(data) && Visit_UseCaseDefinition(data);
		}

		private bool Visit_UseCaseUsage_Structured(T data)
		{
			// Twelve hooks, the CaseUsage chain plus Visit_UseCaseUsage.
			return Visit_Usage(data) && Visit_OccurrenceUsage(data) && Visit_ActionUsage(data) && Visit_SysMLElement(data) && Visit_Namespace(data) && Visit_Type(data) && Visit_Feature(data) && Visit_Step(data) && Visit_Expression(data) && Visit_CalculationUsage(data) && Visit_CaseUsage(data) && Visit_UseCaseUsage(data);
		}


		/// <summary>
		/// Runs in every chain except Unknown and None, and is the only hook for the Element case.
		/// It is not always the first call: in connector, usage and many definition chains other
		/// hooks run before it. Returning false here aborts nearly every visit.
		/// </summary>
		protected virtual bool Visit_SysMLElement(T data)
		{
			// Returning true lets the chain go on to its next hook. An override that returns false
			// stops the chain, and VisitSysMLv2Type returns false.
			return true;
		}

		/// <summary>
		/// Called by namespace-derived chains. The relationship-only chains, such as Membership,
		/// Import and Specialization, and the AnnotatingElement, Comment, Documentation and
		/// TextualRepresentation chains do not call it.
		/// </summary>
		protected virtual bool Visit_Namespace(T data)
		{
			return true;
		}

		/// <summary>
		/// Namespace, Package and LibraryPackage call Visit_Namespace but stop before this hook.
		/// </summary>
		protected virtual bool Visit_Type(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by step, expression, connector, multiplicity and usage chains. Classifier and
		/// definition chains never call it, so an override here does not see Class, Definition or
		/// any definition type.
		/// </summary>
		protected virtual bool Visit_Feature(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the expression, action usage, calculation and case usage, constraint usage and
		/// flow chains.
		/// </summary>
		protected virtual bool Visit_Step(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the expression chains and by the constraint, requirement, calculation and case
		/// usage chains, always after Visit_Step.
		/// </summary>
		protected virtual bool Visit_Expression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the Select, Instantiation, Constructor, Operator, Invocation, Index, Collect,
		/// FeatureChain and TriggerInvocation expression chains.
		/// </summary>
		protected virtual bool Visit_InstantiationExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the Select, Operator, Invocation, Index, Collect, FeatureChain and
		/// TriggerInvocation expression chains, but not by ConstructorExpression.
		/// </summary>
		protected virtual bool Visit_InvocationExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the Select, Operator, Index, Collect and FeatureChain expression chains.
		/// </summary>
		protected virtual bool Visit_OperatorExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the SelectExpression case, as the last of ten hooks.
		/// </summary>
		protected virtual bool Visit_SelectExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the ConstructorExpression case.
		/// </summary>
		protected virtual bool Visit_ConstructorExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the NullExpression case.
		/// </summary>
		protected virtual bool Visit_NullExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_IndexExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_CollectExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the generic LiteralExpression chain and by the Boolean, Rational, Integer,
		/// String and Infinity literal chains.
		/// </summary>
		protected virtual bool Visit_LiteralExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_LiteralBoolean(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the FeatureReferenceExpression case.
		/// </summary>
		protected virtual bool Visit_FeatureReferenceExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the MetadataAccessExpression case.
		/// </summary>
		protected virtual bool Visit_MetadataAccessExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_LiteralRational(T data)
		{
			return true;
		}

		protected virtual bool Visit_LiteralInteger(T data)
		{
			return true;
		}

		protected virtual bool Visit_LiteralString(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the FeatureChainExpression case. The FeatureChaining relationship uses
		/// Visit_FeatureChaining instead.
		/// </summary>
		protected virtual bool Visit_FeatureChainExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_LiteralInfinity(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by BooleanExpression, Invariant and the constraint, assert constraint,
		/// requirement, satisfy, concern and viewpoint usage chains.
		/// </summary>
		protected virtual bool Visit_BooleanExpression(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the relationship chains and also by the connector, association, interaction
		/// and flow chains, where it can run before Visit_SysMLElement.
		/// </summary>
		protected virtual bool Visit_Relationship(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Membership and by every owning, feature, parameter and requirement-related
		/// membership chain.
		/// </summary>
		protected virtual bool Visit_Membership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by every membership chain except plain Membership.
		/// </summary>
		protected virtual bool Visit_OwningMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the feature-based membership chains, but not by FeatureValue,
		/// ElementFilterMembership, VariantMembership or plain OwningMembership.
		/// </summary>
		protected virtual bool Visit_FeatureMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ParameterMembership and by the return parameter, actor, subject and
		/// stakeholder membership chains.
		/// </summary>
		protected virtual bool Visit_ParameterMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the ReturnParameterMembership case.
		/// </summary>
		protected virtual bool Visit_ReturnParameterMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the classifier, data type, association and definition chains.
		/// </summary>
		protected virtual bool Visit_Classifier(T data)
		{
			return true;
		}

		/// <summary>
		/// Not called by the DataType, Association, AttributeDefinition or EnumerationDefinition
		/// chains, which go from Visit_Classifier past it.
		/// </summary>
		protected virtual bool Visit_Class(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Behavior, Function, Predicate, Interaction and the action, state, calculation,
		/// case, flow and constraint-based definition chains.
		/// </summary>
		protected virtual bool Visit_Behavior(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Function, Predicate and the calculation, case, use case, analysis and
		/// verification case, constraint, requirement, concern and viewpoint definition chains.
		/// </summary>
		protected virtual bool Visit_Function(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Predicate and the constraint, requirement, concern and viewpoint definition
		/// chains.
		/// </summary>
		protected virtual bool Visit_Predicate(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Invariant and by the AssertConstraintUsage and SatisfyRequirementUsage chains,
		/// where it is the first hook.
		/// </summary>
		protected virtual bool Visit_Invariant(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the ResultExpressionMembership case.
		/// </summary>
		protected virtual bool Visit_ResultExpressionMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Structure, AssociationStructure, Metaclass and the item, part, port, metadata,
		/// connection, interface, allocation, rendering and view definition chains.
		/// </summary>
		protected virtual bool Visit_Structure(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Multiplicity and MultiplicityRange.
		/// </summary>
		protected virtual bool Visit_Multiplicity(T data)
		{
			return true;
		}

		protected virtual bool Visit_MultiplicityRange(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the FeatureValue case.
		/// </summary>
		protected virtual bool Visit_FeatureValue(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by DataType, AttributeDefinition and EnumerationDefinition.
		/// </summary>
		protected virtual bool Visit_DataType(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Connector, BindingConnector, Succession, Flow, SuccessionFlow and all the
		/// connector-as-usage chains, including connection, interface, allocation and flow usages.
		/// </summary>
		protected virtual bool Visit_Connector(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by BindingConnector and BindingConnectorAsUsage.
		/// </summary>
		protected virtual bool Visit_BindingConnector(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Succession, SuccessionFlow, SuccessionAsUsage and SuccessionFlowUsage.
		/// </summary>
		protected virtual bool Visit_Succession(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Association, AssociationStructure, Interaction and the connection, interface,
		/// allocation and flow definition chains.
		/// </summary>
		protected virtual bool Visit_Association(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by AssociationStructure and the connection, interface and allocation definition
		/// chains.
		/// </summary>
		protected virtual bool Visit_AssociationStructure(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Package and LibraryPackage.
		/// </summary>
		protected virtual bool Visit_Package(T data)
		{
			return true;
		}

		protected virtual bool Visit_LibraryPackage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the ElementFilterMembership case.
		/// </summary>
		protected virtual bool Visit_ElementFilterMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Metaclass and by MetadataDefinition, where it runs first.
		/// </summary>
		protected virtual bool Visit_Metaclass(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by AnnotatingElement, Comment, Documentation, TextualRepresentation,
		/// MetadataFeature and MetadataUsage.
		/// </summary>
		protected virtual bool Visit_AnnotatingElement(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by MetadataFeature and MetadataUsage.
		/// </summary>
		protected virtual bool Visit_MetadataFeature(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Flow, SuccessionFlow, FlowUsage and SuccessionFlowUsage.
		/// </summary>
		protected virtual bool Visit_Flow(T data)
		{
			return true;
		}

		protected virtual bool Visit_FlowEnd(T data)
		{
			return true;
		}

		protected virtual bool Visit_PayloadFeature(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Interaction and FlowDefinition.
		/// </summary>
		protected virtual bool Visit_Interaction(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by SuccessionFlow and SuccessionFlowUsage.
		/// </summary>
		protected virtual bool Visit_SuccessionFlow(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Specialization, Subclassification, FeatureTyping, ConjugatedPortTyping and
		/// every subsetting chain.
		/// </summary>
		protected virtual bool Visit_Specialization(T data)
		{
			return true;
		}

		protected virtual bool Visit_Intersecting(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Conjugation and PortConjugation.
		/// </summary>
		protected virtual bool Visit_Conjugation(T data)
		{
			return true;
		}

		protected virtual bool Visit_Differencing(T data)
		{
			return true;
		}

		protected virtual bool Visit_Unioning(T data)
		{
			return true;
		}

		protected virtual bool Visit_Disjoining(T data)
		{
			return true;
		}

		protected virtual bool Visit_Subclassification(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by FeatureTyping and ConjugatedPortTyping.
		/// </summary>
		protected virtual bool Visit_FeatureTyping(T data)
		{
			return true;
		}

		protected virtual bool Visit_EndFeatureMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_TypeFeaturing(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Subsetting, CrossSubsetting, Redefinition and ReferenceSubsetting.
		/// </summary>
		protected virtual bool Visit_Subsetting(T data)
		{
			return true;
		}

		protected virtual bool Visit_CrossSubsetting(T data)
		{
			return true;
		}

		protected virtual bool Visit_Redefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_FeatureChaining(T data)
		{
			return true;
		}

		protected virtual bool Visit_FeatureInverting(T data)
		{
			return true;
		}

		protected virtual bool Visit_ReferenceSubsetting(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Comment and Documentation.
		/// </summary>
		protected virtual bool Visit_Comment(T data)
		{
			return true;
		}

		protected virtual bool Visit_Annotation(T data)
		{
			return true;
		}

		protected virtual bool Visit_Documentation(T data)
		{
			return true;
		}

		protected virtual bool Visit_TextualRepresentation(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Import, MembershipImport, NamespaceImport and the three expose chains.
		/// </summary>
		protected virtual bool Visit_Import(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by MembershipImport and MembershipExpose.
		/// </summary>
		protected virtual bool Visit_MembershipImport(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by NamespaceImport and by NamespaceExpose, where it runs first.
		/// </summary>
		protected virtual bool Visit_NamespaceImport(T data)
		{
			return true;
		}

		protected virtual bool Visit_Dependency(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by every usage chain. In action, case and constraint usage chains it is the first
		/// hook, while in the part, item, port and attribute usage chains it runs after
		/// Visit_Feature.
		/// </summary>
		protected virtual bool Visit_Usage(T data)
		{
			return true;
		}

		/// <summary>
		/// Not called by the Usage, AttributeUsage, EnumerationUsage, ReferenceUsage,
		/// ConnectorAsUsage, BindingConnectorAsUsage or SuccessionAsUsage chains.
		/// </summary>
		protected virtual bool Visit_OccurrenceUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the action, control node, loop, state, transition, calculation, case and flow
		/// usage chains.
		/// </summary>
		protected virtual bool Visit_ActionUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by CalculationUsage and every case usage chain.
		/// </summary>
		protected virtual bool Visit_CalculationUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by CaseUsage and the analysis, verification, use case and include use case usage
		/// chains.
		/// </summary>
		protected virtual bool Visit_CaseUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_VerificationCaseUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// First hook in most definition chains, but MetadataDefinition, OccurrenceDefinition,
		/// PortDefinition, ConjugatedPortDefinition, the constraint-based definitions and plain
		/// Definition call other hooks before it.
		/// </summary>
		protected virtual bool Visit_Definition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the occurrence, action, item, part, port, case, constraint and connection
		/// definition chains, but not by AttributeDefinition, EnumerationDefinition or Definition.
		/// </summary>
		protected virtual bool Visit_OccurrenceDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by the action, state, calculation, case, use case, analysis case, verification
		/// case and flow definition chains.
		/// </summary>
		protected virtual bool Visit_ActionDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by CalculationDefinition and every case definition chain.
		/// </summary>
		protected virtual bool Visit_CalculationDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by CaseDefinition and the analysis, verification and use case definition chains.
		/// </summary>
		protected virtual bool Visit_CaseDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_VerificationCaseDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by RequirementConstraintMembership, RequirementVerificationMembership and
		/// FramedConcernMembership.
		/// </summary>
		protected virtual bool Visit_RequirementConstraintMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_RequirementVerificationMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ItemDefinition, MetadataDefinition and the part-based definition chains, but
		/// not by PortDefinition.
		/// </summary>
		protected virtual bool Visit_ItemDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_MetadataDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ItemUsage, MetadataUsage and the part-based usage chains, but not by
		/// PortUsage.
		/// </summary>
		protected virtual bool Visit_ItemUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_MetadataUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by EventOccurrenceUsage, and as the first hook by PerformActionUsage,
		/// ExhibitStateUsage and IncludeUseCaseUsage.
		/// </summary>
		protected virtual bool Visit_EventOccurrenceUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_AssignmentActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_TriggerInvocationExpression(T data)
		{
			return true;
		}

		protected virtual bool Visit_SendActionUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by LoopActionUsage, WhileLoopActionUsage and ForLoopActionUsage.
		/// </summary>
		protected virtual bool Visit_LoopActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_WhileLoopActionUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by PerformActionUsage, ExhibitStateUsage and IncludeUseCaseUsage.
		/// </summary>
		protected virtual bool Visit_PerformActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ForLoopActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_TerminateActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_AcceptActionUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ControlNode and the decision, merge, join and fork node chains.
		/// </summary>
		protected virtual bool Visit_ControlNode(T data)
		{
			return true;
		}

		protected virtual bool Visit_DecisionNode(T data)
		{
			return true;
		}

		protected virtual bool Visit_IfActionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_MergeNode(T data)
		{
			return true;
		}

		protected virtual bool Visit_JoinNode(T data)
		{
			return true;
		}

		protected virtual bool Visit_ForkNode(T data)
		{
			return true;
		}

		protected virtual bool Visit_StateSubactionMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by StateUsage and ExhibitStateUsage.
		/// </summary>
		protected virtual bool Visit_StateUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_TransitionFeatureMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_StateDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_ExhibitStateUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_TransitionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ObjectiveMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ConstraintDefinition and the requirement, concern and viewpoint definition
		/// chains.
		/// </summary>
		protected virtual bool Visit_ConstraintDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by RequirementDefinition, ConcernDefinition and ViewpointDefinition.
		/// </summary>
		protected virtual bool Visit_RequirementDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_ConcernDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_ActorMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_SubjectMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ConstraintUsage and the assert, requirement, satisfy, concern and viewpoint
		/// usage chains.
		/// </summary>
		protected virtual bool Visit_ConstraintUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by RequirementUsage, SatisfyRequirementUsage, ConcernUsage and ViewpointUsage.
		/// </summary>
		protected virtual bool Visit_RequirementUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_StakeholderMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_FramedConcernMembership(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by AssertConstraintUsage and SatisfyRequirementUsage.
		/// </summary>
		protected virtual bool Visit_AssertConstraintUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_SatisfyRequirementUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ConcernUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by AttributeDefinition and EnumerationDefinition.
		/// </summary>
		protected virtual bool Visit_AttributeDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by AttributeUsage and EnumerationUsage.
		/// </summary>
		protected virtual bool Visit_AttributeUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ViewpointDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by Expose, MembershipExpose and NamespaceExpose.
		/// </summary>
		protected virtual bool Visit_Expose(T data)
		{
			return true;
		}

		protected virtual bool Visit_MembershipExpose(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by PartUsage and the view, rendering, connection, interface and allocation usage
		/// chains.
		/// </summary>
		protected virtual bool Visit_PartUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ViewUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by PartDefinition and the rendering, view, connection, interface and allocation
		/// definition chains.
		/// </summary>
		protected virtual bool Visit_PartDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_RenderingDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_RenderingUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_NamespaceExpose(T data)
		{
			return true;
		}

		protected virtual bool Visit_ViewRenderingMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_ViewpointUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_ViewDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ConnectorAsUsage and the binding, succession, connection, interface,
		/// allocation and flow usage chains.
		/// </summary>
		protected virtual bool Visit_ConnectorAsUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_BindingConnectorAsUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ConnectionDefinition, InterfaceDefinition and AllocationDefinition.
		/// </summary>
		protected virtual bool Visit_ConnectionDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by ConnectionUsage, InterfaceUsage and AllocationUsage.
		/// </summary>
		protected virtual bool Visit_ConnectionUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_SuccessionAsUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_PortConjugation(T data)
		{
			return true;
		}

		protected virtual bool Visit_ConjugatedPortTyping(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by PortDefinition and ConjugatedPortDefinition.
		/// </summary>
		protected virtual bool Visit_PortDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_ConjugatedPortDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_PortUsage(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by FlowUsage and SuccessionFlowUsage.
		/// </summary>
		protected virtual bool Visit_FlowUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_SuccessionFlowUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_FlowDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_InterfaceUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_InterfaceDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_AnalysisCaseDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_AnalysisCaseUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_AllocationDefinition(T data)
		{
			return true;
		}

		protected virtual bool Visit_AllocationUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_VariantMembership(T data)
		{
			return true;
		}

		protected virtual bool Visit_ReferenceUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_EnumerationUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_EnumerationDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called by UseCaseUsage and IncludeUseCaseUsage.
		/// </summary>
		protected virtual bool Visit_UseCaseUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_IncludeUseCaseUsage(T data)
		{
			return true;
		}

		protected virtual bool Visit_UseCaseDefinition(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the Unknown case, with no other hook before it, so its return value is
		/// the whole result of VisitSysMLv2Type for that value.
		/// </summary>
		protected virtual bool Visit_Unknown(T data)
		{
			return true;
		}

		/// <summary>
		/// Called only from the None case; as with Visit_Unknown, its return value is the visit's
		/// entire result.
		/// </summary>
		protected virtual bool Visit_None(T data)
		{
			return true;
		}
	}

}

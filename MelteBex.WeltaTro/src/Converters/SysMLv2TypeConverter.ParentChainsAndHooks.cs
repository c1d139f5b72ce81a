/*
 * Defines fixed chains of overridable conversion hooks for a derived converter to fill in. Each
 * hook takes the same conversion object of type T and returns whether conversion may go on. Five
 * private chain methods call their hooks in a hard-coded order and stop at the first hook that
 * returns false, passing that false back; otherwise they return the last hook's result. Because T
 * is a reference type, every hook in a chain works on the one object, so changes made by an
 * earlier hook are visible to later ones. The base hooks do nothing and return true, so a chain
 * with no overrides succeeds without effect.
 */
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {

		/// <summary>
		/// Nine hooks run here. The two definition hooks come before Convert_SysMLElement, so an
		/// override of Convert_Definition cannot rely on anything Convert_SysMLElement puts into
		/// conversionData. Example: if Convert_Type returns false, the Classifier, Class, Structure
		/// and ItemDefinition hooks are skipped and false is returned. Whatever the first four
		/// hooks already did to conversionData stays in place, since nothing here undoes it.
		/// </summary>
		private bool GoDownHierarchyParents_Element(T conversionData)
		{
			// Each guard returns at once on false, so a later hook is reached only when every
			// earlier hook returned true; where a new hook is inserted decides what has already
			// run when it gets control.
			if (!Convert_Definition(conversionData)) return false;
			if (!Convert_OccurrenceDefinition(conversionData)) return false;
			if (!Convert_SysMLElement(conversionData)) return false;
			if (!Convert_Namespace(conversionData)) return false;
			if (!Convert_Type(conversionData)) return false;
			if (!Convert_Classifier(conversionData)) return false;
			if (!Convert_Class(conversionData)) return false;
			if (!Convert_Structure(conversionData)) return false;
			// The last hook's result is returned untested, so it alone decides the outcome once
			// the eight before it have succeeded.
			return Convert_ItemDefinition(conversionData);
		}
		/// <summary>
		/// Seven hooks run here. It starts with SysMLElement, Namespace and Type, which the Element
		/// chain runs third to fifth, then goes on to Feature and three usage hooks. It has no
		/// definition, classifier or class hooks, so overrides of those are not reached through it.
		/// </summary>
		private bool GoDownHierarchyParents_Feature(T conversionData)
		{
			if (!Convert_SysMLElement(conversionData)) return false;
			if (!Convert_Namespace(conversionData)) return false;
			if (!Convert_Type(conversionData)) return false;
			// Convert_Feature is called by this chain and the PerformActionUsage and Usage chains,
			// but by neither the Element nor the ActionUsage chain.
			if (!Convert_Feature(conversionData)) return false;
			if (!Convert_Usage(conversionData)) return false;
			if (!Convert_OccurrenceUsage(conversionData)) return false;
			return Convert_ItemUsage(conversionData);
		}
		/// <summary>
		/// This is the longest chain, with fifteen hooks. Its middle twelve calls, from
		/// Convert_Usage to Convert_UseCaseUsage, match GoDownHierarchyParents_Usage in content and
		/// order. This chain adds Convert_EventOccurrenceUsage and Convert_PerformActionUsage in
		/// front and Convert_IncludeUseCaseUsage at the end. A change to one list is not carried
		/// over to the other.
		/// </summary>
		private bool GoDownHierarchyParents_PerformActionUsage(T conversionData)
		{
			// The two hooks specific to this chain run first, so a false from either of them stops
			// it before any of the shared twelve run.
			if (!Convert_EventOccurrenceUsage(conversionData)) return false;
			if (!Convert_PerformActionUsage(conversionData)) return false;
			if (!Convert_Usage(conversionData)) return false;
			if (!Convert_OccurrenceUsage(conversionData)) return false;
			if (!Convert_ActionUsage(conversionData)) return false;
			// The general element, namespace and type hooks only start here, after five usage
			// hooks, so an override of Convert_Usage sees conversionData before
			// Convert_SysMLElement has touched it.
			if (!Convert_SysMLElement(conversionData)) return false;
			if (!Convert_Namespace(conversionData)) return false;
			if (!Convert_Type(conversionData)) return false;
			if (!Convert_Feature(conversionData)) return false;
			if (!Convert_Step(conversionData)) return false;
			if (!Convert_Expression(conversionData)) return false;
			if (!Convert_CalculationUsage(conversionData)) return false;
			if (!Convert_CaseUsage(conversionData)) return false;
			if (!Convert_UseCaseUsage(conversionData)) return false;
			// With the base hooks this returns true, so a fully default chain returns true.
			return Convert_IncludeUseCaseUsage(conversionData);
		}
		/// <summary>
		/// Thirteen hooks run here, all on the definition and classifier side. It shares its first
		/// two hooks and the SysMLElement, Namespace, Type, Classifier and Class hooks with the
		/// Element chain. It then goes through Behavior, Function, CalculationDefinition,
		/// CaseDefinition and UseCaseDefinition where the Element chain has Structure and
		/// ItemDefinition. No Usage, Feature or Step hook is called from it.
		/// </summary>
		private bool GoDownHierarchyParents_ActionUsage(T conversionData)
		{
			if (!Convert_Definition(conversionData)) return false;
			if (!Convert_OccurrenceDefinition(conversionData)) return false;
			// Convert_ActionDefinition is the third hook to run, so it sees conversionData before
			// any of the general SysMLElement, Namespace or Type hooks.
			if (!Convert_ActionDefinition(conversionData)) return false;
			if (!Convert_SysMLElement(conversionData)) return false;
			if (!Convert_Namespace(conversionData)) return false;
			if (!Convert_Type(conversionData)) return false;
			if (!Convert_Classifier(conversionData)) return false;
			if (!Convert_Class(conversionData)) return false;
			// Behavior through UseCaseDefinition form the tail that only this chain has; a false
			// at Convert_Behavior skips the remaining four.
			if (!Convert_Behavior(conversionData)) return false;
			if (!Convert_Function(conversionData)) return false;
			if (!Convert_CalculationDefinition(conversionData)) return false;
			if (!Convert_CaseDefinition(conversionData)) return false;
			return Convert_UseCaseDefinition(conversionData);
		}
		/// <summary>
		/// Twelve hooks run here, the same sequence as the middle of the PerformActionUsage chain.
		/// Three usage hooks come first, then the general SysMLElement, Namespace and Type hooks,
		/// then Feature, Step, Expression and the calculation, case and use-case usage hooks.
		/// </summary>
		private bool GoDownHierarchyParents_Usage(T conversionData)
		{
			// Example: if an override of Convert_ActionUsage returns false, Convert_Usage and
			// Convert_OccurrenceUsage have already run, the other nine hooks are skipped and the
			// method returns false.
			if (!Convert_Usage(conversionData)) return false;
			if (!Convert_OccurrenceUsage(conversionData)) return false;
			if (!Convert_ActionUsage(conversionData)) return false;
			if (!Convert_SysMLElement(conversionData)) return false;
			if (!Convert_Namespace(conversionData)) return false;
			if (!Convert_Type(conversionData)) return false;
			if (!Convert_Feature(conversionData)) return false;
			if (!Convert_Step(conversionData)) return false;
			if (!Convert_Expression(conversionData)) return false;
			if (!Convert_CalculationUsage(conversionData)) return false;
			if (!Convert_CaseUsage(conversionData)) return false;
			return Convert_UseCaseUsage(conversionData);
		}
		/// <summary>
		/// Each hook below is a no-op returning true, so a derived converter overrides only the
		/// ones it needs. An override returns false to stop whichever chain called it. Hooks not
		/// named in the five chains above are not reached through them.
		/// </summary>
		protected virtual bool Convert_SysMLElement(T conversionData) { return true; }
        protected virtual bool Convert_Namespace(T conversionData) { return true; }
        /// <summary>
        /// Convert_SysMLElement, Convert_Namespace and Convert_Type are the only hooks called by
        /// all five chains, each time in that relative order but at different positions.
        /// </summary>
        protected virtual bool Convert_Type(T conversionData) { return true; }
        protected virtual bool Convert_Feature(T conversionData) { return true; }
        protected virtual bool Convert_Step(T conversionData) { return true; }
        protected virtual bool Convert_Expression(T conversionData) { return true; }
        /// <summary>
        /// None of the expression-kind hooks from here to Convert_BooleanExpression belongs to a
        /// chain above; only the general Convert_Expression hook does.
        /// </summary>
        protected virtual bool Convert_InstantiationExpression(T conversionData) { return true; }
        protected virtual bool Convert_InvocationExpression(T conversionData) { return true; }
        protected virtual bool Convert_OperatorExpression(T conversionData) { return true; }
        protected virtual bool Convert_SelectExpression(T conversionData) { return true; }
        protected virtual bool Convert_ConstructorExpression(T conversionData) { return true; }
        protected virtual bool Convert_NullExpression(T conversionData) { return true; }
        protected virtual bool Convert_IndexExpression(T conversionData) { return true; }
        protected virtual bool Convert_CollectExpression(T conversionData) { return true; }
        protected virtual bool Convert_LiteralExpression(T conversionData) { return true; }
        protected virtual bool Convert_LiteralBoolean(T conversionData) { return true; }
        protected virtual bool Convert_FeatureReferenceExpression(T conversionData) { return true; }
        protected virtual bool Convert_MetadataAccessExpression(T conversionData) { return true; }
        protected virtual bool Convert_LiteralRational(T conversionData) { return true; }
        protected virtual bool Convert_LiteralInteger(T conversionData) { return true; }
        protected virtual bool Convert_LiteralString(T conversionData) { return true; }
        protected virtual bool Convert_FeatureChainExpression(T conversionData) { return true; }
        protected virtual bool Convert_LiteralInfinity(T conversionData) { return true; }
        protected virtual bool Convert_BooleanExpression(T conversionData) { return true; }
        /// <summary>
        /// The relationship and membership hooks from here to Convert_ReturnParameterMembership
        /// appear in none of the five chains.
        /// </summary>
        protected virtual bool Convert_Relationship(T conversionData) { return true; }
        protected virtual bool Convert_Membership(T conversionData) { return true; }
        protected virtual bool Convert_OwningMembership(T conversionData) { return true; }
        protected virtual bool Convert_FeatureMembership(T conversionData) { return true; }
        protected virtual bool Convert_ParameterMembership(T conversionData) { return true; }
        protected virtual bool Convert_ReturnParameterMembership(T conversionData) { return true; }
        /// <summary>
        /// Convert_Classifier and Convert_Class run in both the Element and ActionUsage chains.
        /// Convert_Behavior and Convert_Function run only in the ActionUsage chain, and
        /// Convert_Structure only in the Element chain.
        /// </summary>
        protected virtual bool Convert_Classifier(T conversionData) { return true; }
        protected virtual bool Convert_Class(T conversionData) { return true; }
        protected virtual bool Convert_Behavior(T conversionData) { return true; }
        protected virtual bool Convert_Function(T conversionData) { return true; }
        protected virtual bool Convert_Predicate(T conversionData) { return true; }
        protected virtual bool Convert_Invariant(T conversionData) { return true; }
        protected virtual bool Convert_ResultExpressionMembership(T conversionData) { return true; }
        protected virtual bool Convert_Structure(T conversionData) { return true; }
        protected virtual bool Convert_Multiplicity(T conversionData) { return true; }
        protected virtual bool Convert_MultiplicityRange(T conversionData) { return true; }
        protected virtual bool Convert_FeatureValue(T conversionData) { return true; }
        protected virtual bool Convert_DataType(T conversionData) { return true; }
        protected virtual bool Convert_Connector(T conversionData) { return true; }
        protected virtual bool Convert_BindingConnector(T conversionData) { return true; }
        protected virtual bool Convert_Succession(T conversionData) { return true; }
        protected virtual bool Convert_Association(T conversionData) { return true; }
        protected virtual bool Convert_AssociationStructure(T conversionData) { return true; }
        protected virtual bool Convert_Package(T conversionData) { return true; }
        protected virtual bool Convert_LibraryPackage(T conversionData) { return true; }
        protected virtual bool Convert_ElementFilterMembership(T conversionData) { return true; }
        protected virtual bool Convert_Metaclass(T conversionData) { return true; }
        protected virtual bool Convert_AnnotatingElement(T conversionData) { return true; }
        protected virtual bool Convert_MetadataFeature(T conversionData) { return true; }
        protected virtual bool Convert_Flow(T conversionData) { return true; }
        protected virtual bool Convert_FlowEnd(T conversionData) { return true; }
        protected virtual bool Convert_PayloadFeature(T conversionData) { return true; }
        protected virtual bool Convert_Interaction(T conversionData) { return true; }
        protected virtual bool Convert_SuccessionFlow(T conversionData) { return true; }
        protected virtual bool Convert_Specialization(T conversionData) { return true; }
        protected virtual bool Convert_Intersecting(T conversionData) { return true; }
        protected virtual bool Convert_Conjugation(T conversionData) { return true; }
        protected virtual bool Convert_Differencing(T conversionData) { return true; }
        protected virtual bool Convert_Unioning(T conversionData) { return true; }
        protected virtual bool Convert_Disjoining(T conversionData) { return true; }
        protected virtual bool Convert_Subclassification(T conversionData) { return true; }
        protected virtual bool Convert_FeatureTyping(T conversionData) { return true; }
        protected virtual bool Convert_EndFeatureMembership(T conversionData) { return true; }
        protected virtual bool Convert_TypeFeaturing(T conversionData) { return true; }
        protected virtual bool Convert_Subsetting(T conversionData) { return true; }
        protected virtual bool Convert_CrossSubsetting(T conversionData) { return true; }
        protected virtual bool Convert_Redefinition(T conversionData) { return true; }
        protected virtual bool Convert_FeatureChaining(T conversionData) { return true; }
        protected virtual bool Convert_FeatureInverting(T conversionData) { return true; }
        protected virtual bool Convert_ReferenceSubsetting(T conversionData) { return true; }
        protected virtual bool Convert_Comment(T conversionData) { return true; }
        protected virtual bool Convert_Annotation(T conversionData) { return true; }
        protected virtual bool Convert_Documentation(T conversionData) { return true; }
        protected virtual bool Convert_TextualRepresentation(T conversionData) { return true; }
        protected virtual bool Convert_Import(T conversionData) { return true; }
        protected virtual bool Convert_MembershipImport(T conversionData) { return true; }
        protected virtual bool Convert_NamespaceImport(T conversionData) { return true; }
        protected virtual bool Convert_Dependency(T conversionData) { return true; }
        /// <summary>
        /// Convert_Usage and Convert_OccurrenceUsage are called by the Feature, PerformActionUsage
        /// and Usage chains, so an override of either affects all three. Convert_ActionUsage and
        /// the calculation and case usage hooks below are shared by the last two.
        /// </summary>
        protected virtual bool Convert_Usage(T conversionData) { return true; }
        protected virtual bool Convert_OccurrenceUsage(T conversionData) { return true; }
        protected virtual bool Convert_ActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_CalculationUsage(T conversionData) { return true; }
        protected virtual bool Convert_CaseUsage(T conversionData) { return true; }
        protected virtual bool Convert_VerificationCaseUsage(T conversionData) { return true; }
        /// <summary>
        /// Convert_Definition and Convert_OccurrenceDefinition open both the Element and the
        /// ActionUsage chains, so they are the first hooks to see conversionData in each.
        /// </summary>
        protected virtual bool Convert_Definition(T conversionData) { return true; }
        protected virtual bool Convert_OccurrenceDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ActionDefinition(T conversionData) { return true; }
        protected virtual bool Convert_CalculationDefinition(T conversionData) { return true; }
        protected virtual bool Convert_CaseDefinition(T conversionData) { return true; }
        protected virtual bool Convert_VerificationCaseDefinition(T conversionData) { return true; }
        protected virtual bool Convert_RequirementConstraintMembership(T conversionData) { return true; }
        protected virtual bool Convert_RequirementVerificationMembership(T conversionData) { return true; }
        /// <summary>
        /// Convert_ItemDefinition ends the Element chain, and Convert_ItemUsage below ends the
        /// Feature chain, so each one's result becomes that chain's result.
        /// </summary>
        protected virtual bool Convert_ItemDefinition(T conversionData) { return true; }
        protected virtual bool Convert_MetadataDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ItemUsage(T conversionData) { return true; }
        protected virtual bool Convert_MetadataUsage(T conversionData) { return true; }
        protected virtual bool Convert_EventOccurrenceUsage(T conversionData) { return true; }
        protected virtual bool Convert_AssignmentActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_TriggerInvocationExpression(T conversionData) { return true; }
        protected virtual bool Convert_SendActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_LoopActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_WhileLoopActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_PerformActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_ForLoopActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_TerminateActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_AcceptActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_ControlNode(T conversionData) { return true; }
        protected virtual bool Convert_DecisionNode(T conversionData) { return true; }
        protected virtual bool Convert_IfActionUsage(T conversionData) { return true; }
        protected virtual bool Convert_MergeNode(T conversionData) { return true; }
        protected virtual bool Convert_JoinNode(T conversionData) { return true; }
        protected virtual bool Convert_ForkNode(T conversionData) { return true; }
        protected virtual bool Convert_StateSubactionMembership(T conversionData) { return true; }
        protected virtual bool Convert_StateUsage(T conversionData) { return true; }
        protected virtual bool Convert_TransitionFeatureMembership(T conversionData) { return true; }
        protected virtual bool Convert_StateDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ExhibitStateUsage(T conversionData) { return true; }
        protected virtual bool Convert_TransitionUsage(T conversionData) { return true; }
        protected virtual bool Convert_ObjectiveMembership(T conversionData) { return true; }
        protected virtual bool Convert_ConstraintDefinition(T conversionData) { return true; }
        protected virtual bool Convert_RequirementDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ConcernDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ActorMembership(T conversionData) { return true; }
        protected virtual bool Convert_SubjectMembership(T conversionData) { return true; }
        protected virtual bool Convert_ConstraintUsage(T conversionData) { return true; }
        protected virtual bool Convert_RequirementUsage(T conversionData) { return true; }
        protected virtual bool Convert_StakeholderMembership(T conversionData) { return true; }
        protected virtual bool Convert_FramedConcernMembership(T conversionData) { return true; }
        protected virtual bool Convert_AssertConstraintUsage(T conversionData) { return true; }
        protected virtual bool Convert_SatisfyRequirementUsage(T conversionData) { return true; }
        protected virtual bool Convert_ConcernUsage(T conversionData) { return true; }
        protected virtual bool Convert_AttributeDefinition(T conversionData) { return true; }
        protected virtual bool Convert_AttributeUsage(T conversionData) { return true; }
        protected virtual bool Convert_ViewpointDefinition(T conversionData) { return true; }
        protected virtual bool Convert_Expose(T conversionData) { return true; }
        protected virtual bool Convert_MembershipExpose(T conversionData) { return true; }
        protected virtual bool Convert_PartUsage(T conversionData) { return true; }
        protected virtual bool Convert_ViewUsage(T conversionData) { return true; }
        protected virtual bool Convert_PartDefinition(T conversionData) { return true; }
        protected virtual bool Convert_RenderingDefinition(T conversionData) { return true; }
        protected virtual bool Convert_RenderingUsage(T conversionData) { return true; }
        protected virtual bool Convert_NamespaceExpose(T conversionData) { return true; }
        protected virtual bool Convert_ViewRenderingMembership(T conversionData) { return true; }
        protected virtual bool Convert_ViewpointUsage(T conversionData) { return true; }
        protected virtual bool Convert_ViewDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ConnectorAsUsage(T conversionData) { return true; }
        protected virtual bool Convert_BindingConnectorAsUsage(T conversionData) { return true; }
        protected virtual bool Convert_ConnectionDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ConnectionUsage(T conversionData) { return true; }
        protected virtual bool Convert_SuccessionAsUsage(T conversionData) { return true; }
        protected virtual bool Convert_PortConjugation(T conversionData) { return true; }
        protected virtual bool Convert_ConjugatedPortTyping(T conversionData) { return true; }
        protected virtual bool Convert_PortDefinition(T conversionData) { return true; }
        protected virtual bool Convert_ConjugatedPortDefinition(T conversionData) { return true; }
        protected virtual bool Convert_PortUsage(T conversionData) { return true; }
        protected virtual bool Convert_FlowUsage(T conversionData) { return true; }
        protected virtual bool Convert_SuccessionFlowUsage(T conversionData) { return true; }
        protected virtual bool Convert_FlowDefinition(T conversionData) { return true; }
        protected virtual bool Convert_InterfaceUsage(T conversionData) { return true; }
        protected virtual bool Convert_InterfaceDefinition(T conversionData) { return true; }
        protected virtual bool Convert_AnalysisCaseDefinition(T conversionData) { return true; }
        protected virtual bool Convert_AnalysisCaseUsage(T conversionData) { return true; }
        protected virtual bool Convert_AllocationDefinition(T conversionData) { return true; }
        protected virtual bool Convert_AllocationUsage(T conversionData) { return true; }
        protected virtual bool Convert_VariantMembership(T conversionData) { return true; }
        protected virtual bool Convert_ReferenceUsage(T conversionData) { return true; }
        protected virtual bool Convert_EnumerationUsage(T conversionData) { return true; }
        protected virtual bool Convert_EnumerationDefinition(T conversionData) { return true; }
        /// <summary>
        /// Convert_UseCaseUsage ends the Usage chain, but in the PerformActionUsage chain it is
        /// followed by Convert_IncludeUseCaseUsage; Convert_UseCaseDefinition ends the ActionUsage
        /// chain.
        /// </summary>
        protected virtual bool Convert_UseCaseUsage(T conversionData) { return true; }
        protected virtual bool Convert_IncludeUseCaseUsage(T conversionData) { return true; }
        protected virtual bool Convert_UseCaseDefinition(T conversionData) { return true; }
        /// <summary>
        /// Convert_Unknown, Convert_None and Convert_Element appear in none of the five chains; the
        /// Element chain calls Convert_SysMLElement, not Convert_Element.
        /// </summary>
        protected virtual bool Convert_Unknown(T conversionData) { return true; }
        protected virtual bool Convert_None(T conversionData) { return true; }
        protected virtual bool Convert_Element(T conversionData) { return true; }
    }
}

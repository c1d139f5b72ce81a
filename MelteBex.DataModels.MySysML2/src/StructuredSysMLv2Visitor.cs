/*
 * Walks one model element through a chain of per-level hooks, and the element's SysMLType tag
 * decides which chain runs. The public entry point rejects null, switches on the tag, and hands
 * the element to a private dispatcher for that tag. Each dispatcher casts the element with as to
 * every interface level its chain names and calls the matching protected virtual hook, joined by
 * &&. The first hook that returns false ends the chain and makes the whole visit return false.
 * Every hook in this class returns true, so a subclass overrides only the levels it needs; a
 * failed cast hands that hook null.
 */
namespace MelteBex.DataModels.MySysML2
{
    /// <summary>
    /// Holds no fields, so one instance can run any number of visits, and the bool from
    /// VisitSysMLv2Type is the only result. Behaviour comes from overriding hooks in a derived
    /// class. The switch and the dispatchers are private and non-virtual, so the set and order of
    /// hooks for each tag can only be changed in this class.
    /// </summary>
    public class StructuredSysMLv2Visitor
    {
        // P r i v a t e   m e m b e r s

		public	bool	VisitSysMLv2Type(	IMySysMLElement element)
        {
            // A null element returns false before its tag is read, so no hook runs for null. Every
            // dispatcher is reached only from the switch below, so each can count on a non-null
            // element in Visit_SysMLElement, Visit_Unknown and Visit_None.
            if (element is null)
				return	false;

            // The tag alone picks the dispatcher, not the runtime interfaces. An element tagged
            // Class whose object lacks IMyClass still runs the Class chain, and Visit_Class then
            // receives null. Each case returns at once, so there is no fall-through and exactly
            // one dispatcher runs per call.
            switch (element.SysMLType)
            {
				// Unknown and None have their own hooks that take the raw element instead of a
				// cast chain. With the base hooks these two tags return true, while a tag value
				// not listed in the switch hits default and returns false.
				case (AllSysMLTypes.Unknown):
					return	this.Visit_Unknown_Structured(element);
				case (AllSysMLTypes.None):
					return	this.Visit_None_Structured(element);
				// Expression tags run the namespace, type, feature and step levels before their
				// expression-specific hooks; the order of the cases themselves has no effect,
				// since each tag value matches one case.
				case	(AllSysMLTypes.SelectExpression):
					return	this.Visit_SelectExpression_Structured(element);
				case	(AllSysMLTypes.InstantiationExpression):
					return	this.Visit_InstantiationExpression_Structured(element);
				case	(AllSysMLTypes.ConstructorExpression):
					return	this.Visit_ConstructorExpression_Structured(element);
				case	(AllSysMLTypes.NullExpression):
					return	this.Visit_NullExpression_Structured(element);
				case	(AllSysMLTypes.OperatorExpression):
					return	this.Visit_OperatorExpression_Structured(element);
				case	(AllSysMLTypes.InvocationExpression):
					return	this.Visit_InvocationExpression_Structured(element);
				case	(AllSysMLTypes.IndexExpression):
					return	this.Visit_IndexExpression_Structured(element);
				case	(AllSysMLTypes.CollectExpression):
					return	this.Visit_CollectExpression_Structured(element);
				case	(AllSysMLTypes.LiteralBoolean):
					return	this.Visit_LiteralBoolean_Structured(element);
				case	(AllSysMLTypes.FeatureReferenceExpression):
					return	this.Visit_FeatureReferenceExpression_Structured(element);
				case	(AllSysMLTypes.MetadataAccessExpression):
					return	this.Visit_MetadataAccessExpression_Structured(element);
				case	(AllSysMLTypes.LiteralRational):
					return	this.Visit_LiteralRational_Structured(element);
				case	(AllSysMLTypes.LiteralInteger):
					return	this.Visit_LiteralInteger_Structured(element);
				case	(AllSysMLTypes.LiteralString):
					return	this.Visit_LiteralString_Structured(element);
				case	(AllSysMLTypes.FeatureChainExpression):
					return	this.Visit_FeatureChainExpression_Structured(element);
				case	(AllSysMLTypes.LiteralExpression):
					return	this.Visit_LiteralExpression_Structured(element);
				case	(AllSysMLTypes.LiteralInfinity):
					return	this.Visit_LiteralInfinity_Structured(element);
				case	(AllSysMLTypes.BooleanExpression):
					return	this.Visit_BooleanExpression_Structured(element);
				// Membership tags such as this one run a relationship chain (element,
				// relationship, membership, owning membership and onward) in place of the
				// namespace and type chain used by expression tags.
				case	(AllSysMLTypes.ReturnParameterMembership):
					return	this.Visit_ReturnParameterMembership_Structured(element);
				// The plain Expression tag stops at Visit_Expression, so hooks for the more
				// specific expression levels are not called for it.
				case	(AllSysMLTypes.Expression):
					return	this.Visit_Expression_Structured(element);
				case	(AllSysMLTypes.Predicate):
					return	this.Visit_Predicate_Structured(element);
				case	(AllSysMLTypes.Invariant):
					return	this.Visit_Invariant_Structured(element);
				case	(AllSysMLTypes.ResultExpressionMembership):
					return	this.Visit_ResultExpressionMembership_Structured(element);
				case	(AllSysMLTypes.Function):
					return	this.Visit_Function_Structured(element);
				case	(AllSysMLTypes.Structure):
					return	this.Visit_Structure_Structured(element);
				case	(AllSysMLTypes.MultiplicityRange):
					return	this.Visit_MultiplicityRange_Structured(element);
				case	(AllSysMLTypes.FeatureValue):
					return	this.Visit_FeatureValue_Structured(element);
				case	(AllSysMLTypes.Class):
					return	this.Visit_Class_Structured(element);
				case	(AllSysMLTypes.DataType):
					return	this.Visit_DataType_Structured(element);
				case	(AllSysMLTypes.BindingConnector):
					return	this.Visit_BindingConnector_Structured(element);
				case	(AllSysMLTypes.Connector):
					return	this.Visit_Connector_Structured(element);
				case	(AllSysMLTypes.Succession):
					return	this.Visit_Succession_Structured(element);
				case	(AllSysMLTypes.Step):
					return	this.Visit_Step_Structured(element);
				case	(AllSysMLTypes.Behavior):
					return	this.Visit_Behavior_Structured(element);
				case	(AllSysMLTypes.ParameterMembership):
					return	this.Visit_ParameterMembership_Structured(element);
				case	(AllSysMLTypes.AssociationStructure):
					return	this.Visit_AssociationStructure_Structured(element);
				case	(AllSysMLTypes.Association):
					return	this.Visit_Association_Structured(element);
				// Package tags take the shortest namespace route, with no Type hook.
				case	(AllSysMLTypes.Package):
					return	this.Visit_Package_Structured(element);
				case	(AllSysMLTypes.LibraryPackage):
					return	this.Visit_LibraryPackage_Structured(element);
				case	(AllSysMLTypes.ElementFilterMembership):
					return	this.Visit_ElementFilterMembership_Structured(element);
				case	(AllSysMLTypes.Metaclass):
					return	this.Visit_Metaclass_Structured(element);
				case	(AllSysMLTypes.MetadataFeature):
					return	this.Visit_MetadataFeature_Structured(element);
				case	(AllSysMLTypes.Flow):
					return	this.Visit_Flow_Structured(element);
				case	(AllSysMLTypes.FlowEnd):
					return	this.Visit_FlowEnd_Structured(element);
				case	(AllSysMLTypes.PayloadFeature):
					return	this.Visit_PayloadFeature_Structured(element);
				case	(AllSysMLTypes.Interaction):
					return	this.Visit_Interaction_Structured(element);
				case	(AllSysMLTypes.SuccessionFlow):
					return	this.Visit_SuccessionFlow_Structured(element);
				case	(AllSysMLTypes.Multiplicity):
					return	this.Visit_Multiplicity_Structured(element);
				case	(AllSysMLTypes.Specialization):
					return	this.Visit_Specialization_Structured(element);
				case	(AllSysMLTypes.FeatureMembership):
					return	this.Visit_FeatureMembership_Structured(element);
				case	(AllSysMLTypes.Type):
					return	this.Visit_Type_Structured(element);
				case	(AllSysMLTypes.Intersecting):
					return	this.Visit_Intersecting_Structured(element);
				case	(AllSysMLTypes.Conjugation):
					return	this.Visit_Conjugation_Structured(element);
				case	(AllSysMLTypes.Differencing):
					return	this.Visit_Differencing_Structured(element);
				case	(AllSysMLTypes.Unioning):
					return	this.Visit_Unioning_Structured(element);
				case	(AllSysMLTypes.Disjoining):
					return	this.Visit_Disjoining_Structured(element);
				case	(AllSysMLTypes.Classifier):
					return	this.Visit_Classifier_Structured(element);
				case	(AllSysMLTypes.Subclassification):
					return	this.Visit_Subclassification_Structured(element);
				case	(AllSysMLTypes.FeatureTyping):
					return	this.Visit_FeatureTyping_Structured(element);
				case	(AllSysMLTypes.EndFeatureMembership):
					return	this.Visit_EndFeatureMembership_Structured(element);
				case	(AllSysMLTypes.TypeFeaturing):
					return	this.Visit_TypeFeaturing_Structured(element);
				case	(AllSysMLTypes.Subsetting):
					return	this.Visit_Subsetting_Structured(element);
				case	(AllSysMLTypes.CrossSubsetting):
					return	this.Visit_CrossSubsetting_Structured(element);
				case	(AllSysMLTypes.Redefinition):
					return	this.Visit_Redefinition_Structured(element);
				case	(AllSysMLTypes.FeatureChaining):
					return	this.Visit_FeatureChaining_Structured(element);
				case	(AllSysMLTypes.FeatureInverting):
					return	this.Visit_FeatureInverting_Structured(element);
				case	(AllSysMLTypes.Feature):
					return	this.Visit_Feature_Structured(element);
				case	(AllSysMLTypes.ReferenceSubsetting):
					return	this.Visit_ReferenceSubsetting_Structured(element);
				case	(AllSysMLTypes.AnnotatingElement):
					return	this.Visit_AnnotatingElement_Structured(element);
				case	(AllSysMLTypes.Comment):
					return	this.Visit_Comment_Structured(element);
				case	(AllSysMLTypes.Annotation):
					return	this.Visit_Annotation_Structured(element);
				case	(AllSysMLTypes.Documentation):
					return	this.Visit_Documentation_Structured(element);
				case	(AllSysMLTypes.TextualRepresentation):
					return	this.Visit_TextualRepresentation_Structured(element);
				case	(AllSysMLTypes.MembershipImport):
					return	this.Visit_MembershipImport_Structured(element);
				case	(AllSysMLTypes.Import):
					return	this.Visit_Import_Structured(element);
				case	(AllSysMLTypes.OwningMembership):
					return	this.Visit_OwningMembership_Structured(element);
				case	(AllSysMLTypes.NamespaceImport):
					return	this.Visit_NamespaceImport_Structured(element);
				case	(AllSysMLTypes.Namespace):
					return	this.Visit_Namespace_Structured(element);
				case	(AllSysMLTypes.Membership):
					return	this.Visit_Membership_Structured(element);
				// The bare Element tag calls Visit_SysMLElement alone, so its result is exactly
				// that hook's result.
				case	(AllSysMLTypes.Element):
					return	this.Visit_Element_Structured(element);
				case	(AllSysMLTypes.Relationship):
					return	this.Visit_Relationship_Structured(element);
				case	(AllSysMLTypes.Dependency):
					return	this.Visit_Dependency_Structured(element);
				// From here the tags belong to the definition and usage layer. Many of their
				// chains open with a higher hook such as Visit_Usage, Visit_Definition,
				// Visit_Class or Visit_Invariant, so a false there stops the chain before
				// Visit_SysMLElement runs.
				case	(AllSysMLTypes.VerificationCaseUsage):
					return	this.Visit_VerificationCaseUsage_Structured(element);
				case	(AllSysMLTypes.VerificationCaseDefinition):
					return	this.Visit_VerificationCaseDefinition_Structured(element);
				case	(AllSysMLTypes.RequirementVerificationMembership):
					return	this.Visit_RequirementVerificationMembership_Structured(element);
				case	(AllSysMLTypes.MetadataDefinition):
					return	this.Visit_MetadataDefinition_Structured(element);
				case	(AllSysMLTypes.MetadataUsage):
					return	this.Visit_MetadataUsage_Structured(element);
				case	(AllSysMLTypes.OccurrenceDefinition):
					return	this.Visit_OccurrenceDefinition_Structured(element);
				case	(AllSysMLTypes.OccurrenceUsage):
					return	this.Visit_OccurrenceUsage_Structured(element);
				case	(AllSysMLTypes.EventOccurrenceUsage):
					return	this.Visit_EventOccurrenceUsage_Structured(element);
				case	(AllSysMLTypes.AssignmentActionUsage):
					return	this.Visit_AssignmentActionUsage_Structured(element);
				case	(AllSysMLTypes.TriggerInvocationExpression):
					return	this.Visit_TriggerInvocationExpression_Structured(element);
				case	(AllSysMLTypes.SendActionUsage):
					return	this.Visit_SendActionUsage_Structured(element);
				case	(AllSysMLTypes.ActionDefinition):
					return	this.Visit_ActionDefinition_Structured(element);
				case	(AllSysMLTypes.WhileLoopActionUsage):
					return	this.Visit_WhileLoopActionUsage_Structured(element);
				case	(AllSysMLTypes.PerformActionUsage):
					return	this.Visit_PerformActionUsage_Structured(element);
				case	(AllSysMLTypes.ForLoopActionUsage):
					return	this.Visit_ForLoopActionUsage_Structured(element);
				case	(AllSysMLTypes.ActionUsage):
					return	this.Visit_ActionUsage_Structured(element);
				case	(AllSysMLTypes.TerminateActionUsage):
					return	this.Visit_TerminateActionUsage_Structured(element);
				case	(AllSysMLTypes.AcceptActionUsage):
					return	this.Visit_AcceptActionUsage_Structured(element);
				case	(AllSysMLTypes.DecisionNode):
					return	this.Visit_DecisionNode_Structured(element);
				case	(AllSysMLTypes.IfActionUsage):
					return	this.Visit_IfActionUsage_Structured(element);
				case	(AllSysMLTypes.MergeNode):
					return	this.Visit_MergeNode_Structured(element);
				case	(AllSysMLTypes.JoinNode):
					return	this.Visit_JoinNode_Structured(element);
				case	(AllSysMLTypes.LoopActionUsage):
					return	this.Visit_LoopActionUsage_Structured(element);
				case	(AllSysMLTypes.ForkNode):
					return	this.Visit_ForkNode_Structured(element);
				case	(AllSysMLTypes.ControlNode):
					return	this.Visit_ControlNode_Structured(element);
				case	(AllSysMLTypes.StateSubactionMembership):
					return	this.Visit_StateSubactionMembership_Structured(element);
				case	(AllSysMLTypes.StateUsage):
					return	this.Visit_StateUsage_Structured(element);
				case	(AllSysMLTypes.TransitionFeatureMembership):
					return	this.Visit_TransitionFeatureMembership_Structured(element);
				case	(AllSysMLTypes.StateDefinition):
					return	this.Visit_StateDefinition_Structured(element);
				case	(AllSysMLTypes.ExhibitStateUsage):
					return	this.Visit_ExhibitStateUsage_Structured(element);
				case	(AllSysMLTypes.TransitionUsage):
					return	this.Visit_TransitionUsage_Structured(element);
				case	(AllSysMLTypes.CaseDefinition):
					return	this.Visit_CaseDefinition_Structured(element);
				case	(AllSysMLTypes.CaseUsage):
					return	this.Visit_CaseUsage_Structured(element);
				case	(AllSysMLTypes.ObjectiveMembership):
					return	this.Visit_ObjectiveMembership_Structured(element);
				case	(AllSysMLTypes.ConcernDefinition):
					return	this.Visit_ConcernDefinition_Structured(element);
				case	(AllSysMLTypes.ActorMembership):
					return	this.Visit_ActorMembership_Structured(element);
				case	(AllSysMLTypes.SubjectMembership):
					return	this.Visit_SubjectMembership_Structured(element);
				case	(AllSysMLTypes.RequirementUsage):
					return	this.Visit_RequirementUsage_Structured(element);
				case	(AllSysMLTypes.StakeholderMembership):
					return	this.Visit_StakeholderMembership_Structured(element);
				case	(AllSysMLTypes.RequirementDefinition):
					return	this.Visit_RequirementDefinition_Structured(element);
				case	(AllSysMLTypes.FramedConcernMembership):
					return	this.Visit_FramedConcernMembership_Structured(element);
				case	(AllSysMLTypes.SatisfyRequirementUsage):
					return	this.Visit_SatisfyRequirementUsage_Structured(element);
				case	(AllSysMLTypes.ConcernUsage):
					return	this.Visit_ConcernUsage_Structured(element);
				case	(AllSysMLTypes.RequirementConstraintMembership):
					return	this.Visit_RequirementConstraintMembership_Structured(element);
				case	(AllSysMLTypes.AttributeDefinition):
					return	this.Visit_AttributeDefinition_Structured(element);
				case	(AllSysMLTypes.AttributeUsage):
					return	this.Visit_AttributeUsage_Structured(element);
				case	(AllSysMLTypes.ViewpointDefinition):
					return	this.Visit_ViewpointDefinition_Structured(element);
				case	(AllSysMLTypes.MembershipExpose):
					return	this.Visit_MembershipExpose_Structured(element);
				case	(AllSysMLTypes.ViewUsage):
					return	this.Visit_ViewUsage_Structured(element);
				case	(AllSysMLTypes.RenderingDefinition):
					return	this.Visit_RenderingDefinition_Structured(element);
				case	(AllSysMLTypes.RenderingUsage):
					return	this.Visit_RenderingUsage_Structured(element);
				case	(AllSysMLTypes.Expose):
					return	this.Visit_Expose_Structured(element);
				case	(AllSysMLTypes.NamespaceExpose):
					return	this.Visit_NamespaceExpose_Structured(element);
				case	(AllSysMLTypes.ViewRenderingMembership):
					return	this.Visit_ViewRenderingMembership_Structured(element);
				case	(AllSysMLTypes.ViewpointUsage):
					return	this.Visit_ViewpointUsage_Structured(element);
				case	(AllSysMLTypes.ViewDefinition):
					return	this.Visit_ViewDefinition_Structured(element);
				case	(AllSysMLTypes.AssertConstraintUsage):
					return	this.Visit_AssertConstraintUsage_Structured(element);
				case	(AllSysMLTypes.ConstraintDefinition):
					return	this.Visit_ConstraintDefinition_Structured(element);
				case	(AllSysMLTypes.ConstraintUsage):
					return	this.Visit_ConstraintUsage_Structured(element);
				case	(AllSysMLTypes.BindingConnectorAsUsage):
					return	this.Visit_BindingConnectorAsUsage_Structured(element);
				case	(AllSysMLTypes.ConnectionDefinition):
					return	this.Visit_ConnectionDefinition_Structured(element);
				case	(AllSysMLTypes.ConnectionUsage):
					return	this.Visit_ConnectionUsage_Structured(element);
				case	(AllSysMLTypes.ConnectorAsUsage):
					return	this.Visit_ConnectorAsUsage_Structured(element);
				case	(AllSysMLTypes.SuccessionAsUsage):
					return	this.Visit_SuccessionAsUsage_Structured(element);
				case	(AllSysMLTypes.PortConjugation):
					return	this.Visit_PortConjugation_Structured(element);
				case	(AllSysMLTypes.ConjugatedPortTyping):
					return	this.Visit_ConjugatedPortTyping_Structured(element);
				case	(AllSysMLTypes.ConjugatedPortDefinition):
					return	this.Visit_ConjugatedPortDefinition_Structured(element);
				case	(AllSysMLTypes.PortUsage):
					return	this.Visit_PortUsage_Structured(element);
				case	(AllSysMLTypes.PortDefinition):
					return	this.Visit_PortDefinition_Structured(element);
				case	(AllSysMLTypes.PartUsage):
					return	this.Visit_PartUsage_Structured(element);
				case	(AllSysMLTypes.PartDefinition):
					return	this.Visit_PartDefinition_Structured(element);
				case	(AllSysMLTypes.FlowUsage):
					return	this.Visit_FlowUsage_Structured(element);
				case	(AllSysMLTypes.SuccessionFlowUsage):
					return	this.Visit_SuccessionFlowUsage_Structured(element);
				case	(AllSysMLTypes.FlowDefinition):
					return	this.Visit_FlowDefinition_Structured(element);
				case	(AllSysMLTypes.CalculationDefinition):
					return	this.Visit_CalculationDefinition_Structured(element);
				case	(AllSysMLTypes.CalculationUsage):
					return	this.Visit_CalculationUsage_Structured(element);
				case	(AllSysMLTypes.InterfaceUsage):
					return	this.Visit_InterfaceUsage_Structured(element);
				case	(AllSysMLTypes.InterfaceDefinition):
					return	this.Visit_InterfaceDefinition_Structured(element);
				case	(AllSysMLTypes.AnalysisCaseDefinition):
					return	this.Visit_AnalysisCaseDefinition_Structured(element);
				case	(AllSysMLTypes.AnalysisCaseUsage):
					return	this.Visit_AnalysisCaseUsage_Structured(element);
				case	(AllSysMLTypes.AllocationDefinition):
					return	this.Visit_AllocationDefinition_Structured(element);
				case	(AllSysMLTypes.AllocationUsage):
					return	this.Visit_AllocationUsage_Structured(element);
				case	(AllSysMLTypes.VariantMembership):
					return	this.Visit_VariantMembership_Structured(element);
				// Definition and Usage are the generic tags of that layer; their chains stop at
				// Visit_Definition or Visit_Usage.
				case	(AllSysMLTypes.Definition):
					return	this.Visit_Definition_Structured(element);
				case	(AllSysMLTypes.ReferenceUsage):
					return	this.Visit_ReferenceUsage_Structured(element);
				case	(AllSysMLTypes.Usage):
					return	this.Visit_Usage_Structured(element);
				case	(AllSysMLTypes.EnumerationUsage):
					return	this.Visit_EnumerationUsage_Structured(element);
				case	(AllSysMLTypes.EnumerationDefinition):
					return	this.Visit_EnumerationDefinition_Structured(element);
				case	(AllSysMLTypes.ItemDefinition):
					return	this.Visit_ItemDefinition_Structured(element);
				case	(AllSysMLTypes.ItemUsage):
					return	this.Visit_ItemUsage_Structured(element);
				case	(AllSysMLTypes.IncludeUseCaseUsage):
					return	this.Visit_IncludeUseCaseUsage_Structured(element);
				case	(AllSysMLTypes.UseCaseDefinition):
					return	this.Visit_UseCaseDefinition_Structured(element);
				case	(AllSysMLTypes.UseCaseUsage):
					return	this.Visit_UseCaseUsage_Structured(element);
                // Any tag value not listed above ends here with false, and no hook is called for
                // it.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Routes the Unknown tag to Visit_Unknown alone. No cast is made, so an override sees the
        /// element exactly as it was passed in, and its return value is the visit's result.
        /// </summary>
        private bool Visit_Unknown_Structured(IMySysMLElement element)
        {
            return Visit_Unknown(element);
        }

        /// <summary>
        /// Like the Unknown route, the None tag skips the level chain and calls only Visit_None
        /// with the uncast element.
        /// </summary>
        private bool Visit_None_Structured(IMySysMLElement element)
        {
            return Visit_None(element);
        }
        
        /// <summary>
        /// Runs the element, namespace, type, feature, step and expression levels, then the
        /// instantiation, invocation and operator levels, and finally Visit_SelectExpression, ten
        /// hooks in all. Example: if an override of Visit_Step returns false, the five hooks after
        /// it are skipped and false comes back.
        /// </summary>
        private bool Visit_SelectExpression_Structured(IMySysMLElement element)
        {
            // && evaluates left to right and stops at the first false, so the order written here
            // is the order in which a subclass sees the levels. Reordering these calls changes
            // which overrides can veto which.
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_OperatorExpression(element as IMyOperatorExpression)
                && Visit_SelectExpression(element as IMySelectExpression);
        }
        
        /// <summary>
        /// Stops at the instantiation level: the six-hook expression base (element through
        /// expression) followed by Visit_InstantiationExpression, seven hooks in total.
        /// </summary>
        private bool Visit_InstantiationExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression);
        }
        
        /// <summary>
        /// Shares the instantiation chain and adds Visit_ConstructorExpression, eight hooks. The
        /// invocation and operator levels that operator-based tags pass through are skipped.
        /// </summary>
        private bool Visit_ConstructorExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_ConstructorExpression(element as IMyConstructorExpression);
        }
        
        /// <summary>
        /// Goes straight from Visit_Expression to Visit_NullExpression, seven hooks. No
        /// instantiation hook is called for this tag, so an override of
        /// Visit_InstantiationExpression never sees a null-expression element through this route.
        /// </summary>
        private bool Visit_NullExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_NullExpression(element as IMyNullExpression);
        }
        
        /// <summary>
        /// Calls nine hooks, ending with Visit_OperatorExpression after the instantiation and
        /// invocation levels. The select, index, collect and feature-chain routes reuse this exact
        /// prefix and add one hook each.
        /// </summary>
        private bool Visit_OperatorExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_OperatorExpression(element as IMyOperatorExpression);
        }
        
        /// <summary>
        /// Ends at Visit_InvocationExpression after the instantiation level, eight hooks. The
        /// operator-based routes and the trigger-invocation route extend this same prefix.
        /// </summary>
        private bool Visit_InvocationExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression);
        }
        
        /// <summary>
        /// Operator prefix plus Visit_IndexExpression as the tenth and last hook. A false from any
        /// earlier level means Visit_IndexExpression is not called at all.
        /// </summary>
        private bool Visit_IndexExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_OperatorExpression(element as IMyOperatorExpression)
                && Visit_IndexExpression(element as IMyIndexExpression);
        }
        
        /// <summary>
        /// Same ten-hook shape as the index route, with Visit_CollectExpression last. An override
        /// meant for collect expressions alone belongs in Visit_CollectExpression, because
        /// Visit_OperatorExpression is also reached by the select, index and feature-chain tags.
        /// </summary>
        private bool Visit_CollectExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_OperatorExpression(element as IMyOperatorExpression)
                && Visit_CollectExpression(element as IMyCollectExpression);
        }
        
        /// <summary>
        /// Literal tags leave the instantiation branch: after the six-hook expression base comes
        /// Visit_LiteralExpression and then the literal's own hook, eight calls in all.
        /// </summary>
        private bool Visit_LiteralBoolean_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression)
                && Visit_LiteralBoolean(element as IMyLiteralBoolean);
        }
        
        /// <summary>
        /// Seven hooks: the expression base followed directly by Visit_FeatureReferenceExpression,
        /// with no literal or instantiation level in between.
        /// </summary>
        private bool Visit_FeatureReferenceExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_FeatureReferenceExpression(element as IMyFeatureReferenceExpression);
        }
        
        /// <summary>
        /// Same seven-hook shape as the feature-reference route, ending in
        /// Visit_MetadataAccessExpression.
        /// </summary>
        private bool Visit_MetadataAccessExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_MetadataAccessExpression(element as IMyMetadataAccessExpression);
        }
        
        /// <summary>
        /// Follows the literal pattern, so Visit_LiteralExpression runs before
        /// Visit_LiteralRational and can stop the visit by returning false.
        /// </summary>
        private bool Visit_LiteralRational_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression)
                && Visit_LiteralRational(element as IMyLiteralRational);
        }
        
        /// <summary>
        /// Example trace: SysMLElement, Namespace, Type, Feature, Step, Expression,
        /// LiteralExpression, LiteralInteger. With the base hooks all eight return true and the
        /// visit returns true. If only Visit_LiteralExpression is overridden to return false,
        /// Visit_LiteralInteger is never reached and the visit returns false.
        /// </summary>
        private bool Visit_LiteralInteger_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression)
                && Visit_LiteralInteger(element as IMyLiteralInteger);
        }
        
        /// <summary>
        /// Literal pattern with Visit_LiteralString last. The element first reaches
        /// Visit_LiteralExpression, cast as IMyLiteralExpression.
        /// </summary>
        private bool Visit_LiteralString_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression)
                && Visit_LiteralString(element as IMyLiteralString);
        }
        
        /// <summary>
        /// Runs the operator prefix, not the feature-reference route, so Visit_OperatorExpression
        /// sees this element before Visit_FeatureChainExpression does;
        /// Visit_FeatureReferenceExpression is not called.
        /// </summary>
        private bool Visit_FeatureChainExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_OperatorExpression(element as IMyOperatorExpression)
                && Visit_FeatureChainExpression(element as IMyFeatureChainExpression);
        }
        
        /// <summary>
        /// For the generic literal tag the chain stops at Visit_LiteralExpression. The specific
        /// literal hooks are not called, so each of them sees only elements that carry its own tag.
        /// </summary>
        private bool Visit_LiteralExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression);
        }
        
        /// <summary>
        /// Literal pattern, eight hooks, with Visit_LiteralInfinity last.
        /// </summary>
        private bool Visit_LiteralInfinity_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_LiteralExpression(element as IMyLiteralExpression)
                && Visit_LiteralInfinity(element as IMyLiteralInfinity);
        }
        
        /// <summary>
        /// Expression base, then Visit_BooleanExpression, seven hooks. The invariant route and the
        /// constraint and requirement usage routes pass through this same level.
        /// </summary>
        private bool Visit_BooleanExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression);
        }
        
        /// <summary>
        /// Relationship chain rather than namespace chain: element, relationship, membership,
        /// owning membership, feature membership and parameter membership come before
        /// Visit_ReturnParameterMembership. No Namespace or Type hook runs on this route.
        /// </summary>
        private bool Visit_ReturnParameterMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ParameterMembership(element as IMyParameterMembership)
                && Visit_ReturnParameterMembership(element as IMyReturnParameterMembership);
        }
        
        /// <summary>
        /// Six-hook base that the expression tags build on: element, namespace, type, feature,
        /// step, then Visit_Expression.
        /// </summary>
        private bool Visit_Expression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression);
        }
        
        /// <summary>
        /// Takes the classifier side: element, namespace, type, classifier, class, behavior,
        /// function, then Visit_Predicate, eight hooks. No Feature or Step hook is called.
        /// </summary>
        private bool Visit_Predicate_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_Predicate(element as IMyPredicate);
        }
        
        /// <summary>
        /// Expression base, then the boolean-expression level, then Visit_Invariant, eight hooks.
        /// Visit_Invariant also opens the assert-constraint and satisfy-requirement chains, where
        /// it runs before the element hook.
        /// </summary>
        private bool Visit_Invariant_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_Invariant(element as IMyInvariant);
        }
        
        /// <summary>
        /// Membership chain down to feature membership, then Visit_ResultExpressionMembership, six
        /// hooks. Unlike the parameter memberships, Visit_ParameterMembership is not called.
        /// </summary>
        private bool Visit_ResultExpressionMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ResultExpressionMembership(element as IMyResultExpressionMembership);
        }
        
        /// <summary>
        /// Classifier side down to Visit_Function: element, namespace, type, classifier, class,
        /// behavior, function, seven hooks.
        /// </summary>
        private bool Visit_Function_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction);
        }
        
        /// <summary>
        /// Element, namespace, type, classifier, class, then Visit_Structure, six hooks.
        /// Visit_Behavior is not on this path.
        /// </summary>
        private bool Visit_Structure_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure);
        }
        
        /// <summary>
        /// Feature chain without the step level: element, namespace, type, feature, multiplicity,
        /// then Visit_MultiplicityRange, six hooks.
        /// </summary>
        private bool Visit_MultiplicityRange_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Multiplicity(element as IMyMultiplicity)
                && Visit_MultiplicityRange(element as IMyMultiplicityRange);
        }
        
        /// <summary>
        /// Membership chain through owning membership, then Visit_FeatureValue, five hooks.
        /// Visit_FeatureMembership is not called for this tag.
        /// </summary>
        private bool Visit_FeatureValue_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureValue(element as IMyFeatureValue);
        }
        
        /// <summary>
        /// Five hooks ending at Visit_Class. The behavior, structure and metaclass routes share
        /// these first five.
        /// </summary>
        private bool Visit_Class_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass);
        }
        
        /// <summary>
        /// Branches off after the classifier level: Visit_DataType follows Visit_Classifier
        /// directly and Visit_Class is not called.
        /// </summary>
        private bool Visit_DataType_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_DataType(element as IMyDataType);
        }
        
        /// <summary>
        /// Opens with Visit_Relationship before Visit_SysMLElement, so a relationship override that
        /// returns false stops the visit before the element hook runs. The rest follows the feature
        /// side through connector to Visit_BindingConnector, seven hooks.
        /// </summary>
        private bool Visit_BindingConnector_Structured(IMySysMLElement element)
        {
            return Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_BindingConnector(element as IMyBindingConnector);
        }
        
        /// <summary>
        /// Same relationship-first order as the binding connector route, ending at Visit_Connector
        /// after the feature level, six hooks.
        /// </summary>
        private bool Visit_Connector_Structured(IMySysMLElement element)
        {
            return Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector);
        }
        
        /// <summary>
        /// Relationship first, then element, namespace, type, feature and connector before
        /// Visit_Succession, seven hooks.
        /// </summary>
        private bool Visit_Succession_Structured(IMySysMLElement element)
        {
            return Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_Succession(element as IMySuccession);
        }
        
        /// <summary>
        /// Element, namespace, type, feature, then Visit_Step, five hooks. The expression and
        /// action usage routes pass through this level as well.
        /// </summary>
        private bool Visit_Step_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep);
        }
        
        /// <summary>
        /// Classifier side to Visit_Behavior through the class level, six hooks.
        /// </summary>
        private bool Visit_Behavior_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior);
        }
        
        /// <summary>
        /// Membership chain through feature membership, then Visit_ParameterMembership, six hooks.
        /// The return, actor, subject and stakeholder membership routes extend it by one more hook
        /// each.
        /// </summary>
        private bool Visit_ParameterMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ParameterMembership(element as IMyParameterMembership);
        }
        
        /// <summary>
        /// Opens with Visit_Class and Visit_Structure, then Visit_Relationship, and only then the
        /// element hook, so three hooks can end the visit before Visit_SysMLElement runs.
        /// Visit_Association comes just before the final Visit_AssociationStructure, nine hooks in
        /// all.
        /// </summary>
        private bool Visit_AssociationStructure_Structured(IMySysMLElement element)
        {
            return Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_AssociationStructure(element as IMyAssociationStructure);
        }
        
        /// <summary>
        /// Relationship first, then element, namespace, type, classifier and Visit_Association, six
        /// hooks. No class level is visited.
        /// </summary>
        private bool Visit_Association_Structured(IMySysMLElement element)
        {
            return Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation);
        }

        /// <summary>
        /// Package tags skip Type: the element hook, Visit_Namespace, then Visit_Package.
        /// </summary>
        private bool Visit_Package_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Package(element as IMyPackage);
        }

        /// <summary>
        /// Package chain plus Visit_LibraryPackage, so an override of Visit_Package also sees
        /// library packages, cast as IMyPackage.
        /// </summary>
        private bool Visit_LibraryPackage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Package(element as IMyPackage)
                && Visit_LibraryPackage(element as IMyLibraryPackage);
        }

        /// <summary>
        /// Membership chain through owning membership, then Visit_ElementFilterMembership, five
        /// hooks.
        /// </summary>
        private bool Visit_ElementFilterMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_ElementFilterMembership(element as IMyElementFilterMembership);
        }

        /// <summary>
        /// Classifier side through class and structure, then Visit_Metaclass, seven hooks.
        /// </summary>
        private bool Visit_Metaclass_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_Metaclass(element as IMyMetaclass);
        }

        /// <summary>
        /// Starts at Visit_Namespace rather than the element hook. Visit_SysMLElement runs fourth,
        /// after namespace, type and feature, and is followed by the annotating-element level and
        /// Visit_MetadataFeature, six hooks.
        /// </summary>
        private bool Visit_MetadataFeature_Structured(IMySysMLElement element)
        {
            return Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_SysMLElement(element)
                && Visit_AnnotatingElement(element as IMyAnnotatingElement)
                && Visit_MetadataFeature(element as IMyMetadataFeature);
        }

        /// <summary>
        /// Opens with Visit_Step and then Visit_Relationship before the element hook. After
        /// element, namespace, type, feature and connector comes Visit_Flow, eight hooks.
        /// </summary>
        private bool Visit_Flow_Structured(IMySysMLElement element)
        {
            return Visit_Step(element as IMyStep)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_Flow(element as IMyFlow);
        }

        /// <summary>
        /// Feature chain without step: element, namespace, type, feature, then Visit_FlowEnd.
        /// </summary>
        private bool Visit_FlowEnd_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_FlowEnd(element as IMyFlowEnd);
        }

        /// <summary>
        /// Same five-hook shape as the flow-end route, ending in Visit_PayloadFeature.
        /// </summary>
        private bool Visit_PayloadFeature_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_PayloadFeature(element as IMyPayloadFeature);
        }

        /// <summary>
        /// Class and behavior hooks come first, then relationship, element, namespace, type,
        /// classifier and association, with Visit_Interaction last, nine hooks. Visit_Class is the
        /// first chance to stop this visit.
        /// </summary>
        private bool Visit_Interaction_Structured(IMySysMLElement element)
        {
            return Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_Interaction(element as IMyInteraction);
        }

        /// <summary>
        /// Combines the flow and succession levels: step, flow and relationship open the chain,
        /// then element through connector, Visit_Succession and Visit_SuccessionFlow, ten hooks.
        /// </summary>
        private bool Visit_SuccessionFlow_Structured(IMySysMLElement element)
        {
            return Visit_Step(element as IMyStep)
                && Visit_Flow(element as IMyFlow)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_Succession(element as IMySuccession)
                && Visit_SuccessionFlow(element as IMySuccessionFlow);
        }

        /// <summary>
        /// Element, namespace, type, feature, then Visit_Multiplicity, five hooks. The multiplicity
        /// range route adds one hook to this.
        /// </summary>
        private bool Visit_Multiplicity_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Multiplicity(element as IMyMultiplicity);
        }

        /// <summary>
        /// Three hooks: element, relationship, specialization. The subclassification, feature
        /// typing and subsetting routes build on this prefix.
        /// </summary>
        private bool Visit_Specialization_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization);
        }

        /// <summary>
        /// Membership chain ending at Visit_FeatureMembership, five hooks.
        /// </summary>
        private bool Visit_FeatureMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership);
        }

        /// <summary>
        /// Three hooks: element, namespace, type.
        /// </summary>
        private bool Visit_Type_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType);
        }

        /// <summary>
        /// Relationship-only route: element, relationship, then Visit_Intersecting. The unioning,
        /// differencing, disjoining and conjugation routes have the same three-hook shape.
        /// </summary>
        private bool Visit_Intersecting_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Intersecting(element as IMyIntersecting);
        }

        /// <summary>
        /// Element, relationship, Visit_Conjugation. The port conjugation route extends this with
        /// Visit_PortConjugation.
        /// </summary>
        private bool Visit_Conjugation_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Conjugation(element as IMyConjugation);
        }

        /// <summary>
        /// Element, relationship, then Visit_Differencing; a false from Visit_Relationship keeps
        /// Visit_Differencing from running.
        /// </summary>
        private bool Visit_Differencing_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Differencing(element as IMyDifferencing);
        }

        /// <summary>
        /// Element, relationship, then Visit_Unioning, three hooks.
        /// </summary>
        private bool Visit_Unioning_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Unioning(element as IMyUnioning);
        }

        /// <summary>
        /// Element, relationship, then Visit_Disjoining, three hooks.
        /// </summary>
        private bool Visit_Disjoining_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Disjoining(element as IMyDisjoining);
        }

        /// <summary>
        /// Type chain plus Visit_Classifier, four hooks. The definition routes reach this level
        /// too.
        /// </summary>
        private bool Visit_Classifier_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier);
        }

        /// <summary>
        /// Specialization prefix, then Visit_Subclassification, four hooks.
        /// </summary>
        private bool Visit_Subclassification_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_Subclassification(element as IMySubclassification);
        }

        /// <summary>
        /// Specialization prefix, then Visit_FeatureTyping, four hooks. The conjugated port typing
        /// route adds one more hook.
        /// </summary>
        private bool Visit_FeatureTyping_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_FeatureTyping(element as IMyFeatureTyping);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_EndFeatureMembership, six hooks.
        /// </summary>
        private bool Visit_EndFeatureMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_EndFeatureMembership(element as IMyEndFeatureMembership);
        }

        /// <summary>
        /// Element, relationship, Visit_TypeFeaturing. There is no specialization hook on this
        /// path.
        /// </summary>
        private bool Visit_TypeFeaturing_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_TypeFeaturing(element as IMyTypeFeaturing);
        }

        /// <summary>
        /// Specialization prefix, then Visit_Subsetting. Cross subsetting, redefinition and
        /// reference subsetting all pass through Visit_Subsetting first.
        /// </summary>
        private bool Visit_Subsetting_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_Subsetting(element as IMySubsetting);
        }

        /// <summary>
        /// Five hooks: element, relationship, specialization, subsetting, cross subsetting.
        /// </summary>
        private bool Visit_CrossSubsetting_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_Subsetting(element as IMySubsetting)
                && Visit_CrossSubsetting(element as IMyCrossSubsetting);
        }

        /// <summary>
        /// Subsetting chain plus Visit_Redefinition, so a subsetting override that returns false
        /// also blocks redefinitions.
        /// </summary>
        private bool Visit_Redefinition_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_Subsetting(element as IMySubsetting)
                && Visit_Redefinition(element as IMyRedefinition);
        }

        /// <summary>
        /// Element, relationship, then Visit_FeatureChaining, three hooks.
        /// </summary>
        private bool Visit_FeatureChaining_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_FeatureChaining(element as IMyFeatureChaining);
        }

        /// <summary>
        /// Element, relationship, then Visit_FeatureInverting, three hooks.
        /// </summary>
        private bool Visit_FeatureInverting_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_FeatureInverting(element as IMyFeatureInverting);
        }

        /// <summary>
        /// Type chain plus Visit_Feature, four hooks.
        /// </summary>
        private bool Visit_Feature_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature);
        }

        /// <summary>
        /// Subsetting chain plus Visit_ReferenceSubsetting, five hooks.
        /// </summary>
        private bool Visit_ReferenceSubsetting_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_Subsetting(element as IMySubsetting)
                && Visit_ReferenceSubsetting(element as IMyReferenceSubsetting);
        }

        /// <summary>
        /// Two hooks: the element hook and Visit_AnnotatingElement, with no namespace or
        /// relationship level.
        /// </summary>
        private bool Visit_AnnotatingElement_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_AnnotatingElement(element as IMyAnnotatingElement);
        }

        /// <summary>
        /// Annotating-element chain plus Visit_Comment, three hooks.
        /// </summary>
        private bool Visit_Comment_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_AnnotatingElement(element as IMyAnnotatingElement)
                && Visit_Comment(element as IMyComment);
        }

        /// <summary>
        /// Relationship route: element, relationship, Visit_Annotation. Visit_AnnotatingElement is
        /// not called here.
        /// </summary>
        private bool Visit_Annotation_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Annotation(element as IMyAnnotation);
        }

        /// <summary>
        /// Goes through Visit_Comment before Visit_Documentation, so an override of Visit_Comment
        /// also sees documentation elements, cast as IMyComment.
        /// </summary>
        private bool Visit_Documentation_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_AnnotatingElement(element as IMyAnnotatingElement)
                && Visit_Comment(element as IMyComment)
                && Visit_Documentation(element as IMyDocumentation);
        }

        /// <summary>
        /// Annotating-element chain plus Visit_TextualRepresentation. Visit_Comment is not on this
        /// path.
        /// </summary>
        private bool Visit_TextualRepresentation_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_AnnotatingElement(element as IMyAnnotatingElement)
                && Visit_TextualRepresentation(element as IMyTextualRepresentation);
        }

        /// <summary>
        /// Element, relationship, import, then Visit_MembershipImport. The membership expose route
        /// reuses these hooks.
        /// </summary>
        private bool Visit_MembershipImport_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport)
                && Visit_MembershipImport(element as IMyMembershipImport);
        }

        /// <summary>
        /// Three hooks ending at Visit_Import.
        /// </summary>
        private bool Visit_Import_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport);
        }

        /// <summary>
        /// Element, relationship, membership, then Visit_OwningMembership.
        /// </summary>
        private bool Visit_OwningMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership);
        }

        /// <summary>
        /// Import chain plus Visit_NamespaceImport, four hooks.
        /// </summary>
        private bool Visit_NamespaceImport_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport)
                && Visit_NamespaceImport(element as IMyNamespaceImport);
        }

        /// <summary>
        /// Two hooks: element and namespace.
        /// </summary>
        private bool Visit_Namespace_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace);
        }

        /// <summary>
        /// Element, relationship, then Visit_Membership.
        /// </summary>
        private bool Visit_Membership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership);
        }

        /// <summary>
        /// Runs only the element hook, so the result equals whatever Visit_SysMLElement returns.
        /// </summary>
        private bool Visit_Element_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element);
        }

        /// <summary>
        /// Element hook, then Visit_Relationship.
        /// </summary>
        private bool Visit_Relationship_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship);
        }

        /// <summary>
        /// Element, relationship, then Visit_Dependency.
        /// </summary>
        private bool Visit_Dependency_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Dependency(element as IMyDependency);
        }

        /// <summary>
        /// Opens with usage, occurrence usage and action usage before the element hook. It then
        /// walks namespace through expression, calculation usage and case usage to
        /// Visit_VerificationCaseUsage, twelve hooks.
        /// </summary>
        private bool Visit_VerificationCaseUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage)
                && Visit_CaseUsage(element as IMyCaseUsage)
                && Visit_VerificationCaseUsage(element as IMyVerificationCaseUsage);
        }

        /// <summary>
        /// Definition, occurrence definition and action definition come before the element hook.
        /// Then the classifier side runs through function, calculation definition and case
        /// definition to the verification hook, thirteen hooks.
        /// </summary>
        private bool Visit_VerificationCaseDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_CalculationDefinition(element as IMyCalculationDefinition)
                && Visit_CaseDefinition(element as IMyCaseDefinition)
                && Visit_VerificationCaseDefinition(element as IMyVerificationCaseDefinition);
        }

        /// <summary>
        /// Feature-membership chain, then Visit_RequirementConstraintMembership, then
        /// Visit_RequirementVerificationMembership, seven hooks.
        /// </summary>
        private bool Visit_RequirementVerificationMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership)
                && Visit_RequirementVerificationMembership(element as IMyRequirementVerificationMembership);
        }

        /// <summary>
        /// Opens with Visit_Metaclass, then definition, occurrence definition, element, namespace,
        /// type, classifier, class, structure and item definition, eleven hooks. Here
        /// Visit_Metaclass runs before Visit_Class and Visit_Structure.
        /// </summary>
        private bool Visit_MetadataDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Metaclass(element as IMyMetaclass)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_MetadataDefinition(element as IMyMetadataDefinition);
        }

        /// <summary>
        /// Starts with the annotating-element and metadata-feature hooks, then the element and
        /// feature side, usage, occurrence usage and item usage, ending at Visit_MetadataUsage, ten
        /// hooks.
        /// </summary>
        private bool Visit_MetadataUsage_Structured(IMySysMLElement element)
        {
            return Visit_AnnotatingElement(element as IMyAnnotatingElement)
                && Visit_MetadataFeature(element as IMyMetadataFeature)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_MetadataUsage(element as IMyMetadataUsage);
        }

        /// <summary>
        /// Visit_Class first, then element, namespace, type, classifier, definition and occurrence
        /// definition, seven hooks. Visit_Structure is not called for this tag.
        /// </summary>
        private bool Visit_OccurrenceDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition);
        }

        /// <summary>
        /// Feature side, then usage, then Visit_OccurrenceUsage, six hooks.
        /// </summary>
        private bool Visit_OccurrenceUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage);
        }

        /// <summary>
        /// Occurrence-usage chain plus Visit_EventOccurrenceUsage, seven hooks.
        /// </summary>
        private bool Visit_EventOccurrenceUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage);
        }

        /// <summary>
        /// Action-usage layout: usage and occurrence usage first, then element, namespace, type,
        /// feature, step, action usage and the specific hook, nine hooks. The send, terminate,
        /// accept, if, state and transition routes share this nine-hook layout.
        /// </summary>
        private bool Visit_AssignmentActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_AssignmentActionUsage(element as IMyAssignmentActionUsage);
        }

        /// <summary>
        /// Invocation chain plus Visit_TriggerInvocationExpression, nine hooks. It skips the
        /// operator level.
        /// </summary>
        private bool Visit_TriggerInvocationExpression_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_InstantiationExpression(element as IMyInstantiationExpression)
                && Visit_InvocationExpression(element as IMyInvocationExpression)
                && Visit_TriggerInvocationExpression(element as IMyTriggerInvocationExpression);
        }

        /// <summary>
        /// Action-usage layout ending in Visit_SendActionUsage. Visit_Usage is the first hook and
        /// can stop the visit before the element hook.
        /// </summary>
        private bool Visit_SendActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SendActionUsage(element as IMySendActionUsage);
        }

        /// <summary>
        /// Definition and occurrence definition first, then element, namespace, type, classifier,
        /// class, behavior and action definition, nine hooks. There is no Function level.
        /// </summary>
        private bool Visit_ActionDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_ActionDefinition(element as IMyActionDefinition);
        }

        /// <summary>
        /// Action-usage chain, then Visit_LoopActionUsage, then Visit_WhileLoopActionUsage, ten
        /// hooks.
        /// </summary>
        private bool Visit_WhileLoopActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_LoopActionUsage(element as IMyLoopActionUsage)
                && Visit_WhileLoopActionUsage(element as IMyWhileLoopActionUsage);
        }

        /// <summary>
        /// Starts at Visit_EventOccurrenceUsage, before Visit_Usage and the element hook, then
        /// follows the action-usage chain to Visit_PerformActionUsage, ten hooks.
        /// </summary>
        private bool Visit_PerformActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_PerformActionUsage(element as IMyPerformActionUsage);
        }

        /// <summary>
        /// Same as the while-loop route with Visit_ForLoopActionUsage last. Both pass through
        /// Visit_LoopActionUsage first.
        /// </summary>
        private bool Visit_ForLoopActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_LoopActionUsage(element as IMyLoopActionUsage)
                && Visit_ForLoopActionUsage(element as IMyForLoopActionUsage);
        }

        /// <summary>
        /// Base action-usage chain, eight hooks, ending at Visit_ActionUsage.
        /// </summary>
        private bool Visit_ActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage);
        }

        /// <summary>
        /// Action-usage layout with Visit_TerminateActionUsage last, nine hooks.
        /// </summary>
        private bool Visit_TerminateActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_TerminateActionUsage(element as IMyTerminateActionUsage);
        }

        /// <summary>
        /// Action-usage layout with Visit_AcceptActionUsage last. No event-occurrence hook runs
        /// here.
        /// </summary>
        private bool Visit_AcceptActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_AcceptActionUsage(element as IMyAcceptActionUsage);
        }

        /// <summary>
        /// Action-usage chain, then Visit_ControlNode, then Visit_DecisionNode, ten hooks. The
        /// merge, join and fork routes share this shape.
        /// </summary>
        private bool Visit_DecisionNode_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_ControlNode(element as IMyControlNode)
                && Visit_DecisionNode(element as IMyDecisionNode);
        }

        /// <summary>
        /// Nine-hook action-usage layout ending in Visit_IfActionUsage. It does not pass through
        /// Visit_ControlNode.
        /// </summary>
        private bool Visit_IfActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_IfActionUsage(element as IMyIfActionUsage);
        }

        /// <summary>
        /// Control-node chain with Visit_MergeNode last, ten hooks.
        /// </summary>
        private bool Visit_MergeNode_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_ControlNode(element as IMyControlNode)
                && Visit_MergeNode(element as IMyMergeNode);
        }

        /// <summary>
        /// Control-node chain with Visit_JoinNode last, ten hooks.
        /// </summary>
        private bool Visit_JoinNode_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_ControlNode(element as IMyControlNode)
                && Visit_JoinNode(element as IMyJoinNode);
        }

        /// <summary>
        /// Action-usage chain plus Visit_LoopActionUsage. The while and for loop hooks are not
        /// called for this generic tag.
        /// </summary>
        private bool Visit_LoopActionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_LoopActionUsage(element as IMyLoopActionUsage);
        }

        /// <summary>
        /// Control-node chain with Visit_ForkNode last, ten hooks.
        /// </summary>
        private bool Visit_ForkNode_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_ControlNode(element as IMyControlNode)
                && Visit_ForkNode(element as IMyForkNode);
        }

        /// <summary>
        /// Action-usage chain plus Visit_ControlNode, nine hooks. The decision, merge, join and
        /// fork hooks are not called for this generic tag.
        /// </summary>
        private bool Visit_ControlNode_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_ControlNode(element as IMyControlNode);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_StateSubactionMembership, six hooks.
        /// </summary>
        private bool Visit_StateSubactionMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_StateSubactionMembership(element as IMyStateSubactionMembership);
        }

        /// <summary>
        /// Action-usage layout ending in Visit_StateUsage. The exhibit-state route passes through
        /// this hook too.
        /// </summary>
        private bool Visit_StateUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_StateUsage(element as IMyStateUsage);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_TransitionFeatureMembership, six hooks.
        /// </summary>
        private bool Visit_TransitionFeatureMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_TransitionFeatureMembership(element as IMyTransitionFeatureMembership);
        }

        /// <summary>
        /// Action-definition chain plus Visit_StateDefinition, ten hooks.
        /// </summary>
        private bool Visit_StateDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_StateDefinition(element as IMyStateDefinition);
        }

        /// <summary>
        /// Opens with event-occurrence usage and perform action usage, then usage, occurrence
        /// usage, element through step, action usage and state usage, with Visit_ExhibitStateUsage
        /// last, twelve hooks.
        /// </summary>
        private bool Visit_ExhibitStateUsage_Structured(IMySysMLElement element)
        {
            return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage)
                && Visit_PerformActionUsage(element as IMyPerformActionUsage)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_StateUsage(element as IMyStateUsage)
                && Visit_ExhibitStateUsage(element as IMyExhibitStateUsage);
        }

        /// <summary>
        /// Action-usage layout ending in Visit_TransitionUsage, nine hooks.
        /// </summary>
        private bool Visit_TransitionUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_TransitionUsage(element as IMyTransitionUsage);
        }

        /// <summary>
        /// Definition side through function and calculation definition, then Visit_CaseDefinition,
        /// twelve hooks. The verification, analysis and use case definition routes are this chain
        /// plus one final hook.
        /// </summary>
        private bool Visit_CaseDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_CalculationDefinition(element as IMyCalculationDefinition)
                && Visit_CaseDefinition(element as IMyCaseDefinition);
        }

        /// <summary>
        /// Usage, occurrence usage and action usage first, then element through expression and
        /// calculation usage, then Visit_CaseUsage, eleven hooks.
        /// </summary>
        private bool Visit_CaseUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage)
                && Visit_CaseUsage(element as IMyCaseUsage);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_ObjectiveMembership, six hooks.
        /// </summary>
        private bool Visit_ObjectiveMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ObjectiveMembership(element as IMyObjectiveMembership);
        }

        /// <summary>
        /// Opens with behavior, function, predicate and class before the element hook, then
        /// namespace, type, classifier, definition, occurrence definition, constraint definition
        /// and requirement definition, thirteen hooks.
        /// </summary>
        private bool Visit_ConcernDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_Predicate(element as IMyPredicate)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ConstraintDefinition(element as IMyConstraintDefinition)
                && Visit_RequirementDefinition(element as IMyRequirementDefinition)
                && Visit_ConcernDefinition(element as IMyConcernDefinition);
        }

        /// <summary>
        /// Parameter-membership chain plus Visit_ActorMembership, seven hooks.
        /// </summary>
        private bool Visit_ActorMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ParameterMembership(element as IMyParameterMembership)
                && Visit_ActorMembership(element as IMyActorMembership);
        }

        /// <summary>
        /// Parameter-membership chain plus Visit_SubjectMembership, seven hooks.
        /// </summary>
        private bool Visit_SubjectMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ParameterMembership(element as IMyParameterMembership)
                && Visit_SubjectMembership(element as IMySubjectMembership);
        }

        /// <summary>
        /// Usage and occurrence usage first, then element through boolean expression and constraint
        /// usage, ending at Visit_RequirementUsage, eleven hooks.
        /// </summary>
        private bool Visit_RequirementUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage)
                && Visit_RequirementUsage(element as IMyRequirementUsage);
        }

        /// <summary>
        /// Parameter-membership chain plus Visit_StakeholderMembership, seven hooks.
        /// </summary>
        private bool Visit_StakeholderMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ParameterMembership(element as IMyParameterMembership)
                && Visit_StakeholderMembership(element as IMyStakeholderMembership);
        }

        /// <summary>
        /// Same opening as the concern definition route, ending at Visit_RequirementDefinition,
        /// twelve hooks.
        /// </summary>
        private bool Visit_RequirementDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_Predicate(element as IMyPredicate)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ConstraintDefinition(element as IMyConstraintDefinition)
                && Visit_RequirementDefinition(element as IMyRequirementDefinition);
        }

        /// <summary>
        /// Feature-membership chain, then requirement-constraint membership, then
        /// Visit_FramedConcernMembership, seven hooks.
        /// </summary>
        private bool Visit_FramedConcernMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership)
                && Visit_FramedConcernMembership(element as IMyFramedConcernMembership);
        }

        /// <summary>
        /// Longest requirement chain: invariant and assert-constraint usage open it, then usage,
        /// occurrence usage, element through boolean expression, constraint usage and requirement
        /// usage, fourteen hooks. Visit_Invariant runs before the element hook, with the element
        /// cast as IMyInvariant.
        /// </summary>
        private bool Visit_SatisfyRequirementUsage_Structured(IMySysMLElement element)
        {
            return Visit_Invariant(element as IMyInvariant)
                && Visit_AssertConstraintUsage(element as IMyAssertConstraintUsage)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage)
                && Visit_RequirementUsage(element as IMyRequirementUsage)
                && Visit_SatisfyRequirementUsage(element as IMySatisfyRequirementUsage);
        }

        /// <summary>
        /// Requirement-usage chain plus Visit_ConcernUsage, twelve hooks.
        /// </summary>
        private bool Visit_ConcernUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage)
                && Visit_RequirementUsage(element as IMyRequirementUsage)
                && Visit_ConcernUsage(element as IMyConcernUsage);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_RequirementConstraintMembership, six hooks. The
        /// framed-concern and requirement-verification memberships also pass this hook.
        /// </summary>
        private bool Visit_RequirementConstraintMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_RequirementConstraintMembership(element as IMyRequirementConstraintMembership);
        }

        /// <summary>
        /// Visit_Definition first, then element, namespace, type, classifier, data type and
        /// attribute definition, seven hooks. There is no class or occurrence level.
        /// </summary>
        private bool Visit_AttributeDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_DataType(element as IMyDataType)
                && Visit_AttributeDefinition(element as IMyAttributeDefinition);
        }

        /// <summary>
        /// Feature side, usage, then attribute usage, six hooks. There is no occurrence level.
        /// </summary>
        private bool Visit_AttributeUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_AttributeUsage(element as IMyAttributeUsage);
        }

        /// <summary>
        /// Same layout as the requirement definition route plus Visit_ViewpointDefinition, thirteen
        /// hooks.
        /// </summary>
        private bool Visit_ViewpointDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_Predicate(element as IMyPredicate)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ConstraintDefinition(element as IMyConstraintDefinition)
                && Visit_RequirementDefinition(element as IMyRequirementDefinition)
                && Visit_ViewpointDefinition(element as IMyViewpointDefinition);
        }

        /// <summary>
        /// Visit_Expose runs first, ahead of the element hook, then relationship, import,
        /// membership import and membership expose, six hooks.
        /// </summary>
        private bool Visit_MembershipExpose_Structured(IMySysMLElement element)
        {
            return Visit_Expose(element as IMyExpose)
                && Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport)
                && Visit_MembershipImport(element as IMyMembershipImport)
                && Visit_MembershipExpose(element as IMyMembershipExpose);
        }

        /// <summary>
        /// Feature side through usage, occurrence usage, item usage and part usage, then
        /// Visit_ViewUsage, nine hooks.
        /// </summary>
        private bool Visit_ViewUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage)
                && Visit_ViewUsage(element as IMyViewUsage);
        }

        /// <summary>
        /// Definition and occurrence definition, then element, namespace, type, classifier, class,
        /// structure, item definition, part definition and rendering definition, eleven hooks.
        /// </summary>
        private bool Visit_RenderingDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition)
                && Visit_RenderingDefinition(element as IMyRenderingDefinition);
        }

        /// <summary>
        /// Part-usage chain plus Visit_RenderingUsage, nine hooks.
        /// </summary>
        private bool Visit_RenderingUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage)
                && Visit_RenderingUsage(element as IMyRenderingUsage);
        }

        /// <summary>
        /// Import chain plus Visit_Expose, four hooks.
        /// </summary>
        private bool Visit_Expose_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport)
                && Visit_Expose(element as IMyExpose);
        }

        /// <summary>
        /// Opens with Visit_NamespaceImport, then element, relationship, import, expose and
        /// namespace expose, six hooks.
        /// </summary>
        private bool Visit_NamespaceExpose_Structured(IMySysMLElement element)
        {
            return Visit_NamespaceImport(element as IMyNamespaceImport)
                && Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Import(element as IMyImport)
                && Visit_Expose(element as IMyExpose)
                && Visit_NamespaceExpose(element as IMyNamespaceExpose);
        }

        /// <summary>
        /// Feature-membership chain plus Visit_ViewRenderingMembership, six hooks.
        /// </summary>
        private bool Visit_ViewRenderingMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_FeatureMembership(element as IMyFeatureMembership)
                && Visit_ViewRenderingMembership(element as IMyViewRenderingMembership);
        }

        /// <summary>
        /// Requirement-usage chain plus Visit_ViewpointUsage, twelve hooks.
        /// </summary>
        private bool Visit_ViewpointUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage)
                && Visit_RequirementUsage(element as IMyRequirementUsage)
                && Visit_ViewpointUsage(element as IMyViewpointUsage);
        }

        /// <summary>
        /// Part-definition chain plus Visit_ViewDefinition, eleven hooks.
        /// </summary>
        private bool Visit_ViewDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition)
                && Visit_ViewDefinition(element as IMyViewDefinition);
        }

        /// <summary>
        /// Visit_Invariant first, then usage, occurrence usage, element through boolean expression,
        /// constraint usage and assert constraint usage, twelve hooks.
        /// </summary>
        private bool Visit_AssertConstraintUsage_Structured(IMySysMLElement element)
        {
            return Visit_Invariant(element as IMyInvariant)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage)
                && Visit_AssertConstraintUsage(element as IMyAssertConstraintUsage);
        }

        /// <summary>
        /// Behavior, function, predicate and class first, then element, namespace, type,
        /// classifier, definition, occurrence definition and constraint definition, eleven hooks.
        /// </summary>
        private bool Visit_ConstraintDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_Predicate(element as IMyPredicate)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ConstraintDefinition(element as IMyConstraintDefinition);
        }

        /// <summary>
        /// Usage and occurrence usage, then element through boolean expression, then
        /// Visit_ConstraintUsage, ten hooks.
        /// </summary>
        private bool Visit_ConstraintUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_BooleanExpression(element as IMyBooleanExpression)
                && Visit_ConstraintUsage(element as IMyConstraintUsage);
        }

        /// <summary>
        /// Usage and connector-as-usage hooks run first, then relationship, element, namespace,
        /// type, feature, connector, binding connector and binding connector as usage, ten hooks.
        /// </summary>
        private bool Visit_BindingConnectorAsUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_BindingConnector(element as IMyBindingConnector)
                && Visit_BindingConnectorAsUsage(element as IMyBindingConnectorAsUsage);
        }

        /// <summary>
        /// Fourteen hooks: definition, occurrence definition, item and part definition, class,
        /// structure and relationship, then element, namespace, type, classifier, association,
        /// association structure and connection definition.
        /// </summary>
        private bool Visit_ConnectionDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_AssociationStructure(element as IMyAssociationStructure)
                && Visit_ConnectionDefinition(element as IMyConnectionDefinition);
        }

        /// <summary>
        /// Twelve hooks: occurrence usage, item usage, part usage, relationship and connector come
        /// before the element hook, then namespace, type, feature, usage, connector as usage and
        /// connection usage. On this path Visit_Usage runs after Visit_OccurrenceUsage.
        /// </summary>
        private bool Visit_ConnectionUsage_Structured(IMySysMLElement element)
        {
            return Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_ConnectionUsage(element as IMyConnectionUsage);
        }

        /// <summary>
        /// Relationship and connector first, then element, namespace, type, feature, usage and
        /// connector as usage, eight hooks.
        /// </summary>
        private bool Visit_ConnectorAsUsage_Structured(IMySysMLElement element)
        {
            return Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage);
        }

        /// <summary>
        /// Visit_Succession opens the chain before relationship and connector, then the feature
        /// side, usage, connector as usage and succession as usage, ten hooks.
        /// </summary>
        private bool Visit_SuccessionAsUsage_Structured(IMySysMLElement element)
        {
            return Visit_Succession(element as IMySuccession)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_SuccessionAsUsage(element as IMySuccessionAsUsage);
        }

        /// <summary>
        /// Conjugation chain plus Visit_PortConjugation, four hooks.
        /// </summary>
        private bool Visit_PortConjugation_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Conjugation(element as IMyConjugation)
                && Visit_PortConjugation(element as IMyPortConjugation);
        }

        /// <summary>
        /// Feature-typing chain plus Visit_ConjugatedPortTyping, five hooks.
        /// </summary>
        private bool Visit_ConjugatedPortTyping_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Specialization(element as IMySpecialization)
                && Visit_FeatureTyping(element as IMyFeatureTyping)
                && Visit_ConjugatedPortTyping(element as IMyConjugatedPortTyping);
        }

        /// <summary>
        /// Structure and class first, then element, namespace, type, classifier, definition,
        /// occurrence definition, port definition and conjugated port definition, ten hooks.
        /// </summary>
        private bool Visit_ConjugatedPortDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Structure(element as IMyStructure)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_PortDefinition(element as IMyPortDefinition)
                && Visit_ConjugatedPortDefinition(element as IMyConjugatedPortDefinition);
        }

        /// <summary>
        /// Occurrence-usage chain plus Visit_PortUsage, seven hooks. There is no item or part
        /// level.
        /// </summary>
        private bool Visit_PortUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_PortUsage(element as IMyPortUsage);
        }

        /// <summary>
        /// Structure and class first, then element through classifier, definition, occurrence
        /// definition and Visit_PortDefinition, nine hooks.
        /// </summary>
        private bool Visit_PortDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Structure(element as IMyStructure)
                && Visit_Class(element as IMyClass)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_PortDefinition(element as IMyPortDefinition);
        }

        /// <summary>
        /// Feature side, usage, occurrence usage, item usage, part usage, eight hooks.
        /// </summary>
        private bool Visit_PartUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage);
        }

        /// <summary>
        /// Definition and occurrence definition first, then element through structure, item
        /// definition and part definition, ten hooks.
        /// </summary>
        private bool Visit_PartDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition);
        }

        /// <summary>
        /// Thirteen hooks, opening with occurrence usage, action usage, step, flow, relationship
        /// and connector, then element through feature, usage, connector as usage and flow usage.
        /// Visit_Usage runs late here, after Visit_ActionUsage.
        /// </summary>
        private bool Visit_FlowUsage_Structured(IMySysMLElement element)
        {
            return Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_Step(element as IMyStep)
                && Visit_Flow(element as IMyFlow)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_FlowUsage(element as IMyFlowUsage);
        }

        /// <summary>
        /// Sixteen hooks, the longest chain in this class. Visit_FlowUsage runs fifth, before the
        /// element hook, and Visit_SuccessionFlow comes just before the final
        /// Visit_SuccessionFlowUsage.
        /// </summary>
        private bool Visit_SuccessionFlowUsage_Structured(IMySysMLElement element)
        {
            return Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_FlowUsage(element as IMyFlowUsage)
                && Visit_Step(element as IMyStep)
                && Visit_Flow(element as IMyFlow)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Connector(element as IMyConnector)
                && Visit_Succession(element as IMySuccession)
                && Visit_SuccessionFlow(element as IMySuccessionFlow)
                && Visit_SuccessionFlowUsage(element as IMySuccessionFlowUsage);
        }

        /// <summary>
        /// Definition, occurrence definition, action definition, class, behavior and relationship
        /// come before the element hook, then namespace, type, classifier, association, interaction
        /// and flow definition, thirteen hooks.
        /// </summary>
        private bool Visit_FlowDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_Interaction(element as IMyInteraction)
                && Visit_FlowDefinition(element as IMyFlowDefinition);
        }

        /// <summary>
        /// Action-definition opening, then element through function and
        /// Visit_CalculationDefinition, eleven hooks.
        /// </summary>
        private bool Visit_CalculationDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_CalculationDefinition(element as IMyCalculationDefinition);
        }

        /// <summary>
        /// Usage, occurrence usage and action usage, then element through expression and
        /// Visit_CalculationUsage, ten hooks.
        /// </summary>
        private bool Visit_CalculationUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage);
        }

        /// <summary>
        /// Connection-usage chain plus Visit_InterfaceUsage, thirteen hooks.
        /// </summary>
        private bool Visit_InterfaceUsage_Structured(IMySysMLElement element)
        {
            return Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_ConnectionUsage(element as IMyConnectionUsage)
                && Visit_InterfaceUsage(element as IMyInterfaceUsage);
        }

        /// <summary>
        /// Connection-definition chain plus Visit_InterfaceDefinition, fifteen hooks.
        /// </summary>
        private bool Visit_InterfaceDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_AssociationStructure(element as IMyAssociationStructure)
                && Visit_ConnectionDefinition(element as IMyConnectionDefinition)
                && Visit_InterfaceDefinition(element as IMyInterfaceDefinition);
        }

        /// <summary>
        /// Case-definition chain plus Visit_AnalysisCaseDefinition, thirteen hooks.
        /// </summary>
        private bool Visit_AnalysisCaseDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_CalculationDefinition(element as IMyCalculationDefinition)
                && Visit_CaseDefinition(element as IMyCaseDefinition)
                && Visit_AnalysisCaseDefinition(element as IMyAnalysisCaseDefinition);
        }

        /// <summary>
        /// Case-usage chain plus Visit_AnalysisCaseUsage, twelve hooks.
        /// </summary>
        private bool Visit_AnalysisCaseUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage)
                && Visit_CaseUsage(element as IMyCaseUsage)
                && Visit_AnalysisCaseUsage(element as IMyAnalysisCaseUsage);
        }

        /// <summary>
        /// Connection-definition chain plus Visit_AllocationDefinition, fifteen hooks.
        /// </summary>
        private bool Visit_AllocationDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ItemDefinition(element as IMyItemDefinition)
                && Visit_PartDefinition(element as IMyPartDefinition)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Association(element as IMyAssociation)
                && Visit_AssociationStructure(element as IMyAssociationStructure)
                && Visit_ConnectionDefinition(element as IMyConnectionDefinition)
                && Visit_AllocationDefinition(element as IMyAllocationDefinition);
        }

        /// <summary>
        /// Connection-usage chain plus Visit_AllocationUsage, thirteen hooks.
        /// </summary>
        private bool Visit_AllocationUsage_Structured(IMySysMLElement element)
        {
            return Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage)
                && Visit_PartUsage(element as IMyPartUsage)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Connector(element as IMyConnector)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ConnectorAsUsage(element as IMyConnectorAsUsage)
                && Visit_ConnectionUsage(element as IMyConnectionUsage)
                && Visit_AllocationUsage(element as IMyAllocationUsage);
        }

        /// <summary>
        /// Owning-membership chain plus Visit_VariantMembership, five hooks. There is no
        /// feature-membership level.
        /// </summary>
        private bool Visit_VariantMembership_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Relationship(element as IMyRelationship)
                && Visit_Membership(element as IMyMembership)
                && Visit_OwningMembership(element as IMyOwningMembership)
                && Visit_VariantMembership(element as IMyVariantMembership);
        }

        /// <summary>
        /// Classifier chain plus Visit_Definition, five hooks.
        /// </summary>
        private bool Visit_Definition_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Definition(element as IMyDefinition);
        }

        /// <summary>
        /// Usage chain plus Visit_ReferenceUsage, six hooks.
        /// </summary>
        private bool Visit_ReferenceUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_ReferenceUsage(element as IMyReferenceUsage);
        }

        /// <summary>
        /// Feature chain plus Visit_Usage, five hooks.
        /// </summary>
        private bool Visit_Usage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage);
        }

        /// <summary>
        /// Attribute-usage chain plus Visit_EnumerationUsage, seven hooks.
        /// </summary>
        private bool Visit_EnumerationUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_AttributeUsage(element as IMyAttributeUsage)
                && Visit_EnumerationUsage(element as IMyEnumerationUsage);
        }

        /// <summary>
        /// Attribute-definition chain plus Visit_EnumerationDefinition, eight hooks, with
        /// Visit_Definition first.
        /// </summary>
        private bool Visit_EnumerationDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_DataType(element as IMyDataType)
                && Visit_AttributeDefinition(element as IMyAttributeDefinition)
                && Visit_EnumerationDefinition(element as IMyEnumerationDefinition);
        }

        /// <summary>
        /// Definition and occurrence definition, then element, namespace, type, classifier, class,
        /// structure and item definition, nine hooks.
        /// </summary>
        private bool Visit_ItemDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Structure(element as IMyStructure)
                && Visit_ItemDefinition(element as IMyItemDefinition);
        }

        /// <summary>
        /// Occurrence-usage chain plus Visit_ItemUsage, seven hooks.
        /// </summary>
        private bool Visit_ItemUsage_Structured(IMySysMLElement element)
        {
            return Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ItemUsage(element as IMyItemUsage);
        }

        /// <summary>
        /// Fifteen hooks: event-occurrence usage and perform action usage open the chain, then the
        /// use-case usage chain through case usage and use case usage, with
        /// Visit_IncludeUseCaseUsage last.
        /// </summary>
        private bool Visit_IncludeUseCaseUsage_Structured(IMySysMLElement element)
        {
            return Visit_EventOccurrenceUsage(element as IMyEventOccurrenceUsage)
                && Visit_PerformActionUsage(element as IMyPerformActionUsage)
                && Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage)
                && Visit_CaseUsage(element as IMyCaseUsage)
                && Visit_UseCaseUsage(element as IMyUseCaseUsage)
                && Visit_IncludeUseCaseUsage(element as IMyIncludeUseCaseUsage);
        }

        /// <summary>
        /// Case-definition chain plus Visit_UseCaseDefinition, thirteen hooks.
        /// </summary>
        private bool Visit_UseCaseDefinition_Structured(IMySysMLElement element)
        {
            return Visit_Definition(element as IMyDefinition)
                && Visit_OccurrenceDefinition(element as IMyOccurrenceDefinition)
                && Visit_ActionDefinition(element as IMyActionDefinition)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Classifier(element as IMyClassifier)
                && Visit_Class(element as IMyClass)
                && Visit_Behavior(element as IMyBehavior)
                && Visit_Function(element as IMyFunction)
                && Visit_CalculationDefinition(element as IMyCalculationDefinition)
                && Visit_CaseDefinition(element as IMyCaseDefinition)
                && Visit_UseCaseDefinition(element as IMyUseCaseDefinition);
        }

        /// <summary>
        /// Case-usage chain plus Visit_UseCaseUsage, twelve hooks.
        /// </summary>
        private bool Visit_UseCaseUsage_Structured(IMySysMLElement element)
        {
            return Visit_Usage(element as IMyUsage)
                && Visit_OccurrenceUsage(element as IMyOccurrenceUsage)
                && Visit_ActionUsage(element as IMyActionUsage)
                && Visit_SysMLElement(element)
                && Visit_Namespace(element as IMyNamespace)
                && Visit_Type(element as IMyType)
                && Visit_Feature(element as IMyFeature)
                && Visit_Step(element as IMyStep)
                && Visit_Expression(element as IMyExpression)
                && Visit_CalculationUsage(element as IMyCalculationUsage)
                && Visit_CaseUsage(element as IMyCaseUsage)
                && Visit_UseCaseUsage(element as IMyUseCaseUsage);
        }

		//	P r o t e c t e d   m e m b e r s

        protected virtual bool Visit_SysMLElement(IMySysMLElement element)
        {
            // Receives the element uncast. Because the entry point rejects null, the element is
            // never null when reached through VisitSysMLv2Type. An override that returns false
            // ends any chain it sits in.
            return true;
        }

        /// <summary>
        /// Like the other cast hooks, this receives null whenever the element does not implement
        /// its interface. The base returns true either way, so an override must check for null
        /// before reading the element.
        /// </summary>
        protected virtual bool Visit_Namespace(IMyNamespace element)
        {
            return true;
        }

        /// <summary>
        /// Gets the element as IMyType. It is reached by the type, classifier and feature routes
        /// and by the definition and usage routes built on them, while package and
        /// relationship-only routes skip it.
        /// </summary>
        protected virtual bool Visit_Type(IMyType element)
        {
            return true;
        }

        /// <summary>
        /// Reached by feature, expression, step, connector and usage routes. Class and definition
        /// routes never call it.
        /// </summary>
        protected virtual bool Visit_Feature(IMyFeature element)
        {
            return true;
        }

        /// <summary>
        /// Called after Visit_Feature on expression and action paths. The flow and succession-flow
        /// routes call it first, ahead of the element hook.
        /// </summary>
        protected virtual bool Visit_Step(IMyStep element)
        {
            return true;
        }

        /// <summary>
        /// Shared level for the expression, calculation, case and constraint usage routes; a false
        /// here ends each of them before its specific hooks.
        /// </summary>
        protected virtual bool Visit_Expression(IMyExpression element)
        {
            return true;
        }

        /// <summary>
        /// Precedes the invocation level on the select, operator, index, collect, feature-chain and
        /// trigger routes, and precedes the constructor level on its own route.
        /// </summary>
        protected virtual bool Visit_InstantiationExpression(IMyInstantiationExpression element)
        {
            return true;
        }

        /// <summary>
        /// Sits between the instantiation level and the operator or trigger level.
        /// </summary>
        protected virtual bool Visit_InvocationExpression(IMyInvocationExpression element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the operator tag and by the select, index, collect and feature-chain routes,
        /// each time just before the route's own hook.
        /// </summary>
        protected virtual bool Visit_OperatorExpression(IMyOperatorExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the select route; it runs only when the nine hooks before it all returned
        /// true, and its result is the visit's result.
        /// </summary>
        protected virtual bool Visit_SelectExpression(IMySelectExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the constructor route, reached after Visit_InstantiationExpression.
        /// </summary>
        protected virtual bool Visit_ConstructorExpression(IMyConstructorExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the null-expression route, reached right after Visit_Expression.
        /// </summary>
        protected virtual bool Visit_NullExpression(IMyNullExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on the index route.
        /// </summary>
        protected virtual bool Visit_IndexExpression(IMyIndexExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on the collect route.
        /// </summary>
        protected virtual bool Visit_CollectExpression(IMyCollectExpression element)
        {
            return true;
        }

        /// <summary>
        /// Common literal level. Each specific literal route calls it right before its own hook,
        /// and the generic literal tag stops here.
        /// </summary>
        protected virtual bool Visit_LiteralExpression(IMyLiteralExpression element)
        {
            return true;
        }

        /// <summary>
        /// Called only after Visit_LiteralExpression returned true for the same element.
        /// </summary>
        protected virtual bool Visit_LiteralBoolean(IMyLiteralBoolean element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Expression directly on the feature-reference route.
        /// </summary>
        protected virtual bool Visit_FeatureReferenceExpression(IMyFeatureReferenceExpression element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Expression directly on the metadata-access route.
        /// </summary>
        protected virtual bool Visit_MetadataAccessExpression(IMyMetadataAccessExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the rational literal route.
        /// </summary>
        protected virtual bool Visit_LiteralRational(IMyLiteralRational element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the integer literal route; its return value becomes the visit's result.
        /// </summary>
        protected virtual bool Visit_LiteralInteger(IMyLiteralInteger element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the string literal route.
        /// </summary>
        protected virtual bool Visit_LiteralString(IMyLiteralString element)
        {
            return true;
        }

        /// <summary>
        /// Reached after the operator level, not after Visit_FeatureReferenceExpression.
        /// </summary>
        protected virtual bool Visit_FeatureChainExpression(IMyFeatureChainExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the infinity literal route.
        /// </summary>
        protected virtual bool Visit_LiteralInfinity(IMyLiteralInfinity element)
        {
            return true;
        }

        /// <summary>
        /// Shared by the boolean, invariant, constraint and requirement usage routes, between
        /// Visit_Expression and the next level down.
        /// </summary>
        protected virtual bool Visit_BooleanExpression(IMyBooleanExpression element)
        {
            return true;
        }

        /// <summary>
        /// Receives null for any element that lacks IMyRelationship. The connector, association,
        /// flow and connection routes call it before the element hook.
        /// </summary>
        protected virtual bool Visit_Relationship(IMyRelationship element)
        {
            return true;
        }

        /// <summary>
        /// Second relationship level for membership routes. Its result gates the owning, feature
        /// and parameter membership hooks after it.
        /// </summary>
        protected virtual bool Visit_Membership(IMyMembership element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the feature value, element filter and variant routes and by the
        /// feature-membership routes.
        /// </summary>
        protected virtual bool Visit_OwningMembership(IMyOwningMembership element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the parameter, end, result, state, transition, objective, requirement and
        /// view-rendering membership hooks.
        /// </summary>
        protected virtual bool Visit_FeatureMembership(IMyFeatureMembership element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the return, actor, subject and stakeholder membership hooks.
        /// </summary>
        protected virtual bool Visit_ParameterMembership(IMyParameterMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last of seven hooks on its route.
        /// </summary>
        protected virtual bool Visit_ReturnParameterMembership(IMyReturnParameterMembership element)
        {
            return true;
        }

        /// <summary>
        /// Classifier-side level used by the class, data type, association and definition routes.
        /// </summary>
        protected virtual bool Visit_Classifier(IMyClassifier element)
        {
            return true;
        }

        /// <summary>
        /// Several routes call this before the element hook, among them association structure,
        /// interaction, occurrence definition and the connection and flow definition routes.
        /// </summary>
        protected virtual bool Visit_Class(IMyClass element)
        {
            return true;
        }

        /// <summary>
        /// Opens the constraint, requirement, concern and viewpoint definition routes; elsewhere it
        /// follows Visit_Class.
        /// </summary>
        protected virtual bool Visit_Behavior(IMyBehavior element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the function, predicate, calculation and case definition routes and by the
        /// constraint-definition family.
        /// </summary>
        protected virtual bool Visit_Function(IMyFunction element)
        {
            return true;
        }

        /// <summary>
        /// Called after Visit_Function on the predicate route and on the constraint, requirement,
        /// concern and viewpoint definition routes.
        /// </summary>
        protected virtual bool Visit_Predicate(IMyPredicate element)
        {
            return true;
        }

        /// <summary>
        /// Opens the assert-constraint and satisfy-requirement routes, with the element cast as
        /// IMyInvariant. On the invariant route it follows Visit_BooleanExpression.
        /// </summary>
        protected virtual bool Visit_Invariant(IMyInvariant element)
        {
            return true;
        }

        /// <summary>
        /// Last hook on its route, reached after Visit_FeatureMembership.
        /// </summary>
        protected virtual bool Visit_ResultExpressionMembership(IMyResultExpressionMembership element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the structure, metaclass, item, part and port definition routes. The two port
        /// definition routes call it first.
        /// </summary>
        protected virtual bool Visit_Structure(IMyStructure element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Feature; the range route continues on to Visit_MultiplicityRange.
        /// </summary>
        protected virtual bool Visit_Multiplicity(IMyMultiplicity element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the multiplicity range route.
        /// </summary>
        protected virtual bool Visit_MultiplicityRange(IMyMultiplicityRange element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_OwningMembership; no feature-membership hook is on its route.
        /// </summary>
        protected virtual bool Visit_FeatureValue(IMyFeatureValue element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Classifier on the data type, attribute definition and enumeration
        /// definition routes.
        /// </summary>
        protected virtual bool Visit_DataType(IMyDataType element)
        {
            return true;
        }

        /// <summary>
        /// Shared connector level for the binding, succession, flow and connection routes.
        /// </summary>
        protected virtual bool Visit_Connector(IMyConnector element)
        {
            return true;
        }

        /// <summary>
        /// Reached on the binding connector route and on the binding-connector-as-usage route.
        /// </summary>
        protected virtual bool Visit_BindingConnector(IMyBindingConnector element)
        {
            return true;
        }

        /// <summary>
        /// Opens the succession-as-usage route. On the succession and succession-flow routes it
        /// follows Visit_Connector.
        /// </summary>
        protected virtual bool Visit_Succession(IMySuccession element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Classifier on the association, interaction and connection, interface,
        /// allocation and flow definition routes.
        /// </summary>
        protected virtual bool Visit_Association(IMyAssociation element)
        {
            return true;
        }

        /// <summary>
        /// Precedes Visit_ConnectionDefinition on the connection, interface and allocation
        /// definition routes.
        /// </summary>
        protected virtual bool Visit_AssociationStructure(IMyAssociationStructure element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Namespace; package routes call no Type hook.
        /// </summary>
        protected virtual bool Visit_Package(IMyPackage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook of the library package route, after Visit_Package.
        /// </summary>
        protected virtual bool Visit_LibraryPackage(IMyLibraryPackage element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_OwningMembership and ends its route.
        /// </summary>
        protected virtual bool Visit_ElementFilterMembership(IMyElementFilterMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last on the metaclass route, and the opening hook of the metadata definition route.
        /// </summary>
        protected virtual bool Visit_Metaclass(IMyMetaclass element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the comment, documentation, textual representation and metadata routes; it
        /// opens the metadata usage route.
        /// </summary>
        protected virtual bool Visit_AnnotatingElement(IMyAnnotatingElement element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_AnnotatingElement on both the metadata feature and metadata usage routes.
        /// </summary>
        protected virtual bool Visit_MetadataFeature(IMyMetadataFeature element)
        {
            return true;
        }

        /// <summary>
        /// Shared by the flow, succession-flow, flow usage and succession flow usage routes.
        /// </summary>
        protected virtual bool Visit_Flow(IMyFlow element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Feature directly and ends the flow-end route.
        /// </summary>
        protected virtual bool Visit_FlowEnd(IMyFlowEnd element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Feature directly and ends the payload-feature route.
        /// </summary>
        protected virtual bool Visit_PayloadFeature(IMyPayloadFeature element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Association on the interaction and flow definition routes.
        /// </summary>
        protected virtual bool Visit_Interaction(IMyInteraction element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Succession; on the succession flow usage route it comes just before the
        /// final hook.
        /// </summary>
        protected virtual bool Visit_SuccessionFlow(IMySuccessionFlow element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the subclassification, feature typing, conjugated port typing and subsetting
        /// routes.
        /// </summary>
        protected virtual bool Visit_Specialization(IMySpecialization element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the intersecting route.
        /// </summary>
        protected virtual bool Visit_Intersecting(IMyIntersecting element)
        {
            return true;
        }

        /// <summary>
        /// Also gates the port conjugation route.
        /// </summary>
        protected virtual bool Visit_Conjugation(IMyConjugation element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the differencing route.
        /// </summary>
        protected virtual bool Visit_Differencing(IMyDifferencing element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the unioning route.
        /// </summary>
        protected virtual bool Visit_Unioning(IMyUnioning element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the disjoining route.
        /// </summary>
        protected virtual bool Visit_Disjoining(IMyDisjoining element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Specialization and ends its route.
        /// </summary>
        protected virtual bool Visit_Subclassification(IMySubclassification element)
        {
            return true;
        }

        /// <summary>
        /// Gates the conjugated port typing hook.
        /// </summary>
        protected virtual bool Visit_FeatureTyping(IMyFeatureTyping element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_FeatureMembership and ends its route.
        /// </summary>
        protected virtual bool Visit_EndFeatureMembership(IMyEndFeatureMembership element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Relationship directly, with no specialization level in between.
        /// </summary>
        protected virtual bool Visit_TypeFeaturing(IMyTypeFeaturing element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the cross subsetting, redefinition and reference subsetting hooks.
        /// </summary>
        protected virtual bool Visit_Subsetting(IMySubsetting element)
        {
            return true;
        }

        /// <summary>
        /// Last of five hooks on the cross subsetting route.
        /// </summary>
        protected virtual bool Visit_CrossSubsetting(IMyCrossSubsetting element)
        {
            return true;
        }

        /// <summary>
        /// Last of five hooks on the redefinition route.
        /// </summary>
        protected virtual bool Visit_Redefinition(IMyRedefinition element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the feature chaining route.
        /// </summary>
        protected virtual bool Visit_FeatureChaining(IMyFeatureChaining element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the feature inverting route.
        /// </summary>
        protected virtual bool Visit_FeatureInverting(IMyFeatureInverting element)
        {
            return true;
        }

        /// <summary>
        /// Last of five hooks on the reference subsetting route.
        /// </summary>
        protected virtual bool Visit_ReferenceSubsetting(IMyReferenceSubsetting element)
        {
            return true;
        }

        /// <summary>
        /// Also reached on the documentation route, before Visit_Documentation.
        /// </summary>
        protected virtual bool Visit_Comment(IMyComment element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Relationship; annotation elements skip Visit_AnnotatingElement.
        /// </summary>
        protected virtual bool Visit_Annotation(IMyAnnotation element)
        {
            return true;
        }

        /// <summary>
        /// Last hook on the documentation route, after Visit_Comment.
        /// </summary>
        protected virtual bool Visit_Documentation(IMyDocumentation element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_AnnotatingElement and ends its route.
        /// </summary>
        protected virtual bool Visit_TextualRepresentation(IMyTextualRepresentation element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the membership import, namespace import and expose routes.
        /// </summary>
        protected virtual bool Visit_Import(IMyImport element)
        {
            return true;
        }

        /// <summary>
        /// Also runs before Visit_MembershipExpose on the membership expose route.
        /// </summary>
        protected virtual bool Visit_MembershipImport(IMyMembershipImport element)
        {
            return true;
        }

        /// <summary>
        /// Opens the namespace expose route, before the element hook.
        /// </summary>
        protected virtual bool Visit_NamespaceImport(IMyNamespaceImport element)
        {
            return true;
        }

        /// <summary>
        /// Third and last hook on the dependency route.
        /// </summary>
        protected virtual bool Visit_Dependency(IMyDependency element)
        {
            return true;
        }

        /// <summary>
        /// Opens many action, requirement and case usage routes, ahead of the element hook. On the
        /// part, attribute and plain usage routes it follows Visit_Feature.
        /// </summary>
        protected virtual bool Visit_Usage(IMyUsage element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the occurrence, item, part, port, action and connection usage routes.
        /// </summary>
        protected virtual bool Visit_OccurrenceUsage(IMyOccurrenceUsage element)
        {
            return true;
        }

        /// <summary>
        /// Shared action level for the action, loop, control node, state, case and flow usage
        /// routes.
        /// </summary>
        protected virtual bool Visit_ActionUsage(IMyActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Expression on the calculation and case usage routes.
        /// </summary>
        protected virtual bool Visit_CalculationUsage(IMyCalculationUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the verification, analysis and use case usage hooks.
        /// </summary>
        protected virtual bool Visit_CaseUsage(IMyCaseUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of twelve hooks on its route.
        /// </summary>
        protected virtual bool Visit_VerificationCaseUsage(IMyVerificationCaseUsage element)
        {
            return true;
        }

        /// <summary>
        /// Opens many definition routes, ahead of the element hook.
        /// </summary>
        protected virtual bool Visit_Definition(IMyDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the occurrence, action, item, part, port and connection definition routes.
        /// </summary>
        protected virtual bool Visit_OccurrenceDefinition(IMyOccurrenceDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Shared level for the action, state, calculation, case and flow definition routes.
        /// </summary>
        protected virtual bool Visit_ActionDefinition(IMyActionDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Follows Visit_Function on the calculation and case definition routes.
        /// </summary>
        protected virtual bool Visit_CalculationDefinition(IMyCalculationDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the verification, analysis and use case definition hooks.
        /// </summary>
        protected virtual bool Visit_CaseDefinition(IMyCaseDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_VerificationCaseDefinition(IMyVerificationCaseDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the framed concern and requirement verification membership hooks.
        /// </summary>
        protected virtual bool Visit_RequirementConstraintMembership(IMyRequirementConstraintMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last of seven hooks on its route.
        /// </summary>
        protected virtual bool Visit_RequirementVerificationMembership(IMyRequirementVerificationMembership element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the item, part, metadata, rendering and view definition routes and by the
        /// connection, interface and allocation definition routes.
        /// </summary>
        protected virtual bool Visit_ItemDefinition(IMyItemDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of eleven hooks on the metadata definition route.
        /// </summary>
        protected virtual bool Visit_MetadataDefinition(IMyMetadataDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the item, part, metadata, view, rendering and connection usage routes.
        /// </summary>
        protected virtual bool Visit_ItemUsage(IMyItemUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on the metadata usage route.
        /// </summary>
        protected virtual bool Visit_MetadataUsage(IMyMetadataUsage element)
        {
            return true;
        }

        /// <summary>
        /// Opens the perform, exhibit state and include use case routes.
        /// </summary>
        protected virtual bool Visit_EventOccurrenceUsage(IMyEventOccurrenceUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_AssignmentActionUsage(IMyAssignmentActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks, reached after Visit_InvocationExpression.
        /// </summary>
        protected virtual bool Visit_TriggerInvocationExpression(IMyTriggerInvocationExpression element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on the send route.
        /// </summary>
        protected virtual bool Visit_SendActionUsage(IMySendActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the while and for loop hooks.
        /// </summary>
        protected virtual bool Visit_LoopActionUsage(IMyLoopActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_LoopActionUsage.
        /// </summary>
        protected virtual bool Visit_WhileLoopActionUsage(IMyWhileLoopActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Runs second on the exhibit state and include use case routes.
        /// </summary>
        protected virtual bool Visit_PerformActionUsage(IMyPerformActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_LoopActionUsage.
        /// </summary>
        protected virtual bool Visit_ForLoopActionUsage(IMyForLoopActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_TerminateActionUsage(IMyTerminateActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_AcceptActionUsage(IMyAcceptActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the decision, merge, join and fork node hooks.
        /// </summary>
        protected virtual bool Visit_ControlNode(IMyControlNode element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ControlNode.
        /// </summary>
        protected virtual bool Visit_DecisionNode(IMyDecisionNode element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks; no control-node hook comes before it.
        /// </summary>
        protected virtual bool Visit_IfActionUsage(IMyIfActionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ControlNode.
        /// </summary>
        protected virtual bool Visit_MergeNode(IMyMergeNode element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ControlNode.
        /// </summary>
        protected virtual bool Visit_JoinNode(IMyJoinNode element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ControlNode.
        /// </summary>
        protected virtual bool Visit_ForkNode(IMyForkNode element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_StateSubactionMembership(IMyStateSubactionMembership element)
        {
            return true;
        }

        /// <summary>
        /// Also runs before Visit_ExhibitStateUsage.
        /// </summary>
        protected virtual bool Visit_StateUsage(IMyStateUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_TransitionFeatureMembership(IMyTransitionFeatureMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks, after Visit_ActionDefinition.
        /// </summary>
        protected virtual bool Visit_StateDefinition(IMyStateDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of twelve hooks on its route.
        /// </summary>
        protected virtual bool Visit_ExhibitStateUsage(IMyExhibitStateUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_TransitionUsage(IMyTransitionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_ObjectiveMembership(IMyObjectiveMembership element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the requirement, concern and viewpoint definition hooks.
        /// </summary>
        protected virtual bool Visit_ConstraintDefinition(IMyConstraintDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the concern and viewpoint definition hooks.
        /// </summary>
        protected virtual bool Visit_RequirementDefinition(IMyRequirementDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_ConcernDefinition(IMyConcernDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ParameterMembership.
        /// </summary>
        protected virtual bool Visit_ActorMembership(IMyActorMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ParameterMembership.
        /// </summary>
        protected virtual bool Visit_SubjectMembership(IMySubjectMembership element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the assert constraint and requirement usage hooks and for the routes built on
        /// them.
        /// </summary>
        protected virtual bool Visit_ConstraintUsage(IMyConstraintUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the satisfy, concern and viewpoint usage hooks.
        /// </summary>
        protected virtual bool Visit_RequirementUsage(IMyRequirementUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_ParameterMembership.
        /// </summary>
        protected virtual bool Visit_StakeholderMembership(IMyStakeholderMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_RequirementConstraintMembership.
        /// </summary>
        protected virtual bool Visit_FramedConcernMembership(IMyFramedConcernMembership element)
        {
            return true;
        }

        /// <summary>
        /// Runs second on the satisfy requirement route.
        /// </summary>
        protected virtual bool Visit_AssertConstraintUsage(IMyAssertConstraintUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of fourteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_SatisfyRequirementUsage(IMySatisfyRequirementUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of twelve hooks on its route.
        /// </summary>
        protected virtual bool Visit_ConcernUsage(IMyConcernUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the enumeration definition hook.
        /// </summary>
        protected virtual bool Visit_AttributeDefinition(IMyAttributeDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the enumeration usage hook.
        /// </summary>
        protected virtual bool Visit_AttributeUsage(IMyAttributeUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_ViewpointDefinition(IMyViewpointDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Opens the membership expose route. On the expose and namespace expose routes it follows
        /// Visit_Import.
        /// </summary>
        protected virtual bool Visit_Expose(IMyExpose element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_MembershipExpose(IMyMembershipExpose element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the part, view, rendering, connection, interface and allocation usage routes.
        /// </summary>
        protected virtual bool Visit_PartUsage(IMyPartUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_ViewUsage(IMyViewUsage element)
        {
            return true;
        }

        /// <summary>
        /// Reached by the part, rendering and view definition routes and the connection-family
        /// definition routes.
        /// </summary>
        protected virtual bool Visit_PartDefinition(IMyPartDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of eleven hooks on its route.
        /// </summary>
        protected virtual bool Visit_RenderingDefinition(IMyRenderingDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of nine hooks on its route.
        /// </summary>
        protected virtual bool Visit_RenderingUsage(IMyRenderingUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_NamespaceExpose(IMyNamespaceExpose element)
        {
            return true;
        }

        /// <summary>
        /// Last of six hooks on its route.
        /// </summary>
        protected virtual bool Visit_ViewRenderingMembership(IMyViewRenderingMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last of twelve hooks on its route.
        /// </summary>
        protected virtual bool Visit_ViewpointUsage(IMyViewpointUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of eleven hooks on its route.
        /// </summary>
        protected virtual bool Visit_ViewDefinition(IMyViewDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Shared by the binding connector, connection, succession, flow, interface and allocation
        /// usage routes.
        /// </summary>
        protected virtual bool Visit_ConnectorAsUsage(IMyConnectorAsUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on its route.
        /// </summary>
        protected virtual bool Visit_BindingConnectorAsUsage(IMyBindingConnectorAsUsage element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the interface and allocation definition hooks.
        /// </summary>
        protected virtual bool Visit_ConnectionDefinition(IMyConnectionDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Gate for the interface and allocation usage hooks.
        /// </summary>
        protected virtual bool Visit_ConnectionUsage(IMyConnectionUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on its route.
        /// </summary>
        protected virtual bool Visit_SuccessionAsUsage(IMySuccessionAsUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_Conjugation.
        /// </summary>
        protected virtual bool Visit_PortConjugation(IMyPortConjugation element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_FeatureTyping.
        /// </summary>
        protected virtual bool Visit_ConjugatedPortTyping(IMyConjugatedPortTyping element)
        {
            return true;
        }

        /// <summary>
        /// Also precedes Visit_ConjugatedPortDefinition.
        /// </summary>
        protected virtual bool Visit_PortDefinition(IMyPortDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of ten hooks on its route.
        /// </summary>
        protected virtual bool Visit_ConjugatedPortDefinition(IMyConjugatedPortDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of seven hooks on its route.
        /// </summary>
        protected virtual bool Visit_PortUsage(IMyPortUsage element)
        {
            return true;
        }

        /// <summary>
        /// Runs fifth on the succession flow usage route, before the element hook.
        /// </summary>
        protected virtual bool Visit_FlowUsage(IMyFlowUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of sixteen hooks, the deepest point any chain here reaches.
        /// </summary>
        protected virtual bool Visit_SuccessionFlowUsage(IMySuccessionFlowUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_FlowDefinition(IMyFlowDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_InterfaceUsage(IMyInterfaceUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of fifteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_InterfaceDefinition(IMyInterfaceDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_AnalysisCaseDefinition(IMyAnalysisCaseDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of twelve hooks on its route.
        /// </summary>
        protected virtual bool Visit_AnalysisCaseUsage(IMyAnalysisCaseUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of fifteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_AllocationDefinition(IMyAllocationDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_AllocationUsage(IMyAllocationUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_OwningMembership.
        /// </summary>
        protected virtual bool Visit_VariantMembership(IMyVariantMembership element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_Usage.
        /// </summary>
        protected virtual bool Visit_ReferenceUsage(IMyReferenceUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_AttributeUsage.
        /// </summary>
        protected virtual bool Visit_EnumerationUsage(IMyEnumerationUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last hook, after Visit_AttributeDefinition.
        /// </summary>
        protected virtual bool Visit_EnumerationDefinition(IMyEnumerationDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Also precedes Visit_IncludeUseCaseUsage on the include route.
        /// </summary>
        protected virtual bool Visit_UseCaseUsage(IMyUseCaseUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of fifteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_IncludeUseCaseUsage(IMyIncludeUseCaseUsage element)
        {
            return true;
        }

        /// <summary>
        /// Last of thirteen hooks on its route.
        /// </summary>
        protected virtual bool Visit_UseCaseDefinition(IMyUseCaseDefinition element)
        {
            return true;
        }

        /// <summary>
        /// Takes the raw element for the Unknown tag, and whatever it returns becomes the visit's
        /// result.
        /// </summary>
        protected virtual bool Visit_Unknown(IMySysMLElement element)
        {
            return true;
        }

        /// <summary>
        /// Takes the raw element for the None tag, and its return value is the visit's result.
        /// </summary>
        protected virtual bool Visit_None(IMySysMLElement element)
        {
            return true;
        }
    }
}

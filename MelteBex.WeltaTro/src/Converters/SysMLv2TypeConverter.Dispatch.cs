/*
 * Maps each SysML2 element kind to the conversion work for it and reports success as a bool. Seven
 * expression kinds are converted here by joining per-metaclass steps with &&, starting at
 * Convert_SysMLElement and ending with the kind's own step. Each step runs only if every step
 * before it returned true, and the same conversionData instance reaches each of them. Every other
 * listed kind, None included, is handed whole to a single method whose return value becomes the
 * result. Kinds without a case fall to default and yield false.
 */
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
        /// <summary>
        /// Only forwards the source reader and the options to ConverterBase.
        /// </summary>
        public SysMLv2TypeConverter(IModelReader sourceRepository, ConversionOptions options) : base(sourceRepository, options) { }

        /// <summary>
        /// Runs the chain of steps for the given kind (base metaclass steps first, the kind's own
        /// step last) and returns true only when every step does. Unknown and unlisted kinds give false.
        /// </summary>
        public bool ConvertSysMLv2Type(AllSysMLTypes sysMLType, T conversionData)
        {
            // Every case returns at once, so exactly one branch runs per call and no case falls
            // through. A switch on an enum matches by value, so the order of the cases has no
            // effect on which one is taken.
            switch (sysMLType)
            {
                // None has a case of its own, so its result is whatever Convert_None returns
                // rather than the false that kinds without a case get from default.
                case AllSysMLTypes.None: return Convert_None(conversionData);
                // Ten steps in base-to-derived order: SysMLElement, Namespace, Type, Feature,
                // Step, Expression, InstantiationExpression, InvocationExpression,
                // OperatorExpression, SelectExpression. && stops at the first false. For example,
                // if Convert_Feature returns false, only four steps run, Convert_Step and
                // everything after it are skipped, and the call returns false. Any change an
                // earlier step makes to conversionData is visible to the later steps, because the
                // same object is passed to each one.
                case AllSysMLTypes.SelectExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData) && Convert_InvocationExpression(conversionData) && Convert_OperatorExpression(conversionData) && Convert_SelectExpression(conversionData);
                // The shortest chain that reaches InstantiationExpression, at seven steps. The
                // Constructor, Invocation, Operator, Select and Index chains all begin with these
                // same seven calls in this order. Reordering the calls here alone would make this
                // kind's steps run in a different order from those of the kinds built on it.
                case AllSysMLTypes.InstantiationExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData);
                // Eight steps: the seven-step InstantiationExpression prefix followed directly by
                // Convert_ConstructorExpression. The invocation and operator steps are not part of
                // this chain.
                case AllSysMLTypes.ConstructorExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData) && Convert_ConstructorExpression(conversionData);
                // Seven steps that go from Convert_Expression straight to Convert_NullExpression.
                // This is the only chain here that never calls Convert_InstantiationExpression.
                case AllSysMLTypes.NullExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_NullExpression(conversionData);
                // Nine steps ending in Convert_OperatorExpression. The SelectExpression and
                // IndexExpression chains repeat all nine and add one step each, so a step added or
                // moved here needs the same change in those two lines for the chains to stay
                // aligned.
                case AllSysMLTypes.OperatorExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData) && Convert_InvocationExpression(conversionData) && Convert_OperatorExpression(conversionData);
                // Eight steps: the InstantiationExpression prefix plus
                // Convert_InvocationExpression. In every chain that contains it,
                // Convert_InvocationExpression runs directly after
                // Convert_InstantiationExpression.
                case AllSysMLTypes.InvocationExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData) && Convert_InvocationExpression(conversionData);
                // Has the same ten-step shape as SelectExpression and differs only in the last
                // step. A false from any of the nine shared steps means Convert_IndexExpression is
                // never called.
                case AllSysMLTypes.IndexExpression: return Convert_SysMLElement(conversionData) && Convert_Namespace(conversionData) && Convert_Type(conversionData) && Convert_Feature(conversionData) && Convert_Step(conversionData) && Convert_Expression(conversionData) && Convert_InstantiationExpression(conversionData) && Convert_InvocationExpression(conversionData) && Convert_OperatorExpression(conversionData) && Convert_IndexExpression(conversionData);
                // From here on, each kind is handed to one method and this switch chains no
                // base-metaclass steps before it. The method's bool is returned as is, so
                // CollectExpression does not go through Convert_SysMLElement or the other chain
                // steps here.
                case AllSysMLTypes.CollectExpression: return generator_ConvertCollectExpression(conversionData);
                // LiteralBoolean, LiteralRational, LiteralInteger, LiteralString and
                // LiteralInfinity each have their own method. This switch does not route any of
                // them through generator_ConvertLiteralExpression.
                case AllSysMLTypes.LiteralBoolean: return generator_ConvertLiteralBoolean(conversionData);
                case AllSysMLTypes.FeatureReferenceExpression: return generator_ConvertFeatureReferenceExpression(conversionData);
                case AllSysMLTypes.MetadataAccessExpression: return generator_ConvertMetadataAccessExpression(conversionData);
                case AllSysMLTypes.LiteralRational: return generator_ConvertLiteralRational(conversionData);
                case AllSysMLTypes.LiteralInteger: return generator_ConvertLiteralInteger(conversionData);
                case AllSysMLTypes.LiteralString: return generator_ConvertLiteralString(conversionData);
                case AllSysMLTypes.FeatureChainExpression: return generator_ConvertFeatureChainExpression(conversionData);
                case AllSysMLTypes.LiteralExpression: return generator_ConvertLiteralExpression(conversionData);
                case AllSysMLTypes.LiteralInfinity: return generator_ConvertLiteralInfinity(conversionData);
                case AllSysMLTypes.BooleanExpression: return generator_ConvertBooleanExpression(conversionData);
                case AllSysMLTypes.ReturnParameterMembership: return generator_ConvertReturnParameterMembership(conversionData);
                case AllSysMLTypes.Expression: return generator_ConvertExpression(conversionData);
                case AllSysMLTypes.Predicate: return generator_ConvertPredicate(conversionData);
                case AllSysMLTypes.Invariant: return generator_ConvertInvariant(conversionData);
                case AllSysMLTypes.ResultExpressionMembership: return generator_ConvertResultExpressionMembership(conversionData);
                case AllSysMLTypes.Function: return generator_ConvertFunction(conversionData);
                case AllSysMLTypes.Structure: return generator_ConvertStructure(conversionData);
                case AllSysMLTypes.MultiplicityRange: return generator_ConvertMultiplicityRange(conversionData);
                case AllSysMLTypes.FeatureValue: return generator_ConvertFeatureValue(conversionData);
                case AllSysMLTypes.Class: return generator_ConvertClass(conversionData);
                case AllSysMLTypes.DataType: return generator_ConvertDataType(conversionData);
                // BindingConnector, Connector and Succession each call only their own method. The
                // switch does not run generator_ConvertConnector first, so, for example, the
                // BindingConnector result depends on generator_ConvertBindingConnector alone.
                case AllSysMLTypes.BindingConnector: return generator_ConvertBindingConnector(conversionData);
                case AllSysMLTypes.Connector: return generator_ConvertConnector(conversionData);
                case AllSysMLTypes.Succession: return generator_ConvertSuccession(conversionData);
                case AllSysMLTypes.Step: return generator_ConvertStep(conversionData);
                case AllSysMLTypes.Behavior: return generator_ConvertBehavior(conversionData);
                case AllSysMLTypes.ParameterMembership: return generator_ConvertParameterMembership(conversionData);
                // AssociationStructure and Association map to separate methods. The
                // AssociationStructure case calls only its own method, so this switch does not run
                // the Association conversion for it.
                case AllSysMLTypes.AssociationStructure: return generator_ConvertAssociationStructure(conversionData);
                case AllSysMLTypes.Association: return generator_ConvertAssociation(conversionData);
                case AllSysMLTypes.Package: return generator_ConvertPackage(conversionData);
                // LibraryPackage likewise gets only generator_ConvertLibraryPackage and not the
                // Package conversion before it.
                case AllSysMLTypes.LibraryPackage: return generator_ConvertLibraryPackage(conversionData);
                // Every kind from ElementFilterMembership through MetadataDefinition goes to one
                // Convert_SM_V2_ method whose name is the kind's name split by underscores, and
                // that method's result is returned directly.
                case AllSysMLTypes.ElementFilterMembership: return Convert_SM_V2_Element_Filter_Membership(conversionData);
                case AllSysMLTypes.Metaclass: return Convert_SM_V2_Metaclass(conversionData);
                case AllSysMLTypes.MetadataFeature: return Convert_SM_V2_Metadata_Feature(conversionData);
                case AllSysMLTypes.Flow: return Convert_SM_V2_Flow(conversionData);
                case AllSysMLTypes.FlowEnd: return Convert_SM_V2_Flow_End(conversionData);
                case AllSysMLTypes.PayloadFeature: return Convert_SM_V2_Payload_Feature(conversionData);
                case AllSysMLTypes.Interaction: return Convert_SM_V2_Interaction(conversionData);
                case AllSysMLTypes.SuccessionFlow: return Convert_SM_V2_Succession_Flow(conversionData);
                case AllSysMLTypes.Multiplicity: return Convert_SM_V2_Multiplicity(conversionData);
                case AllSysMLTypes.Specialization: return Convert_SM_V2_Specialization(conversionData);
                case AllSysMLTypes.FeatureMembership: return Convert_SM_V2_Feature_Membership(conversionData);
                // Type, Classifier and Feature here call Convert_SM_V2_Type,
                // Convert_SM_V2_Classifier and Convert_SM_V2_Feature. These are different methods
                // from the Convert_Type and Convert_Feature steps used in the expression chains
                // above, so editing one set does not change the other.
                case AllSysMLTypes.Type: return Convert_SM_V2_Type(conversionData);
                case AllSysMLTypes.Intersecting: return Convert_SM_V2_Intersecting(conversionData);
                case AllSysMLTypes.Conjugation: return Convert_SM_V2_Conjugation(conversionData);
                case AllSysMLTypes.Differencing: return Convert_SM_V2_Differencing(conversionData);
                case AllSysMLTypes.Unioning: return Convert_SM_V2_Unioning(conversionData);
                case AllSysMLTypes.Disjoining: return Convert_SM_V2_Disjoining(conversionData);
                case AllSysMLTypes.Classifier: return Convert_SM_V2_Classifier(conversionData);
                case AllSysMLTypes.Subclassification: return Convert_SM_V2_Subclassification(conversionData);
                case AllSysMLTypes.FeatureTyping: return Convert_SM_V2_Feature_Typing(conversionData);
                case AllSysMLTypes.EndFeatureMembership: return Convert_SM_V2_End_Feature_Membership(conversionData);
                case AllSysMLTypes.TypeFeaturing: return Convert_SM_V2_Type_Featuring(conversionData);
                case AllSysMLTypes.Subsetting: return Convert_SM_V2_Subsetting(conversionData);
                case AllSysMLTypes.CrossSubsetting: return Convert_SM_V2_Cross_Subsetting(conversionData);
                case AllSysMLTypes.Redefinition: return Convert_SM_V2_Redefinition(conversionData);
                case AllSysMLTypes.FeatureChaining: return Convert_SM_V2_Feature_Chaining(conversionData);
                case AllSysMLTypes.FeatureInverting: return Convert_SM_V2_Feature_Inverting(conversionData);
                case AllSysMLTypes.Feature: return Convert_SM_V2_Feature(conversionData);
                case AllSysMLTypes.ReferenceSubsetting: return Convert_SM_V2_Reference_Subsetting(conversionData);
                case AllSysMLTypes.AnnotatingElement: return Convert_SM_V2_Annotating_Element(conversionData);
                // Comment and Documentation have separate cases, so this switch does not send a
                // Documentation element through Convert_SM_V2_Comment.
                case AllSysMLTypes.Comment: return Convert_SM_V2_Comment(conversionData);
                case AllSysMLTypes.Annotation: return Convert_SM_V2_Annotation(conversionData);
                case AllSysMLTypes.Documentation: return Convert_SM_V2_Documentation(conversionData);
                case AllSysMLTypes.TextualRepresentation: return Convert_SM_V2_Textual_Representation(conversionData);
                case AllSysMLTypes.MembershipImport: return Convert_SM_V2_Membership_Import(conversionData);
                case AllSysMLTypes.Import: return Convert_SM_V2_Import(conversionData);
                case AllSysMLTypes.OwningMembership: return Convert_SM_V2_Owning_Membership(conversionData);
                case AllSysMLTypes.NamespaceImport: return Convert_SM_V2_Namespace_Import(conversionData);
                case AllSysMLTypes.Namespace: return Convert_SM_V2_Namespace(conversionData);
                case AllSysMLTypes.Membership: return Convert_SM_V2_Membership(conversionData);
                // Element and Relationship have cases of their own. Convert_SM_V2_Element is a
                // different method from the Convert_SysMLElement step that opens every expression
                // chain.
                case AllSysMLTypes.Element: return Convert_SM_V2_Element(conversionData);
                case AllSysMLTypes.Relationship: return Convert_SM_V2_Relationship(conversionData);
                case AllSysMLTypes.Dependency: return Convert_SM_V2_Dependency(conversionData);
                case AllSysMLTypes.VerificationCaseUsage: return Convert_SM_V2_Verification_Case_Usage(conversionData);
                case AllSysMLTypes.VerificationCaseDefinition: return Convert_SM_V2_Verification_Case_Definition(conversionData);
                case AllSysMLTypes.RequirementVerificationMembership: return Convert_SM_V2_Requirement_Verification_Membership(conversionData);
                case AllSysMLTypes.MetadataDefinition: return Convert_SM_V2_Metadata_Definition(conversionData);
                // Every kind from MetadataUsage through StateUsage goes to one TryConvert_ method,
                // and its bool is passed back unchanged, as in every other single-method case.
                case AllSysMLTypes.MetadataUsage: return TryConvert_MetadataUsage(conversionData);
                case AllSysMLTypes.OccurrenceDefinition: return TryConvert_OccurrenceDefinition(conversionData);
                case AllSysMLTypes.OccurrenceUsage: return TryConvert_OccurrenceUsage(conversionData);
                case AllSysMLTypes.EventOccurrenceUsage: return TryConvert_EventOccurrenceUsage(conversionData);
                case AllSysMLTypes.AssignmentActionUsage: return TryConvert_AssignmentActionUsage(conversionData);
                case AllSysMLTypes.TriggerInvocationExpression: return TryConvert_TriggerInvocationExpression(conversionData);
                case AllSysMLTypes.SendActionUsage: return TryConvert_SendActionUsage(conversionData);
                case AllSysMLTypes.ActionDefinition: return TryConvert_ActionDefinition(conversionData);
                case AllSysMLTypes.WhileLoopActionUsage: return TryConvert_WhileLoopActionUsage(conversionData);
                case AllSysMLTypes.PerformActionUsage: return TryConvert_PerformActionUsage(conversionData);
                case AllSysMLTypes.ForLoopActionUsage: return TryConvert_ForLoopActionUsage(conversionData);
                case AllSysMLTypes.ActionUsage: return TryConvert_ActionUsage(conversionData);
                case AllSysMLTypes.TerminateActionUsage: return TryConvert_TerminateActionUsage(conversionData);
                case AllSysMLTypes.AcceptActionUsage: return TryConvert_AcceptActionUsage(conversionData);
                case AllSysMLTypes.DecisionNode: return TryConvert_DecisionNode(conversionData);
                case AllSysMLTypes.IfActionUsage: return TryConvert_IfActionUsage(conversionData);
                case AllSysMLTypes.MergeNode: return TryConvert_MergeNode(conversionData);
                case AllSysMLTypes.JoinNode: return TryConvert_JoinNode(conversionData);
                case AllSysMLTypes.LoopActionUsage: return TryConvert_LoopActionUsage(conversionData);
                case AllSysMLTypes.ForkNode: return TryConvert_ForkNode(conversionData);
                // ControlNode has its own case. The DecisionNode, MergeNode, JoinNode and ForkNode
                // cases above call only their own TryConvert_ method, never
                // TryConvert_ControlNode.
                case AllSysMLTypes.ControlNode: return TryConvert_ControlNode(conversionData);
                case AllSysMLTypes.StateSubactionMembership: return TryConvert_StateSubactionMembership(conversionData);
                case AllSysMLTypes.StateUsage: return TryConvert_StateUsage(conversionData);
                // Every kind from TransitionFeatureMembership through MembershipExpose calls one
                // ConvertAll_ method, again a single call per kind whose result is returned.
                case AllSysMLTypes.TransitionFeatureMembership: return ConvertAll_TransitionFeatureMembership(conversionData);
                case AllSysMLTypes.StateDefinition: return ConvertAll_StateDefinition(conversionData);
                case AllSysMLTypes.ExhibitStateUsage: return ConvertAll_ExhibitStateUsage(conversionData);
                case AllSysMLTypes.TransitionUsage: return ConvertAll_TransitionUsage(conversionData);
                case AllSysMLTypes.CaseDefinition: return ConvertAll_CaseDefinition(conversionData);
                case AllSysMLTypes.CaseUsage: return ConvertAll_CaseUsage(conversionData);
                case AllSysMLTypes.ObjectiveMembership: return ConvertAll_ObjectiveMembership(conversionData);
                case AllSysMLTypes.ConcernDefinition: return ConvertAll_ConcernDefinition(conversionData);
                case AllSysMLTypes.ActorMembership: return ConvertAll_ActorMembership(conversionData);
                case AllSysMLTypes.SubjectMembership: return ConvertAll_SubjectMembership(conversionData);
                case AllSysMLTypes.RequirementUsage: return ConvertAll_RequirementUsage(conversionData);
                case AllSysMLTypes.StakeholderMembership: return ConvertAll_StakeholderMembership(conversionData);
                case AllSysMLTypes.RequirementDefinition: return ConvertAll_RequirementDefinition(conversionData);
                case AllSysMLTypes.FramedConcernMembership: return ConvertAll_FramedConcernMembership(conversionData);
                case AllSysMLTypes.SatisfyRequirementUsage: return ConvertAll_SatisfyRequirementUsage(conversionData);
                case AllSysMLTypes.ConcernUsage: return ConvertAll_ConcernUsage(conversionData);
                case AllSysMLTypes.RequirementConstraintMembership: return ConvertAll_RequirementConstraintMembership(conversionData);
                case AllSysMLTypes.AttributeDefinition: return ConvertAll_AttributeDefinition(conversionData);
                case AllSysMLTypes.AttributeUsage: return ConvertAll_AttributeUsage(conversionData);
                case AllSysMLTypes.ViewpointDefinition: return ConvertAll_ViewpointDefinition(conversionData);
                case AllSysMLTypes.MembershipExpose: return ConvertAll_MembershipExpose(conversionData);
                // Every kind from ViewUsage through PartUsage calls one method whose name ends in
                // Chain. Unlike the expression cases at the top, no steps are joined with && in
                // this switch for these kinds.
                case AllSysMLTypes.ViewUsage: return ConvertViewUsageChain(conversionData);
                case AllSysMLTypes.RenderingDefinition: return ConvertRenderingDefinitionChain(conversionData);
                case AllSysMLTypes.RenderingUsage: return ConvertRenderingUsageChain(conversionData);
                case AllSysMLTypes.Expose: return ConvertExposeChain(conversionData);
                case AllSysMLTypes.NamespaceExpose: return ConvertNamespaceExposeChain(conversionData);
                case AllSysMLTypes.ViewRenderingMembership: return ConvertViewRenderingMembershipChain(conversionData);
                case AllSysMLTypes.ViewpointUsage: return ConvertViewpointUsageChain(conversionData);
                case AllSysMLTypes.ViewDefinition: return ConvertViewDefinitionChain(conversionData);
                case AllSysMLTypes.AssertConstraintUsage: return ConvertAssertConstraintUsageChain(conversionData);
                case AllSysMLTypes.ConstraintDefinition: return ConvertConstraintDefinitionChain(conversionData);
                case AllSysMLTypes.ConstraintUsage: return ConvertConstraintUsageChain(conversionData);
                case AllSysMLTypes.BindingConnectorAsUsage: return ConvertBindingConnectorAsUsageChain(conversionData);
                case AllSysMLTypes.ConnectionDefinition: return ConvertConnectionDefinitionChain(conversionData);
                case AllSysMLTypes.ConnectionUsage: return ConvertConnectionUsageChain(conversionData);
                case AllSysMLTypes.ConnectorAsUsage: return ConvertConnectorAsUsageChain(conversionData);
                case AllSysMLTypes.SuccessionAsUsage: return ConvertSuccessionAsUsageChain(conversionData);
                case AllSysMLTypes.PortConjugation: return ConvertPortConjugationChain(conversionData);
                case AllSysMLTypes.ConjugatedPortTyping: return ConvertConjugatedPortTypingChain(conversionData);
                case AllSysMLTypes.ConjugatedPortDefinition: return ConvertConjugatedPortDefinitionChain(conversionData);
                case AllSysMLTypes.PortUsage: return ConvertPortUsageChain(conversionData);
                case AllSysMLTypes.PortDefinition: return ConvertPortDefinitionChain(conversionData);
                case AllSysMLTypes.PartUsage: return ConvertPartUsageChain(conversionData);
                // Every kind from PartDefinition through EnumerationDefinition calls one
                // ConvertSet method.
                case AllSysMLTypes.PartDefinition: return ConvertSetPartDefinition(conversionData);
                case AllSysMLTypes.FlowUsage: return ConvertSetFlowUsage(conversionData);
                case AllSysMLTypes.SuccessionFlowUsage: return ConvertSetSuccessionFlowUsage(conversionData);
                case AllSysMLTypes.FlowDefinition: return ConvertSetFlowDefinition(conversionData);
                case AllSysMLTypes.CalculationDefinition: return ConvertSetCalculationDefinition(conversionData);
                case AllSysMLTypes.CalculationUsage: return ConvertSetCalculationUsage(conversionData);
                case AllSysMLTypes.InterfaceUsage: return ConvertSetInterfaceUsage(conversionData);
                case AllSysMLTypes.InterfaceDefinition: return ConvertSetInterfaceDefinition(conversionData);
                case AllSysMLTypes.AnalysisCaseDefinition: return ConvertSetAnalysisCaseDefinition(conversionData);
                case AllSysMLTypes.AnalysisCaseUsage: return ConvertSetAnalysisCaseUsage(conversionData);
                case AllSysMLTypes.AllocationDefinition: return ConvertSetAllocationDefinition(conversionData);
                case AllSysMLTypes.AllocationUsage: return ConvertSetAllocationUsage(conversionData);
                case AllSysMLTypes.VariantMembership: return ConvertSetVariantMembership(conversionData);
                // The general kinds Definition and Usage have cases too, so an element whose kind
                // is plain Definition or Usage gets a converter instead of the default false.
                case AllSysMLTypes.Definition: return ConvertSetDefinition(conversionData);
                case AllSysMLTypes.ReferenceUsage: return ConvertSetReferenceUsage(conversionData);
                case AllSysMLTypes.Usage: return ConvertSetUsage(conversionData);
                case AllSysMLTypes.EnumerationUsage: return ConvertSetEnumerationUsage(conversionData);
                case AllSysMLTypes.EnumerationDefinition: return ConvertSetEnumerationDefinition(conversionData);
                // Every kind from ItemDefinition through UseCaseUsage calls a
                // GoDownHierarchyParents_ method whose suffix names a metaclass (Element, Feature,
                // PerformActionUsage, ActionUsage, Usage), and returns that method's result.
                case AllSysMLTypes.ItemDefinition: return GoDownHierarchyParents_Element(conversionData);
                case AllSysMLTypes.ItemUsage: return GoDownHierarchyParents_Feature(conversionData);
                case AllSysMLTypes.IncludeUseCaseUsage: return GoDownHierarchyParents_PerformActionUsage(conversionData);
                case AllSysMLTypes.UseCaseDefinition: return GoDownHierarchyParents_ActionUsage(conversionData);
                case AllSysMLTypes.UseCaseUsage: return GoDownHierarchyParents_Usage(conversionData);
                // Kinds without a case end up here, including any enum member added without a
                // matching case. To the caller, this false looks the same as a false from a failed
                // conversion step, so the return value alone cannot tell an unhandled kind from a
                // failed one.
                default: return false;
            }
        }
    }
}

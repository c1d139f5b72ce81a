using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
        /// <summary>
        /// The &amp;&amp; chain short-circuits. The first level that returns false stops the chain,
        /// later levels are never called, and the method returns false. Levels that ran before the
        /// failure are not undone here.
        /// </summary>
        private bool ConvertAll_TransitionFeatureMembership(T iup) 
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_TransitionFeatureMembership(iup))  return true; return false; }

        /// <summary>
        /// The levels do not run base-first here: Definition and OccurrenceDefinition come before
        /// SysMLElement. Because &amp;&amp; short-circuits, reordering the chain changes which
        /// levels have already run when a later one fails.
        /// </summary>
        private bool ConvertAll_StateDefinition(T iup)
        { if (Convert_Definition(iup) && Convert_OccurrenceDefinition(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_Class(iup) && Convert_Behavior(iup) && Convert_ActionDefinition(iup) && Convert_StateDefinition(iup))  return true; return false; }

        /// <summary>
        /// EventOccurrenceUsage and PerformActionUsage run before the Usage and SysMLElement
        /// levels. The chain ends with ActionUsage, StateUsage and ExhibitStateUsage.
        /// </summary>
        private bool ConvertAll_ExhibitStateUsage(T iup)
        { if (Convert_EventOccurrenceUsage(iup) && Convert_PerformActionUsage(iup) && Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_ActionUsage(iup) && Convert_StateUsage(iup) && Convert_ExhibitStateUsage(iup))  return true; return false; }

        private bool ConvertAll_TransitionUsage(T iup)
        { if (Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_ActionUsage(iup) && Convert_TransitionUsage(iup))  return true; return false; }

        /// <summary>
        /// ActionDefinition runs before SysMLElement. The final three levels are Function,
        /// CalculationDefinition and CaseDefinition.
        /// </summary>
        private bool ConvertAll_CaseDefinition(T iup)
        { if (Convert_Definition(iup) && Convert_OccurrenceDefinition(iup) && Convert_ActionDefinition(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_Class(iup) && Convert_Behavior(iup) && Convert_Function(iup) && Convert_CalculationDefinition(iup) && Convert_CaseDefinition(iup))  return true; return false; }

        /// <summary>
        /// ActionUsage runs before SysMLElement. The calculation levels (Expression,
        /// CalculationUsage) run after Step.
        /// </summary>
        private bool ConvertAll_CaseUsage(T iup)
        { if (Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_ActionUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_Expression(iup) && Convert_CalculationUsage(iup) && Convert_CaseUsage(iup))  return true; return false; }

        private bool ConvertAll_ObjectiveMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_ObjectiveMembership(iup))  return true; return false; }

        /// <summary>
        /// This chain is the RequirementDefinition chain with ConcernDefinition added at the end.
        /// Keep the shared prefix in the same order in both methods, or the two kinds will stop at
        /// different levels on the same failure.
        /// </summary>
        private bool ConvertAll_ConcernDefinition(T iup)
        { if (Convert_Behavior(iup) && Convert_Function(iup) && Convert_Predicate(iup) && Convert_Class(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_Definition(iup) && Convert_OccurrenceDefinition(iup) && Convert_ConstraintDefinition(iup) && Convert_RequirementDefinition(iup) && Convert_ConcernDefinition(iup))  return true; return false; }

        /// <summary>
        /// The ActorMembership, SubjectMembership and StakeholderMembership chains share the same
        /// first six levels, up to ParameterMembership. They differ only in the final call.
        /// </summary>
        private bool ConvertAll_ActorMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_ParameterMembership(iup) && Convert_ActorMembership(iup))  return true; return false; }

        private bool ConvertAll_SubjectMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_ParameterMembership(iup) && Convert_SubjectMembership(iup))  return true; return false; }

        private bool ConvertAll_RequirementUsage(T iup)
        { if (Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_Expression(iup) && Convert_BooleanExpression(iup) && Convert_ConstraintUsage(iup) && Convert_RequirementUsage(iup))  return true; return false; }

        private bool ConvertAll_StakeholderMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_ParameterMembership(iup) && Convert_StakeholderMembership(iup))  return true; return false; }

        private bool ConvertAll_RequirementDefinition(T iup)
        { if (Convert_Behavior(iup) && Convert_Function(iup) && Convert_Predicate(iup) && Convert_Class(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_Definition(iup) && Convert_OccurrenceDefinition(iup) && Convert_ConstraintDefinition(iup) && Convert_RequirementDefinition(iup))  return true; return false; }

        /// <summary>
        /// RequirementConstraintMembership runs before FramedConcernMembership. If it fails, the
        /// framed-concern level is never reached.
        /// </summary>
        private bool ConvertAll_FramedConcernMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_RequirementConstraintMembership(iup) && Convert_FramedConcernMembership(iup))  return true; return false; }

        /// <summary>
        /// This is the longest chain, with fourteen levels. Invariant and AssertConstraintUsage run
        /// first, before SysMLElement. A false result may come from any of the fourteen levels, so
        /// one boolean does not show which level failed.
        /// </summary>
        private bool ConvertAll_SatisfyRequirementUsage(T iup)
        { if (Convert_Invariant(iup) && Convert_AssertConstraintUsage(iup) && Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_Expression(iup) && Convert_BooleanExpression(iup) && Convert_ConstraintUsage(iup) && Convert_RequirementUsage(iup) && Convert_SatisfyRequirementUsage(iup))  return true; return false; }

        private bool ConvertAll_ConcernUsage(T iup)
        { if (Convert_Usage(iup) && Convert_OccurrenceUsage(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Step(iup) && Convert_Expression(iup) && Convert_BooleanExpression(iup) && Convert_ConstraintUsage(iup) && Convert_RequirementUsage(iup) && Convert_ConcernUsage(iup))  return true; return false; }

        private bool ConvertAll_RequirementConstraintMembership(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Membership(iup) && Convert_OwningMembership(iup) && Convert_FeatureMembership(iup) && Convert_RequirementConstraintMembership(iup))  return true; return false; }

        /// <summary>
        /// AttributeDefinition goes through DataType, not OccurrenceDefinition or Class.
        /// </summary>
        private bool ConvertAll_AttributeDefinition(T iup)
        { if (Convert_Definition(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_DataType(iup) && Convert_AttributeDefinition(iup))  return true; return false; }

        /// <summary>
        /// AttributeUsage is the only usage chain here that starts at SysMLElement. Usage runs
        /// after Feature.
        /// </summary>
        private bool ConvertAll_AttributeUsage(T iup)
        { if (Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Feature(iup) && Convert_Usage(iup) && Convert_AttributeUsage(iup))  return true; return false; }

        /// <summary>
        /// This uses the same prefix as RequirementDefinition, ending in ViewpointDefinition
        /// instead of ConcernDefinition.
        /// </summary>
        private bool ConvertAll_ViewpointDefinition(T iup)
        { if (Convert_Behavior(iup) && Convert_Function(iup) && Convert_Predicate(iup) && Convert_Class(iup) && Convert_SysMLElement(iup) && Convert_Namespace(iup) && Convert_Type(iup) && Convert_Classifier(iup) && Convert_Definition(iup) && Convert_OccurrenceDefinition(iup) && Convert_ConstraintDefinition(iup) && Convert_RequirementDefinition(iup) && Convert_ViewpointDefinition(iup))  return true; return false; }

        /// <summary>
        /// Expose runs before SysMLElement and Relationship. The remaining levels follow the import
        /// path: Import, MembershipImport, then MembershipExpose.
        /// </summary>
        private bool ConvertAll_MembershipExpose(T iup)
        { if (Convert_Expose(iup) && Convert_SysMLElement(iup) && Convert_Relationship(iup) && Convert_Import(iup) && Convert_MembershipImport(iup) && Convert_MembershipExpose(iup))  return true; return false; }
    }
}

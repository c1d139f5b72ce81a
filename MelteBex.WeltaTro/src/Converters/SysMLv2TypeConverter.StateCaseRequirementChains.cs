/*
 * Runs a fixed sequence of Convert_ steps on one element of type T for each of several SysML v2
 * element kinds: states, transitions, cases, requirements, concerns, attributes, viewpoints and
 * exposes. Each ConvertAll_ method joins its steps with &&, so they run left to right. The first
 * step that returns false stops the chain and the method returns false; true comes back only when
 * every step succeeded. Steps are shared across methods: Convert_SysMLElement is in every chain,
 * and the membership kinds reuse the Relationship, Membership, OwningMembership and
 * FeatureMembership steps. Nothing here undoes earlier steps when a later one fails.
 */
using MelteBex.DataModels.MySysML2;

namespace MelteBex.WeltaTro.Converters
{
    public partial class SysMLv2TypeConverter<T> : ConverterBase where T : class
    {
        /// <summary>
        /// The five shared membership steps come first and the transition-specific step last, so
        /// Convert_TransitionFeatureMembership runs only after all of them have returned true.
        /// </summary>
        private bool ConvertAll_TransitionFeatureMembership(T element) 
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_TransitionFeatureMembership(element))  return true; return false; }

        /// <summary>
        /// Definition and OccurrenceDefinition run before Convert_SysMLElement here, so the order
        /// is not strictly general to specific. Reordering changes which steps get skipped when one
        /// fails.
        /// </summary>
        private bool ConvertAll_StateDefinition(T element)
        { if (Convert_Definition(element) && Convert_OccurrenceDefinition(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_Class(element) && Convert_Behavior(element) && Convert_ActionDefinition(element) && Convert_StateDefinition(element))  return true; return false; }

        /// <summary>
        /// The event occurrence and perform-action steps lead this chain, ahead of the generic
        /// Usage and SysMLElement steps. For example, if Convert_PerformActionUsage returns false,
        /// none of the ten later steps is called, Convert_ExhibitStateUsage included.
        /// </summary>
        private bool ConvertAll_ExhibitStateUsage(T element)
        { if (Convert_EventOccurrenceUsage(element) && Convert_PerformActionUsage(element) && Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_ActionUsage(element) && Convert_StateUsage(element) && Convert_ExhibitStateUsage(element))  return true; return false; }

        /// <summary>
        /// Shares the action-usage steps with the exhibit-state chain but ends at
        /// Convert_TransitionUsage, with no StateUsage step.
        /// </summary>
        private bool ConvertAll_TransitionUsage(T element)
        { if (Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_ActionUsage(element) && Convert_TransitionUsage(element))  return true; return false; }

        /// <summary>
        /// Adds Function and CalculationDefinition on top of the action-definition steps before the
        /// case-specific step.
        /// </summary>
        private bool ConvertAll_CaseDefinition(T element)
        { if (Convert_Definition(element) && Convert_OccurrenceDefinition(element) && Convert_ActionDefinition(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_Class(element) && Convert_Behavior(element) && Convert_Function(element) && Convert_CalculationDefinition(element) && Convert_CaseDefinition(element))  return true; return false; }

        /// <summary>
        /// Expression and CalculationUsage run between Step and CaseUsage, in the same position the
        /// definition side gives its calculation steps.
        /// </summary>
        private bool ConvertAll_CaseUsage(T element)
        { if (Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_ActionUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_Expression(element) && Convert_CalculationUsage(element) && Convert_CaseUsage(element))  return true; return false; }

        private bool ConvertAll_ObjectiveMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_ObjectiveMembership(element))  return true; return false; }

        /// <summary>
        /// Contains the full step list of ConvertAll_RequirementDefinition and appends
        /// Convert_ConcernDefinition. The two lists are written out separately, so a change to the
        /// shared steps has to be made in both, and likewise for ConvertAll_ViewpointDefinition.
        /// </summary>
        private bool ConvertAll_ConcernDefinition(T element)
        { if (Convert_Behavior(element) && Convert_Function(element) && Convert_Predicate(element) && Convert_Class(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_Definition(element) && Convert_OccurrenceDefinition(element) && Convert_ConstraintDefinition(element) && Convert_RequirementDefinition(element) && Convert_ConcernDefinition(element))  return true; return false; }

        /// <summary>
        /// Actor, subject and stakeholder memberships add Convert_ParameterMembership after the
        /// five shared membership steps. For example, if Convert_Membership fails,
        /// OwningMembership, FeatureMembership, ParameterMembership and ActorMembership are all
        /// skipped and false is returned.
        /// </summary>
        private bool ConvertAll_ActorMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_ParameterMembership(element) && Convert_ActorMembership(element))  return true; return false; }

        private bool ConvertAll_SubjectMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_ParameterMembership(element) && Convert_SubjectMembership(element))  return true; return false; }

        /// <summary>
        /// Runs Expression and BooleanExpression before ConstraintUsage. ConvertAll_ConcernUsage
        /// and ConvertAll_SatisfyRequirementUsage contain this same run of steps, unbroken, inside
        /// their own chains.
        /// </summary>
        private bool ConvertAll_RequirementUsage(T element)
        { if (Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_Expression(element) && Convert_BooleanExpression(element) && Convert_ConstraintUsage(element) && Convert_RequirementUsage(element))  return true; return false; }

        private bool ConvertAll_StakeholderMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_ParameterMembership(element) && Convert_StakeholderMembership(element))  return true; return false; }

        private bool ConvertAll_RequirementDefinition(T element)
        { if (Convert_Behavior(element) && Convert_Function(element) && Convert_Predicate(element) && Convert_Class(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_Definition(element) && Convert_OccurrenceDefinition(element) && Convert_ConstraintDefinition(element) && Convert_RequirementDefinition(element))  return true; return false; }

        /// <summary>
        /// Inserts Convert_RequirementConstraintMembership before the framed-concern step; that
        /// step is also the final one of ConvertAll_RequirementConstraintMembership.
        /// </summary>
        private bool ConvertAll_FramedConcernMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_RequirementConstraintMembership(element) && Convert_FramedConcernMembership(element))  return true; return false; }

        /// <summary>
        /// Invariant and AssertConstraintUsage run first, ahead of the full requirement-usage
        /// sequence. That gives fourteen steps, the longest chain here.
        /// </summary>
        private bool ConvertAll_SatisfyRequirementUsage(T element)
        { if (Convert_Invariant(element) && Convert_AssertConstraintUsage(element) && Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_Expression(element) && Convert_BooleanExpression(element) && Convert_ConstraintUsage(element) && Convert_RequirementUsage(element) && Convert_SatisfyRequirementUsage(element))  return true; return false; }

        private bool ConvertAll_ConcernUsage(T element)
        { if (Convert_Usage(element) && Convert_OccurrenceUsage(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Step(element) && Convert_Expression(element) && Convert_BooleanExpression(element) && Convert_ConstraintUsage(element) && Convert_RequirementUsage(element) && Convert_ConcernUsage(element))  return true; return false; }

        private bool ConvertAll_RequirementConstraintMembership(T element)
        { if (Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Membership(element) && Convert_OwningMembership(element) && Convert_FeatureMembership(element) && Convert_RequirementConstraintMembership(element))  return true; return false; }

        /// <summary>
        /// Unlike the other definition chains, this one has no OccurrenceDefinition step and uses
        /// Convert_DataType where the others have Class and Behavior.
        /// </summary>
        private bool ConvertAll_AttributeDefinition(T element)
        { if (Convert_Definition(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_DataType(element) && Convert_AttributeDefinition(element))  return true; return false; }

        /// <summary>
        /// The shortest usage chain at six steps, and the only usage chain without an
        /// OccurrenceUsage step.
        /// </summary>
        private bool ConvertAll_AttributeUsage(T element)
        { if (Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Feature(element) && Convert_Usage(element) && Convert_AttributeUsage(element))  return true; return false; }

        private bool ConvertAll_ViewpointDefinition(T element)
        { if (Convert_Behavior(element) && Convert_Function(element) && Convert_Predicate(element) && Convert_Class(element) && Convert_SysMLElement(element) && Convert_Namespace(element) && Convert_Type(element) && Convert_Classifier(element) && Convert_Definition(element) && Convert_OccurrenceDefinition(element) && Convert_ConstraintDefinition(element) && Convert_RequirementDefinition(element) && Convert_ViewpointDefinition(element))  return true; return false; }

        /// <summary>
        /// Starts with Convert_Expose and then runs the Import and MembershipImport steps instead
        /// of the membership steps, so Convert_MembershipExpose is reached only after all of them
        /// succeed.
        /// </summary>
        private bool ConvertAll_MembershipExpose(T element)
        { if (Convert_Expose(element) && Convert_SysMLElement(element) && Convert_Relationship(element) && Convert_Import(element) && Convert_MembershipImport(element) && Convert_MembershipExpose(element))  return true; return false; }
    }
}

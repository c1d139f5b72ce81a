/*
 * Configures comparison for requirement usages. It registers the requirement identifier for
 * diffing and excludes eight members, including text, constraints, parameters and the requirement
 * definition.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RequirementUsageDiffRule : AbstractDiffRule<IMyRequirementUsage>
{
    public RequirementUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // The identifier is the only registered property, as in the requirement definition rule,
        // which also compares only its identifier.
        AddPropertyDiff(nameof(IMyRequirementUsage.ReqId), o => o.ReqId);
        IgnoreProperty(nameof(IMyRequirementUsage.Text), "We don't diff derived properties");
        // The requirement definition is the one exclusion this rule has beyond the definition
        // rule's seven; the remaining exclusions appear in a different order.
        IgnoreProperty(nameof(IMyRequirementUsage.RequirementDefinition), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.RequiredConstraint), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.AssumedConstraint), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.SubjectParameter), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.FramedConcern), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.ActorParameter), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementUsage.StakeholderParameter), "We don't diff derived properties");
    }
}

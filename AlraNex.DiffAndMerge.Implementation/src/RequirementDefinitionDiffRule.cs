/*
 * Configures comparison for requirement definitions. The requirement identifier is the one
 * property registered for diffing, while text, parameters, constraints and framed concerns are
 * excluded with the shared reason.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class RequirementDefinitionDiffRule : AbstractDiffRule<IMyRequirementDefinition>
{
    public RequirementDefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // The identifier is compared directly through its selector, unlike the text, which is
        // excluded below.
        AddPropertyDiff(nameof(IMyRequirementDefinition.ReqId), o => o.ReqId);
        IgnoreProperty(nameof(IMyRequirementDefinition.Text), "We don't diff derived properties");
        // Seven members are excluded here in all. The requirement usage rule excludes the same
        // seven plus the requirement definition, so keep both lists in mind when changing either.
        IgnoreProperty(nameof(IMyRequirementDefinition.SubjectParameter), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementDefinition.ActorParameter), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementDefinition.StakeholderParameter), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementDefinition.AssumedConstraint), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementDefinition.RequiredConstraint), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyRequirementDefinition.FramedConcern), "We don't diff derived properties");
    }
}

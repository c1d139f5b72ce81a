/*
 * Configures satisfy-requirement usages so that neither the satisfied requirement nor the
 * satisfying feature is diffed. No property is registered for comparison, only these two
 * exclusions.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SatisfyRequirementUsageDiffRule : AbstractDiffRule<IMySatisfyRequirementUsage>
{
    public SatisfyRequirementUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMySatisfyRequirementUsage.SatisfiedRequirement), "We don't diff derived properties");
        IgnoreProperty(nameof(IMySatisfyRequirementUsage.SatisfyingFeature), "We don't diff derived properties");
    }
}

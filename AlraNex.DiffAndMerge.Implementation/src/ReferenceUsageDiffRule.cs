/*
 * Excludes the reference flag of reference usages from diffing, the one property this constructor
 * handles, using the same reason string as the other rules.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class ReferenceUsageDiffRule : AbstractDiffRule<IMyReferenceUsage>
{
    public ReferenceUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyReferenceUsage.IsReference), "We don't diff derived properties");
    }
}

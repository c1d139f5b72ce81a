/*
 * Configures the diff rule for perform-action usages. It excludes only the performed action and
 * passes the logger factory unchanged to the base rule's constructor.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PerformActionUsageDiffRule : AbstractDiffRule<IMyPerformActionUsage>
{
    public PerformActionUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyPerformActionUsage.PerformedAction), "We don't diff derived properties");
    }
}

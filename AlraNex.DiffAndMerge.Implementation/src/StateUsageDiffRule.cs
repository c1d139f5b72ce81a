/*
 * Configures state usage comparison. It registers the parallel flag for diffing and excludes the
 * state definition along with the entry, do and exit actions.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class StateUsageDiffRule : AbstractDiffRule<IMyStateUsage>
{
    public StateUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyStateUsage.IsParallel), o => o.IsParallel);
        // The three action exclusions repeat those in the state definition rule, so check changes
        // to one list against the other.
        IgnoreProperty(nameof(IMyStateUsage.StateDefinition), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateUsage.EntryAction), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateUsage.DoAction), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateUsage.ExitAction), "We don't diff derived properties");
    }
}

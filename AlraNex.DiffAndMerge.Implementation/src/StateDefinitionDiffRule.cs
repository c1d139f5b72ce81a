/*
 * Configures state definition comparison. The parallel flag is registered for diffing, and four
 * members are excluded.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class StateDefinitionDiffRule : AbstractDiffRule<IMyStateDefinition>
{
    public StateDefinitionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyStateDefinition.IsParallel), o => o.IsParallel);
        // These exclusions match the state usage rule's, except that this rule excludes states
        // where the usage excludes its state definition.
        IgnoreProperty(nameof(IMyStateDefinition.State), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateDefinition.EntryAction), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateDefinition.DoAction), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyStateDefinition.ExitAction), "We don't diff derived properties");
    }
}

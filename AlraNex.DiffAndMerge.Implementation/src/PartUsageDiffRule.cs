/*
 * Excludes the part definition of part usages from diffing. The constructor registers nothing
 * beyond passing the logger factory to the base.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PartUsageDiffRule : AbstractDiffRule<IMyPartUsage>
{
    public PartUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyPartUsage.PartDefinition), "We don't diff derived properties");
    }
}

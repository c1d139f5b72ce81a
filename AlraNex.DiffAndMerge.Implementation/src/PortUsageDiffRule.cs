/*
 * Excludes the port definition of port usages from comparison. No property is registered for
 * diffing in this constructor.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class PortUsageDiffRule : AbstractDiffRule<IMyPortUsage>
{
    public PortUsageDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyPortUsage.PortDefinition), "We don't diff derived properties");
    }
}

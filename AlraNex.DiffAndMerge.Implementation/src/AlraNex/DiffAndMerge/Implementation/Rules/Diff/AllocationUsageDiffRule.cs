using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// AllocationDefinition is treated as derived and skipped, and no property is registered for
    /// comparison.
    /// </summary>
    internal sealed class AllocationUsageDiffRule : AbstractDiffRule<IMyAllocationUsage>
    {
        public AllocationUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("AllocationDefinition", "We don't diff derived properties");
        }
    }
}

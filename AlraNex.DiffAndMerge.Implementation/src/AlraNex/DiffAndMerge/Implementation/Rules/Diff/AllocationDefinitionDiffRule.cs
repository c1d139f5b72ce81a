using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Leaves Allocation out because it is derived, and adds nothing for comparison.
    /// </summary>
    internal sealed class AllocationDefinitionDiffRule : AbstractDiffRule<IMyAllocationDefinition>
    {
        public AllocationDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Allocation", "We don't diff derived properties");
        }
    }
}

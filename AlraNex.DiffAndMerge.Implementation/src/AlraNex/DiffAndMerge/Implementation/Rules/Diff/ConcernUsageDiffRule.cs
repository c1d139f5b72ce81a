using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ConcernDefinition is skipped as derived, and no property is registered for comparison.
    /// </summary>
    internal sealed class ConcernUsageDiffRule : AbstractDiffRule<IMyConcernUsage>
    {
        public ConcernUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ConcernDefinition", "We don't diff derived properties");
        }
    }
}

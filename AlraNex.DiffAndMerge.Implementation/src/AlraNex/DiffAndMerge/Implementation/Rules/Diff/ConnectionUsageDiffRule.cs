using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ConnectionDefinition is skipped as derived, and no property is registered for comparison.
    /// </summary>
    internal sealed class ConnectionUsageDiffRule : AbstractDiffRule<IMyConnectionUsage>
    {
        public ConnectionUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ConnectionDefinition", "We don't diff derived properties");
        }
    }
}

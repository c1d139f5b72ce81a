using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ActionDefinition is skipped as derived, and this rule registers no property to compare.
    /// </summary>
    internal sealed class ActionUsageDiffRule : AbstractDiffRule<IMyActionUsage>
    {
        public ActionUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ActionDefinition", "We don't diff derived properties");
        }
    }
}

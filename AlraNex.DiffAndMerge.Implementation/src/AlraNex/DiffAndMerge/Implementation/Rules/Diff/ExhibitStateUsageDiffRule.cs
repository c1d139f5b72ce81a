using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ExhibitedState is ignored as derived, and no property is registered for comparison.
    /// </summary>
    internal sealed class ExhibitStateUsageDiffRule : AbstractDiffRule<IMyExhibitStateUsage>
    {
        public ExhibitStateUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ExhibitedState", "We don't diff derived properties");
        }
    }
}

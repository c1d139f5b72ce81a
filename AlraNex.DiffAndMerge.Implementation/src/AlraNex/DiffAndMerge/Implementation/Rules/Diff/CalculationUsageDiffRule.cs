using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// CalculationDefinition is skipped as derived, mirroring the skip of Calculation in the
    /// definition rule.
    /// </summary>
    internal sealed class CalculationUsageDiffRule : AbstractDiffRule<IMyCalculationUsage>
    {
        public CalculationUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("CalculationDefinition", "We don't diff derived properties");
        }
    }
}

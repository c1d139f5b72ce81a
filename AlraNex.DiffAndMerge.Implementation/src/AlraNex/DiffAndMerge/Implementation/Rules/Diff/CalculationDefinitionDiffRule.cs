using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Calculation is left out as derived, and the usage rule likewise skips CalculationDefinition.
    /// </summary>
    internal sealed class CalculationDefinitionDiffRule : AbstractDiffRule<IMyCalculationDefinition>
    {
        public CalculationDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Calculation", "We don't diff derived properties");
        }
    }
}

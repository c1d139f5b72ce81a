using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Skips both the definition link and ResultExpression, which matches the ResultExpression
    /// entry in the definition rule.
    /// </summary>
    internal sealed class AnalysisCaseUsageDiffRule : AbstractDiffRule<IMyAnalysisCaseUsage>
    {
        public AnalysisCaseUsageDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("AnalysisCaseDefinition", "We don't diff derived properties");
            IgnoreProperty("ResultExpression", "We don't diff derived properties");
        }
    }
}

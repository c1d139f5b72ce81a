using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// ResultExpression is skipped as derived, and the usage rule skips the same name as well.
    /// </summary>
    internal sealed class AnalysisCaseDefinitionDiffRule : AbstractDiffRule<IMyAnalysisCaseDefinition>
    {
        public AnalysisCaseDefinitionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ResultExpression", "We don't diff derived properties");
        }
    }
}

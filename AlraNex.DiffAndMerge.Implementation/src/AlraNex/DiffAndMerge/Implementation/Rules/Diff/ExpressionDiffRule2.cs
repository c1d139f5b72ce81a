using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// IsModelLevelEvaluable, Function and Result are all ignored as derived, and no expression
    /// property is compared here.
    /// </summary>
    internal sealed class ExpressionDiffRule2 : AbstractDiffRule<IMyExpression>
    {
        public ExpressionDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("IsModelLevelEvaluable", "We don't diff derived properties");
            IgnoreProperty("Function", "We don't diff derived properties");
            IgnoreProperty("Result", "We don't diff derived properties");
        }
    }
}

using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Predicate is ignored as derived, and nothing else is listed for this type.
    /// </summary>
    internal sealed class BooleanExpressionDiffRule : AbstractDiffRule<IMyBooleanExpression>
    {
        public BooleanExpressionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("Predicate", "We don't diff derived properties");
        }
    }
}

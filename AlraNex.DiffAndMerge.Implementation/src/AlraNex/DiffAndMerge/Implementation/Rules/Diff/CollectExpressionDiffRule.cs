using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class CollectExpressionDiffRule : AbstractDiffRule<IMyCollectExpression>
    {
        public CollectExpressionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Operator is compared, so a changed operator on a collect expression is reported.
            AddPropertyDiff("Operator", x => x.Operator);
        }
    }
}

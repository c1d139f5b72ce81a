using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class FeatureChainExpressionDiffRule : AbstractDiffRule<IMyFeatureChainExpression>
    {
        public FeatureChainExpressionDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // Operator is compared, as in CollectExpressionDiffRule, while the target feature is
            // skipped as derived.
            AddPropertyDiff("Operator", x => x.Operator);
            IgnoreProperty("TargetFeature", "We don't diff derived properties");
        }
    }
}

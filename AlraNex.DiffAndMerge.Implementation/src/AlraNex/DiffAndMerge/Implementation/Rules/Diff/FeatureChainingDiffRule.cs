using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Both ChainingFeature and FeatureChained are ignored as derived, and no property of the
    /// chaining is compared.
    /// </summary>
    internal sealed class FeatureChainingDiffRule : AbstractDiffRule<IMyFeatureChaining>
    {
        public FeatureChainingDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("ChainingFeature", "We don't diff derived properties");
            IgnoreProperty("FeatureChained", "We don't diff derived properties");
        }
    }
}

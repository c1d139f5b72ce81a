using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// The settable ChainingFeature is compared, while FeatureChained is skipped as derived.
    /// </summary>
    internal sealed class FeatureChainingDiffRule : AbstractDiffRule<IMyFeatureChaining>
    {
        public FeatureChainingDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            AddPropertyDiff("ChainingFeature", x => x.ChainingFeature);
            IgnoreProperty("FeatureChained", "We don't diff derived properties");
        }
    }
}

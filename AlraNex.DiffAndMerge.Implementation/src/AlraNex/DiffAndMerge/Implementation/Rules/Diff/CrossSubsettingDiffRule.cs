using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    internal sealed class CrossSubsettingDiffRule : AbstractDiffRule<IMyCrossSubsetting>
    {
        public CrossSubsettingDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            // CrossedFeature is compared while CrossingFeature is skipped as derived, so only one
            // end is reported.
            AddPropertyDiff("CrossedFeature", x => x.CrossedFeature);
            IgnoreProperty("CrossingFeature", "We don't diff derived properties");
        }
    }
}

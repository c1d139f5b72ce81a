using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Every connector link listed here is ignored as derived and none is compared. This covers the
    /// ends, the association, the source and target features and the default featuring type.
    /// </summary>
    internal sealed class ConnectorDiffRule2 : AbstractDiffRule<IMyConnector>
    {
        public ConnectorDiffRule2(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("RelatedFeature", "We don't diff derived properties");
            IgnoreProperty("Association", "We don't diff derived properties");
            IgnoreProperty("ConnectorEnd", "We don't diff derived properties");
            IgnoreProperty("SourceFeature", "We don't diff derived properties");
            IgnoreProperty("TargetFeature", "We don't diff derived properties");
            IgnoreProperty("DefaultFeaturingType", "We don't diff derived properties");
        }
    }
}

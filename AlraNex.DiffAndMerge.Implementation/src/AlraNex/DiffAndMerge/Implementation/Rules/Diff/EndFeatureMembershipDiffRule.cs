using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// OwnedMemberFeature is ignored as derived, and no property of the membership is compared
    /// here.
    /// </summary>
    internal sealed class EndFeatureMembershipDiffRule : AbstractDiffRule<IMyEndFeatureMembership>
    {
        public EndFeatureMembershipDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("OwnedMemberFeature", "We don't diff derived properties");
        }
    }
}

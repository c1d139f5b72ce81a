using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
    /// <summary>
    /// Only OwnedActorParameter is named here, and it is ignored as derived.
    /// </summary>
    internal sealed class ActorMembershipDiffRule : AbstractDiffRule<IMyActorMembership>
    {
        public ActorMembershipDiffRule(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            IgnoreProperty("OwnedActorParameter", "We don't diff derived properties");
        }
    }
}

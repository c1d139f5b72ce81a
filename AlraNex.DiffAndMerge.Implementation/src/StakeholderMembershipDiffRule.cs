/*
 * Sets up the stakeholder membership diff rule, whose constructor only excludes the owned
 * stakeholder parameter, using the shared derived-property reason string.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class StakeholderMembershipDiffRule : AbstractDiffRule<IMyStakeholderMembership>
{
    public StakeholderMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyStakeholderMembership.OwnedStakeholderParameter), "We don't diff derived properties");
    }
}

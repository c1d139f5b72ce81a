/*
 * Sets up comparison for parameter memberships by excluding the owned member parameter, the single
 * property this constructor names, with the shared reason string.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class ParameterMembershipDiffRule : AbstractDiffRule<IMyParameterMembership>
{
    public ParameterMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyParameterMembership.OwnedMemberParameter), "We don't diff derived properties");
    }
}

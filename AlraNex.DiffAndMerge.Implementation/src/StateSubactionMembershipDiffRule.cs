/*
 * Compares state subaction memberships by their kind value, registered through a selector. The
 * action property is excluded with the shared derived-property reason string.
 */
using System;

using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class StateSubactionMembershipDiffRule : AbstractDiffRule<IMyStateSubactionMembership>
{
    public StateSubactionMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyStateSubactionMembership.Kind), o => o.Kind);
        IgnoreProperty(nameof(IMyStateSubactionMembership.Action), "We don't diff derived properties");
    }
}

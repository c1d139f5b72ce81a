/*
 * Configures the diff rule for objective memberships. The constructor only excludes the owned
 * objective requirement, tagging it with the shared derived-property reason string.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class ObjectiveMembershipDiffRule : AbstractDiffRule<IMyObjectiveMembership>
{
    public ObjectiveMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyObjectiveMembership.OwnedObjectiveRequirement), "We don't diff derived properties");
    }
}

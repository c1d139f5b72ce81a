/*
 * Configures the diff rule for owning memberships. The constructor adds no compared properties and
 * excludes four owned-member properties with the shared reason text.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class OwningMembershipDiffRule : AbstractDiffRule<IMyOwningMembership>
{
    public OwningMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        // The excluded identifier, short name, name and element all describe the owned member
        // rather than the membership itself.
        IgnoreProperty(nameof(IMyOwningMembership.OwnedMemberElementId), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyOwningMembership.OwnedMemberShortName), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyOwningMembership.OwnedMemberName), "We don't diff derived properties");
        IgnoreProperty(nameof(IMyOwningMembership.OwnedMemberElement), "We don't diff derived properties");
    }
}

/*
 * Registers no selector at all for feature memberships. The constructor only names OwningType and
 * OwnedMemberFeature as ignored, so none of their values is read here.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeatureMembership"/> instances.
/// </summary>
internal sealed class FeatureMembershipDiffRule : AbstractDiffRule<IMyFeatureMembership>
{
	public
	FeatureMembershipDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyFeatureMembership.OwningType), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFeatureMembership.OwnedMemberFeature), "We don't diff derived properties");
	}
}

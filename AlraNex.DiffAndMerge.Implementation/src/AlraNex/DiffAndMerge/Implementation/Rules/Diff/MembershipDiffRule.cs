/*
 * Compares a membership's short name, name, visibility and member element through selectors. Its
 * element id and owning namespace are named as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMembership"/> instances.
/// </summary>
internal sealed class MembershipDiffRule : AbstractDiffRule<IMyMembership>
{
	public
	MembershipDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// MemberElementId is ignored, while MemberElement gets a selector at the end. The member
		// is therefore compared through the element reference rather than through its id.
		IgnoreProperty(nameof(IMyMembership.MemberElementId), "We don't diff derived properties");

		AddPropertyDiff(nameof(IMyMembership.MemberShortName), (IMyMembership a) => a.MemberShortName);

		AddPropertyDiff(nameof(IMyMembership.MemberName), (IMyMembership a) => a.MemberName);

		AddPropertyDiff(nameof(IMyMembership.Visibility), (IMyMembership a) => a.Visibility);

		IgnoreProperty(nameof(IMyMembership.MembershipOwningNamespace), "We don't diff derived properties");

		AddPropertyDiff(nameof(IMyMembership.MemberElement), (IMyMembership a) => a.MemberElement);
	}
}

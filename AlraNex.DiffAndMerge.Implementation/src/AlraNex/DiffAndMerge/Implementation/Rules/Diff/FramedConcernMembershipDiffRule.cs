/*
 * Compares the Kind of a framed concern membership through a selector. OwnedConcern and
 * ReferencedConcern are both named as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFramedConcernMembership"/> instances.
/// </summary>
internal sealed class FramedConcernMembershipDiffRule : AbstractDiffRule<IMyFramedConcernMembership>
{
	public
	FramedConcernMembershipDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// Kind is the only value this rule reads. The two concern references below get a reason
		// string but no selector.
		AddPropertyDiff(nameof(IMyFramedConcernMembership.Kind), (IMyFramedConcernMembership a) => a.Kind);

		IgnoreProperty(nameof(IMyFramedConcernMembership.OwnedConcern), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyFramedConcernMembership.ReferencedConcern), "We don't diff derived properties");
	}
}

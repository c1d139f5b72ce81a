/*
 * Compares only the IsNegated flag of an invariant through a selector. The constructor makes no
 * IgnoreProperty call.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyInvariant"/> instances.
/// </summary>
internal sealed class InvariantDiffRule : AbstractDiffRule<IMyInvariant>
{
	public
	InvariantDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyInvariant.IsNegated), (IMyInvariant a) => a.IsNegated);
	}
}

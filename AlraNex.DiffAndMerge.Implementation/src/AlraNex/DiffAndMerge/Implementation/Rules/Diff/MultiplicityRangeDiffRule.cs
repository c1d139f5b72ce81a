/*
 * Registers no selector for multiplicity ranges. The constructor names all three bound properties
 * as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyMultiplicityRange"/> instances.
/// </summary>
internal sealed class MultiplicityRangeDiffRule : AbstractDiffRule<IMyMultiplicityRange>
{
	public
	MultiplicityRangeDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// LowerBound, UpperBound and Bound each get the same reason string and no lambda, so this
		// rule reads no bound value. A change to a range's limits is not picked up by any
		// registration made here.
		IgnoreProperty(nameof(IMyMultiplicityRange.LowerBound), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyMultiplicityRange.UpperBound), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyMultiplicityRange.Bound), "We don't diff derived properties");
	}
}

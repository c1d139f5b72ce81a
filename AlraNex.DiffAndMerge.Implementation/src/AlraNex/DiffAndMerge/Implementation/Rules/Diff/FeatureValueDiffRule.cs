/*
 * Compares the IsInitial and IsDefault flags of a feature value through selectors. Both the
 * feature holding the value and the Value itself are named as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeatureValue"/> instances.
/// </summary>
internal sealed class FeatureValueDiffRule : AbstractDiffRule<IMyFeatureValue>
{
	public
	FeatureValueDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyFeatureValue.IsInitial), (IMyFeatureValue a) => a.IsInitial);

		AddPropertyDiff(nameof(IMyFeatureValue.IsDefault), (IMyFeatureValue a) => a.IsDefault);

		IgnoreProperty(nameof(IMyFeatureValue.FeatureWithValue), "We don't diff derived properties");

		// Value is skipped, so no selector here reads the bound value; the two flags above are all
		// that this rule reads.
		IgnoreProperty(nameof(IMyFeatureValue.Value), "We don't diff derived properties");
	}
}

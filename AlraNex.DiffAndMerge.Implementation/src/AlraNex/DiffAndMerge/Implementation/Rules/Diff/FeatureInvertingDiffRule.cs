/*
 * Registers selectors for the two features a feature inverting links, FeatureInverted and
 * InvertingFeature, and passes OwningFeature to IgnoreProperty.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeatureInverting"/> instances.
/// </summary>
internal sealed class FeatureInvertingDiffRule : AbstractDiffRule<IMyFeatureInverting>
{
	public
	FeatureInvertingDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyFeatureInverting.FeatureInverted), (IMyFeatureInverting a) => a.FeatureInverted);

		AddPropertyDiff(nameof(IMyFeatureInverting.InvertingFeature), (IMyFeatureInverting a) => a.InvertingFeature);

		// OwningFeature gets a reason string but no selector, unlike the two entries above.
		IgnoreProperty(nameof(IMyFeatureInverting.OwningFeature), "We don't diff derived properties");
	}
}

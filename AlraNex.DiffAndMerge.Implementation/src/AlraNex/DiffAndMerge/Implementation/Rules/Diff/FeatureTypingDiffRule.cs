/*
 * Compares both ends of a feature typing, the typed feature and the type, through selectors.
 * OwningFeature is named as ignored with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeatureTyping"/> instances.
/// </summary>
internal sealed class FeatureTypingDiffRule : AbstractDiffRule<IMyFeatureTyping>
{
	public
	FeatureTypingDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyFeatureTyping.TypedFeature), (IMyFeatureTyping a) => a.TypedFeature);

		AddPropertyDiff(nameof(IMyFeatureTyping.Type), (IMyFeatureTyping a) => a.Type);

		// Only OwningFeature is ignored; the two references above still get selectors.
		IgnoreProperty(nameof(IMyFeatureTyping.OwningFeature), "We don't diff derived properties");
	}
}

/*
 * Configures IMySubsetting diffing by passing all three of its listed properties to IgnoreProperty
 * and none to AddPropertyDiff, so this class adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class SubsettingDiffRule : AbstractDiffRule<IMySubsetting> {
	public SubsettingDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("SubsettedFeature", "We don't diff derived properties");
		IgnoreProperty("SubsettingFeature", "We don't diff derived properties");
		IgnoreProperty("OwningFeature", "We don't diff derived properties");
	}
}

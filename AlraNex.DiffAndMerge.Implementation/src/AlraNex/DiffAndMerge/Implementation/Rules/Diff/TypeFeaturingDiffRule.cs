/*
 * Configures IMyTypeFeaturing diffing: FeatureOfType and FeaturingType are compared through
 * selectors, and OwningFeatureOfType is passed to IgnoreProperty.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TypeFeaturingDiffRule : AbstractDiffRule<IMyTypeFeaturing> {
	public TypeFeaturingDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// Both selectors read the related objects straight off the featuring instance.
		AddPropertyDiff("FeatureOfType", (featuring) => featuring.FeatureOfType);
		AddPropertyDiff("FeaturingType", (featuring) => featuring.FeaturingType);
		IgnoreProperty("OwningFeatureOfType", "We don't diff derived properties");
	}
}

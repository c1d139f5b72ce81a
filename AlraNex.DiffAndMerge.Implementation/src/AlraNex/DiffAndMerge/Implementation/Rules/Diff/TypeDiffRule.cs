/*
 * Configures IMyType diffing. Two flags, IsAbstract and IsSufficient, are compared through
 * selectors, and the other twenty-two listed properties are passed to IgnoreProperty with one
 * shared reason string.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Roslynator diagnostics are suppressed for the whole class; SuppressMessage only affects code
/// analysis.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TypeDiffRule : AbstractDiffRule<IMyType> {
	public TypeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// These are the only two compared properties, and both selectors read the value straight
		// off the IMyType instance.
		AddPropertyDiff("IsAbstract", (type) => type.IsAbstract);
		AddPropertyDiff("IsSufficient", (type) => type.IsSufficient);
		// Each name from here on is ignored rather than compared, including Multiplicity and the
		// owned and inherited feature collections. Moving one into AddPropertyDiff needs a
		// selector lambda of the same form as the two above.
		IgnoreProperty("IsConjugated", "We don't diff derived properties");
		IgnoreProperty("OwnedSpecialization", "We don't diff derived properties");
		IgnoreProperty("OwnedFeatureMembership", "We don't diff derived properties");
		IgnoreProperty("Feature", "We don't diff derived properties");
		IgnoreProperty("OwnedFeature", "We don't diff derived properties");
		IgnoreProperty("Input", "We don't diff derived properties");
		IgnoreProperty("Output", "We don't diff derived properties");
		IgnoreProperty("InheritedMembership", "We don't diff derived properties");
		IgnoreProperty("EndFeature", "We don't diff derived properties");
		IgnoreProperty("OwnedEndFeature", "We don't diff derived properties");
		IgnoreProperty("OwnedConjugator", "We don't diff derived properties");
		IgnoreProperty("InheritedFeature", "We don't diff derived properties");
		IgnoreProperty("Multiplicity", "We don't diff derived properties");
		IgnoreProperty("UnioningType", "We don't diff derived properties");
		IgnoreProperty("OwnedIntersecting", "We don't diff derived properties");
		IgnoreProperty("IntersectingType", "We don't diff derived properties");
		IgnoreProperty("OwnedUnioning", "We don't diff derived properties");
		IgnoreProperty("OwnedDisjoining", "We don't diff derived properties");
		IgnoreProperty("FeatureMembership", "We don't diff derived properties");
		IgnoreProperty("DifferencingType", "We don't diff derived properties");
		IgnoreProperty("OwnedDifferencing", "We don't diff derived properties");
		IgnoreProperty("DirectedFeature", "We don't diff derived properties");
	}
}

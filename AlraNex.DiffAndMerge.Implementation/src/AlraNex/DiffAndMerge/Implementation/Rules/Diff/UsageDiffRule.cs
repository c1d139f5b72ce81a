/*
 * Configures IMyUsage diffing almost entirely through IgnoreProperty. Of the thirty-seven listed
 * names, only IsVariation gets a selector via AddPropertyDiff. The other thirty-six are ignored
 * with one shared reason string, including MayTimeVary, IsReference, the owning and definition
 * links and every Nested collection.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// The suppressed Roslynator rules only influence analyzer output, not how the rule behaves.
/// </summary>
[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class UsageDiffRule : AbstractDiffRule<IMyUsage> {
	public UsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// MayTimeVary and IsReference are ignored, while IsVariation, declared right after them,
		// is the one compared value.
		IgnoreProperty("MayTimeVary", "We don't diff derived properties");
		IgnoreProperty("IsReference", "We don't diff derived properties");
		// This is the single compared property; its selector reads IsVariation directly from the
		// IMyUsage instance.
		AddPropertyDiff("IsVariation", (usage) => usage.IsVariation);
		IgnoreProperty("Variant", "We don't diff derived properties");
		IgnoreProperty("VariantMembership", "We don't diff derived properties");
		IgnoreProperty("OwningDefinition", "We don't diff derived properties");
		IgnoreProperty("OwningUsage", "We don't diff derived properties");
		IgnoreProperty("Definition", "We don't diff derived properties");
		IgnoreProperty("Usage", "We don't diff derived properties");
		IgnoreProperty("DirectedUsage", "We don't diff derived properties");
		// From here to the end, each Nested name is ignored. A new Nested property needs either
		// one more IgnoreProperty line in the same form, or an AddPropertyDiff call with a
		// selector if it should be compared.
		IgnoreProperty("NestedUsage", "We don't diff derived properties");
		IgnoreProperty("NestedReference", "We don't diff derived properties");
		IgnoreProperty("NestedAttribute", "We don't diff derived properties");
		IgnoreProperty("NestedEnumeration", "We don't diff derived properties");
		IgnoreProperty("NestedOccurrence", "We don't diff derived properties");
		IgnoreProperty("NestedItem", "We don't diff derived properties");
		IgnoreProperty("NestedPart", "We don't diff derived properties");
		IgnoreProperty("NestedPort", "We don't diff derived properties");
		IgnoreProperty("NestedConnection", "We don't diff derived properties");
		IgnoreProperty("NestedFlow", "We don't diff derived properties");
		IgnoreProperty("NestedInterface", "We don't diff derived properties");
		IgnoreProperty("NestedAllocation", "We don't diff derived properties");
		IgnoreProperty("NestedAction", "We don't diff derived properties");
		IgnoreProperty("NestedState", "We don't diff derived properties");
		IgnoreProperty("NestedTransition", "We don't diff derived properties");
		IgnoreProperty("NestedCalculation", "We don't diff derived properties");
		IgnoreProperty("NestedConstraint", "We don't diff derived properties");
		IgnoreProperty("NestedRequirement", "We don't diff derived properties");
		IgnoreProperty("NestedConcern", "We don't diff derived properties");
		IgnoreProperty("NestedCase", "We don't diff derived properties");
		IgnoreProperty("NestedAnalysisCase", "We don't diff derived properties");
		IgnoreProperty("NestedVerificationCase", "We don't diff derived properties");
		IgnoreProperty("NestedUseCase", "We don't diff derived properties");
		IgnoreProperty("NestedView", "We don't diff derived properties");
		IgnoreProperty("NestedViewpoint", "We don't diff derived properties");
		IgnoreProperty("NestedRendering", "We don't diff derived properties");
		IgnoreProperty("NestedMetadata", "We don't diff derived properties");
	}
}

/*
 * Configures diffing for IMySysMLElement by naming each listed property once in the constructor.
 * Seven (ElementId, AliasIds, DeclaredShortName, DeclaredName, IsImpliedIncluded,
 * OwningRelationship and OwnedRelationship) are compared through selector lambdas, and the other
 * twelve are passed to IgnoreProperty with one shared reason string. The class declares no fields
 * or methods of its own.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ElementDiffRule : AbstractDiffRule<IMySysMLElement> {
	public ElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("SysMLType", "We don't diff derived properties");
		AddPropertyDiff("ElementId", (element) => element.ElementId);
		// AliasIds and OwnedRelationship are the only two calls here that pass false as a third
		// argument; every other AddPropertyDiff call omits it.
		AddPropertyDiff("AliasIds", (element) => element.AliasIds, false);
		AddPropertyDiff("DeclaredShortName", (element) => element.DeclaredShortName);
		AddPropertyDiff("DeclaredName", (element) => element.DeclaredName);
		IgnoreProperty("ShortName", "We don't diff derived properties");
		IgnoreProperty("Name", "We don't diff derived properties");
		IgnoreProperty("QualifiedName", "We don't diff derived properties");
		AddPropertyDiff("IsImpliedIncluded", (element) => element.IsImpliedIncluded);
		IgnoreProperty("IsLibraryElement", "We don't diff derived properties");
		IgnoreProperty("OwningMembership", "We don't diff derived properties");
		// OwningRelationship is compared even though the nearby owner-related names
		// OwningMembership, OwningNamespace and Owner are ignored.
		AddPropertyDiff("OwningRelationship", (element) => element.OwningRelationship);
		IgnoreProperty("OwningNamespace", "We don't diff derived properties");
		AddPropertyDiff("OwnedRelationship", (element) => element.OwnedRelationship, false);
		IgnoreProperty("Owner", "We don't diff derived properties");
		IgnoreProperty("OwnedElement", "We don't diff derived properties");
		IgnoreProperty("Documentation", "We don't diff derived properties");
		IgnoreProperty("OwnedAnnotation", "We don't diff derived properties");
		IgnoreProperty("TextualRepresentation", "We don't diff derived properties");
	}
}

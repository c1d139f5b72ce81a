/*
 * Configures IMyTextualRepresentation diffing: Language and Body are compared through selectors
 * passed to AddPropertyDiff, and RepresentedElement is passed to IgnoreProperty.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TextualRepresentationDiffRule : AbstractDiffRule<IMyTextualRepresentation> {
	public TextualRepresentationDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		// Language is added before Body, and both calls use the two-argument form of
		// AddPropertyDiff.
		AddPropertyDiff("Language", (representation) => representation.Language);
		AddPropertyDiff("Body", (representation) => representation.Body);
		IgnoreProperty("RepresentedElement", "We don't diff derived properties");
	}
}

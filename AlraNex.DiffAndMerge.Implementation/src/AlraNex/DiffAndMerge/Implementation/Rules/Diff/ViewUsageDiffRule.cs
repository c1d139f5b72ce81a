/*
 * Configures IMyViewUsage diffing entirely through IgnoreProperty. Five names (ViewDefinition,
 * SatisfiedViewpoint, ExposedElement, ViewRendering and ViewCondition) are ignored and none is
 * compared. ExposedElement is the one that the view definition rule does not also ignore.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ViewUsageDiffRule : AbstractDiffRule<IMyViewUsage> {
	public ViewUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("ViewDefinition", "We don't diff derived properties");
		IgnoreProperty("SatisfiedViewpoint", "We don't diff derived properties");
		IgnoreProperty("ExposedElement", "We don't diff derived properties");
		IgnoreProperty("ViewRendering", "We don't diff derived properties");
		IgnoreProperty("ViewCondition", "We don't diff derived properties");
	}
}

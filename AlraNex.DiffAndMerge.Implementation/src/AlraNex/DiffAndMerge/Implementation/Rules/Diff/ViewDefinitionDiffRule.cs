/*
 * Configures IMyViewDefinition diffing by passing View, SatisfiedViewpoint, ViewRendering and
 * ViewCondition to IgnoreProperty. None of them gets a selector, and the last three are also
 * ignored in the view usage rule.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ViewDefinitionDiffRule : AbstractDiffRule<IMyViewDefinition> {
	public ViewDefinitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("View", "We don't diff derived properties");
		IgnoreProperty("SatisfiedViewpoint", "We don't diff derived properties");
		IgnoreProperty("ViewRendering", "We don't diff derived properties");
		IgnoreProperty("ViewCondition", "We don't diff derived properties");
	}
}

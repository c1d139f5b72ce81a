/*
 * Configures IMyViewpointDefinition diffing with one IgnoreProperty call for ViewpointStakeholder,
 * which the viewpoint usage rule ignores as well; nothing is compared through a selector.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ViewpointDefinitionDiffRule : AbstractDiffRule<IMyViewpointDefinition> {
	public ViewpointDefinitionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("ViewpointStakeholder", "We don't diff derived properties");
	}
}

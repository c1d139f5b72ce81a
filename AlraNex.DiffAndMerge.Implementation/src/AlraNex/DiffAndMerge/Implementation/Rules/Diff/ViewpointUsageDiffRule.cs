/*
 * Configures IMyViewpointUsage diffing by ignoring ViewpointDefinition and ViewpointStakeholder.
 * The constructor contains no AddPropertyDiff call, so this class adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class ViewpointUsageDiffRule : AbstractDiffRule<IMyViewpointUsage> {
	public ViewpointUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("ViewpointDefinition", "We don't diff derived properties");
		IgnoreProperty("ViewpointStakeholder", "We don't diff derived properties");
	}
}

/*
 * Configures IMyTerminateActionUsage diffing with a single call: TerminatedOccurrenceArgument goes
 * to IgnoreProperty, and no AddPropertyDiff selector is added here.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class TerminateActionUsageDiffRule : AbstractDiffRule<IMyTerminateActionUsage> {
	public TerminateActionUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("TerminatedOccurrenceArgument", "We don't diff derived properties");
	}
}

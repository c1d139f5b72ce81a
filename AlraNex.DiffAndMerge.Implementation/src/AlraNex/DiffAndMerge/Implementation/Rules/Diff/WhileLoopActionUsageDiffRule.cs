/*
 * Configures IMyWhileLoopActionUsage diffing by passing WhileArgument and UntilArgument to
 * IgnoreProperty. No selector is added, so this class adds no compared property.
 */
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

[SuppressMessage("Roslynator", "RCS1175:Unused this parameter")]
[SuppressMessage("Roslynator", "RCS0056:A line is too long")]
internal sealed class WhileLoopActionUsageDiffRule : AbstractDiffRule<IMyWhileLoopActionUsage> {
	public WhileLoopActionUsageDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory) {
		IgnoreProperty("WhileArgument", "We don't diff derived properties");
		IgnoreProperty("UntilArgument", "We don't diff derived properties");
	}
}

/*
 * Registers no selector for for-loop action usages. The constructor names the sequence argument
 * and the loop variable as ignored, each with the same reason string.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyForLoopActionUsage"/> instances.
/// </summary>
internal sealed class ForLoopActionUsageDiffRule : AbstractDiffRule<IMyForLoopActionUsage>
{
	public
	ForLoopActionUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyForLoopActionUsage.SeqArgument), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyForLoopActionUsage.LoopVariable), "We don't diff derived properties");
	}
}

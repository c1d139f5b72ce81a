/*
 * Registers no selector for loop action usages. The constructor's only entry passes BodyAction to
 * IgnoreProperty with the shared reason string.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyLoopActionUsage"/> instances.
/// </summary>
internal sealed class LoopActionUsageDiffRule : AbstractDiffRule<IMyLoopActionUsage>
{
	public
	LoopActionUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyLoopActionUsage.BodyAction), "We don't diff derived properties");
	}
}

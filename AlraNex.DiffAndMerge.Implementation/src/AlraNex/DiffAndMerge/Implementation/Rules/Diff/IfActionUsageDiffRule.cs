/*
 * Registers no selector for if-action usages. The constructor names the else action, the then
 * action and the condition argument as ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyIfActionUsage"/> instances.
/// </summary>
internal sealed class IfActionUsageDiffRule : AbstractDiffRule<IMyIfActionUsage>
{
	public
	IfActionUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// All three entries use the same reason string. None gets a selector, so this rule reads
		// no branch or argument value.
		IgnoreProperty(nameof(IMyIfActionUsage.ElseAction), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyIfActionUsage.ThenAction), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyIfActionUsage.IfArgument), "We don't diff derived properties");
	}
}

/*
 * Registers no selector for item usages. The constructor's only entry passes ItemDefinition to
 * IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyItemUsage"/> instances.
/// </summary>
internal sealed class ItemUsageDiffRule : AbstractDiffRule<IMyItemUsage>
{
	public
	ItemUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyItemUsage.ItemDefinition), "We don't diff derived properties");
	}
}

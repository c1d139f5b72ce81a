/*
 * Registers no selector for flow usages. The constructor only passes FlowDefinition to
 * IgnoreProperty.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFlowUsage"/> instances.
/// </summary>
internal sealed class FlowUsageDiffRule : AbstractDiffRule<IMyFlowUsage>
{
	public
	FlowUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyFlowUsage.FlowDefinition), "We don't diff derived properties");
	}
}

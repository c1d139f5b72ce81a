/*
 * Registers no selector for flow definitions. The constructor's only entry passes FlowEnd to
 * IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFlowDefinition"/> instances.
/// </summary>
internal sealed class FlowDefinitionDiffRule : AbstractDiffRule<IMyFlowDefinition>
{
	public
	FlowDefinitionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyFlowDefinition.FlowEnd), "We don't diff derived properties");
	}
}

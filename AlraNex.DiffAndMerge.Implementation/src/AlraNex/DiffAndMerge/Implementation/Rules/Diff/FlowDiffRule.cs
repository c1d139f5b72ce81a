/*
 * Gives flows six ignore entries and no selector. The constructor reads no property value from a
 * flow.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFlow"/> instances.
/// </summary>
internal sealed class FlowDiffRule : AbstractDiffRule<IMyFlow>
{
	public
	FlowDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// The payload, input, output, end and interaction properties share one reason string, and
		// the order of these calls has no shown dependency between them.
		IgnoreProperty(nameof(IMyFlow.PayloadType), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFlow.TargetInputFeature), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFlow.SourceOutputFeature), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFlow.FlowEnd), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFlow.PayloadFeature), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFlow.Interaction), "We don't diff derived properties");
	}
}

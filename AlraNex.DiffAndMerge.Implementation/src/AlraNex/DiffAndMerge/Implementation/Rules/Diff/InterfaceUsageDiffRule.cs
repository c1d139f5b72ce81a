/*
 * Registers no selector for interface usages. The constructor only passes InterfaceDefinition to
 * IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyInterfaceUsage"/> instances.
/// </summary>
internal sealed class InterfaceUsageDiffRule : AbstractDiffRule<IMyInterfaceUsage>
{
	public
	InterfaceUsageDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyInterfaceUsage.InterfaceDefinition), "We don't diff derived properties");
	}
}

/*
 * Registers no selector for interface definitions. The constructor's only entry passes
 * InterfaceEnd to IgnoreProperty with the shared reason text.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyInterfaceDefinition"/> instances.
/// </summary>
internal sealed class InterfaceDefinitionDiffRule : AbstractDiffRule<IMyInterfaceDefinition>
{
	public
	InterfaceDefinitionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyInterfaceDefinition.InterfaceEnd), "We don't diff derived properties");
	}
}

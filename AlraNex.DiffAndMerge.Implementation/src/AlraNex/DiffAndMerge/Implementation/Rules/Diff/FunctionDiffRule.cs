/*
 * Registers no selector for functions. The constructor passes three properties to IgnoreProperty,
 * each with the same reason string.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFunction"/> instances.
/// </summary>
internal sealed class FunctionDiffRule : AbstractDiffRule<IMyFunction>
{
	public
	FunctionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		// IsModelLevelEvaluable is named as ignored here just like the Expression and Result
		// entries that follow.
		IgnoreProperty(nameof(IMyFunction.IsModelLevelEvaluable), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFunction.Expression), "We don't diff derived properties");
		IgnoreProperty(nameof(IMyFunction.Result), "We don't diff derived properties");
	}
}

/*
 * Registers no selector for instantiation expressions. The constructor names Argument and
 * InstantiatedType as ignored, each with the same reason string, and reads neither value.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyInstantiationExpression"/> instances.
/// </summary>
internal sealed class InstantiationExpressionDiffRule : AbstractDiffRule<IMyInstantiationExpression>
{
	public
	InstantiationExpressionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyInstantiationExpression.Argument), "We don't diff derived properties");

		IgnoreProperty(nameof(IMyInstantiationExpression.InstantiatedType), "We don't diff derived properties");
	}
}

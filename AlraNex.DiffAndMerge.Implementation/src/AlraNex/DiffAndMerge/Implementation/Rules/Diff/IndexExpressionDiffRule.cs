/*
 * Compares only the Operator property of an index expression through a selector. The constructor
 * makes no IgnoreProperty call.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyIndexExpression"/> instances.
/// </summary>
internal sealed class IndexExpressionDiffRule : AbstractDiffRule<IMyIndexExpression>
{
	public
	IndexExpressionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		AddPropertyDiff(nameof(IMyIndexExpression.Operator), (IMyIndexExpression a) => a.Operator);
	}
}

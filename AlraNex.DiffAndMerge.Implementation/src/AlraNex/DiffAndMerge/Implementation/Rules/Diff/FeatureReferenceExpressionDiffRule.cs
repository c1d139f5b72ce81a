/*
 * Gives feature reference expressions no compared property. Referent is passed to IgnoreProperty,
 * and that is the constructor's only registration besides the base call.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MySysML2;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

/// <summary>
/// Diff rule for <see cref="IMyFeatureReferenceExpression"/> instances.
/// </summary>
internal sealed class FeatureReferenceExpressionDiffRule : AbstractDiffRule<IMyFeatureReferenceExpression>
{
	public
	FeatureReferenceExpressionDiffRule(ILoggerFactory loggerFactory)
		: base(loggerFactory)
	{
		IgnoreProperty(nameof(IMyFeatureReferenceExpression.Referent), "We don't diff derived properties");
	}
}

/*
 * Registers the operator of operator expressions as the sole property this constructor adds for
 * comparison. It is named via nameof and read by the selector lambda.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class OperatorExpressionDiffRule : AbstractDiffRule<IMyOperatorExpression>
{
    public OperatorExpressionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyOperatorExpression.Operator), o => o.Operator);
    }
}

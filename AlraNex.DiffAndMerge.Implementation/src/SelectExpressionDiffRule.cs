/*
 * Registers the operator of select expressions as the one compared property, matching the operator
 * expression rule's single registration.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class SelectExpressionDiffRule : AbstractDiffRule<IMySelectExpression>
{
    public SelectExpressionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMySelectExpression.Operator), o => o.Operator);
    }
}

/*
 * Sets up the result expression membership diff rule. Its constructor only excludes the owned
 * result expression, tagging it with the shared derived-property reason text.
 */
using Microsoft.Extensions.Logging;

using AlraNex.DiffAndMerge.Implementation.Rules.Diff;

using MelteBex.DataModels.MySysML2;

internal sealed class ResultExpressionMembershipDiffRule : AbstractDiffRule<IMyResultExpressionMembership>
{
    public ResultExpressionMembershipDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        IgnoreProperty(nameof(IMyResultExpressionMembership.OwnedResultExpression), "We don't diff derived properties");
    }
}

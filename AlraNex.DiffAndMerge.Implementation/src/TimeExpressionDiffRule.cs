/*
 * Registers Observations and Expression as named getters for diffing IMyTimeExpression objects.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

internal class TimeExpressionDiffRule : AbstractDiffRule<IMyTimeExpression>
{
    public TimeExpressionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        // Only Observations gets false as a third AddPropertyDiff argument; Expression below uses
        // the two-argument form.
        AddPropertyDiff("Observations", obj => obj.Observations, false);
        AddPropertyDiff("Expression", obj => obj.Expression);
    }
}

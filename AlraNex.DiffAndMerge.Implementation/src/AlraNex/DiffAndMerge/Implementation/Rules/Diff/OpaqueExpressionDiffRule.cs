/*
 * Sets up a diff rule for IMyOpaqueExpression by passing AddPropertyDiff a name and selector for
 * Bodies, then Languages, both with false as the third argument.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class OpaqueExpressionDiffRule : AbstractDiffRule<IMyOpaqueExpression>
{
    public OpaqueExpressionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Bodies", p => p.Bodies, false);
        AddPropertyDiff("Languages", p => p.Languages, false);
    }

}

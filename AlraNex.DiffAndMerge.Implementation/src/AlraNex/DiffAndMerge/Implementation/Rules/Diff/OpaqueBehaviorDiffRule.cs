/*
 * Sets up a diff rule for IMyOpaqueBehavior: its constructor hands AddPropertyDiff a name and a
 * selector for Languages and for Bodies, each with false as the third argument.
 */
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;



namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff;

internal class OpaqueBehaviorDiffRule : AbstractDiffRule<IMyOpaqueBehavior>
{
    public OpaqueBehaviorDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
        AddPropertyDiff("Languages", p => p.Languages, false);
        AddPropertyDiff("Bodies", p => p.Bodies, false);
    }

}

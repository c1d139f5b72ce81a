/*
 * Diff rule for IMyActivityNode that adds property diffs for the Outgoings and Incomings
 * collections and for the owning Activity.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityNodeDiffRule : AbstractDiffRule<IMyActivityNode>
{
    public ActivityNodeDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        // Both collection diffs pass orderInfluences: false, but Activity is added without it.
        AddPropertyDiff("Outgoings", x => x.Outgoings, orderInfluences: false);
        AddPropertyDiff("Incomings", x => x.Incomings, orderInfluences: false);
        AddPropertyDiff("Activity", x => x.Activity);
    }
}

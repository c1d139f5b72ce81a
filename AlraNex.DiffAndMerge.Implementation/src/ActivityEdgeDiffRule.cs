/*
 * Diff rule for IMyActivityEdge that adds seven property diffs: two collections, InGroups and
 * RedefinedEdges, and five single-valued properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityEdgeDiffRule : AbstractDiffRule<IMyActivityEdge>
{
    public ActivityEdgeDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        // orderInfluences: false is passed for both collection properties, while the other five
        // calls leave that argument out.
        AddPropertyDiff("InGroups", x => x.InGroups, orderInfluences: false);
        AddPropertyDiff("RedefinedEdges", x => x.RedefinedEdges, orderInfluences: false);
        AddPropertyDiff("InStructuredNode", x => x.InStructuredNode);
        AddPropertyDiff("Interrupts", x => x.Interrupts);
        AddPropertyDiff("Weight", x => x.Weight);
        AddPropertyDiff("Guard", x => x.Guard);
        AddPropertyDiff("Activity", x => x.Activity);
    }
}

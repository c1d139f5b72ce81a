/*
 * Diff rule for IMyActivityGroup covering the group hierarchy in both directions, SubGroups and
 * SuperGroup, plus the owning InActivity.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityGroupDiffRule : AbstractDiffRule<IMyActivityGroup>
{
    public ActivityGroupDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        // Only the SubGroups collection gets orderInfluences: false.
        AddPropertyDiff("SubGroups", x => x.SubGroups, orderInfluences: false);
        AddPropertyDiff("SuperGroup", x => x.SuperGroup);
        AddPropertyDiff("InActivity", x => x.InActivity);
    }
}

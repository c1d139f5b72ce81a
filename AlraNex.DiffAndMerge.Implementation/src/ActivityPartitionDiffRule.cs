/*
 * Diff rule for IMyActivityPartition that adds property diffs for the SubPartitions and
 * SuperPartition links and the IsDimension and IsExternal flags.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

internal class ActivityPartitionDiffRule : AbstractDiffRule<IMyActivityPartition>
{
    public ActivityPartitionDiffRule(ILoggerFactory logger)
        : base(logger)
    {
        // Among these four properties, orderInfluences: false is passed only for the SubPartitions
        // collection.
        AddPropertyDiff("SubPartitions", x => x.SubPartitions, orderInfluences: false);
        AddPropertyDiff("SuperPartition", x => x.SuperPartition);
        AddPropertyDiff("IsDimension", x => x.IsDimension);
        AddPropertyDiff("IsExternal", x => x.IsExternal);
    }
}

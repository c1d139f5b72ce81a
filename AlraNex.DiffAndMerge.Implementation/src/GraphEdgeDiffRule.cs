/*
 * Diff rule for IMyGraphEdge objects that registers comparisons of IsHidden, Element and WayPoints
 * with the base rule at construction.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class GraphEdgeDiffRule : AbstractDiffRule<IMyGraphEdge>
{
    public GraphEdgeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyGraphEdge.IsHidden), self => self.IsHidden);
        AddPropertyDiff(nameof(IMyGraphEdge.Element), self => self.Element);
        // WayPoints is the only registration in this rule that passes an explicit false third
        // argument.
        AddPropertyDiff(nameof(IMyGraphEdge.WayPoints), self => self.WayPoints, false);
    }
}

/*
 * Diff rule for IMyGraphNode objects: the constructor registers comparisons for the node's four
 * bounds, its hyperlink and hyperlinked element, and its image and z-order. It then tells the base
 * rule to leave out Connection and Element.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using Microsoft.Extensions.Logging;

internal class GraphNodeDiffRule : AbstractDiffRule<IMyGraphNode>
{
    public GraphNodeDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff(nameof(IMyGraphNode.Bottom), self => self.Bottom);
        AddPropertyDiff(nameof(IMyGraphNode.Left), self => self.Left);
        AddPropertyDiff(nameof(IMyGraphNode.Right), self => self.Right);
        AddPropertyDiff(nameof(IMyGraphNode.Top), self => self.Top);

        AddPropertyDiff(nameof(IMyGraphNode.Hyperlink), self => self.Hyperlink);
        AddPropertyDiff(nameof(IMyGraphNode.HyperlinkedElement), self => self.HyperlinkedElement);

        AddPropertyDiff(nameof(IMyGraphNode.Image), self => self.Image);
        AddPropertyDiff(nameof(IMyGraphNode.ZOrder), self => self.ZOrder);

        // IgnoreProperty takes the member name and a text reason; Element is left out here,
        // although the graph edge rule compares it.
        IgnoreProperty(nameof(IMyGraphNode.Connection), "Found during testing");
        IgnoreProperty(nameof(IMyGraphNode.Element), "Found during testing");
    }
}

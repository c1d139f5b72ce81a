// Parts of ConnectorSvgBuilder that its files call but do not contain, written from those callers.
// The lambdas are those of the DiagramGenerator.2 copy's DelegateCache (ConnectorSvgBuilder.4.2.cs);
// its hidden strings stay lookups into StringLookup.
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.CompositeStructure;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;

internal partial class ConnectorSvgBuilder
{
    private static string DEFAULT_EDGE_ROUTING_STYLE => StringLookup.Lookup(20262);

    /// <summary>
    /// Route of an edge in SVG coordinates: from the source node's centre through the stored bend
    /// points (y flipped like the node coordinates) to the target node's centre, with both ends
    /// moved onto the node borders facing their neighbour, and ends on ports 6 units inside.
    /// </summary>
    private static List<Tuple<long, long>> ComputeConnectorRoute(IMyGraphEdge edge, IMyGraphNode sourceNode, IMyGraphNode targetNode,
        Dictionary<string, string> lineProperties, Dictionary<string, string> labelProperties)
    {
        var bends = edge.WayPoints.Where(point => point.Count > 1)
            .Select(point => new LongPoint((long)point.First(), -(long)point.ElementAt(1))).ToList();
        long x1 = sourceNode.Left() + sourceNode.Width() / 2, y1 = sourceNode.Top() + sourceNode.Height() / 2;
        long x2 = targetNode.Left() + targetNode.Width() / 2, y2 = targetNode.Top() + targetNode.Height() / 2;
        ComputeEdgeBounds(sourceNode, targetNode, edge, bends, ref x1, ref y1, ref x2, ref y2);
        if (sourceNode.Element is IMyPort)
        {
            ApplyPortInset(sourceNode, ref x1, ref y1);
        }
        if (targetNode.Element is IMyPort)
        {
            ApplyPortInset(targetNode, ref x2, ref y2);
        }

        var points = new List<Tuple<long, long>> { Tuple.Create(x1, y1) };
        points.AddRange(bends.Select(point => Tuple.Create(point.X, point.Y)));
        points.Add(Tuple.Create(x2, y2));
        return points;
    }

    private sealed class DelegateCache
    {
        public static readonly DelegateCache Instance = new DelegateCache();

        internal IConnectable GetConnectableEnd(IConnectionEnd connectionEnd) => connectionEnd.ConnectedElement;

        internal string GetTaggedValueExtra(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueRaw(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueDisplay(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueSetting(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetValueString(IMyValueSpecification specification) => specification.ValueString;

        internal string GetParameterType(IMyParameter parameter) => parameter.TypeString();

        internal string GetParameterSignature(IMyParameter parameter) => parameter.Name + StringLookup.Lookup(32208) + parameter.TypeString();

        internal string GetParameterName(IMyParameter parameter) => parameter.Name;

        internal bool IsSpecialPropertyKind(IMyProperty property) => ((IMyPropertyExt)property).PropertyKind == PropertyKinds.Attribute;

        internal string GetPropertyName(IMyProperty property) => property.Name;

        internal string GetTaggedValueOption(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueLabel(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueProperty(ITaggedValue taggedValue) => taggedValue.Value;

        internal string GetTaggedValueAttribute(ITaggedValue taggedValue) => taggedValue.Value;
    }
}

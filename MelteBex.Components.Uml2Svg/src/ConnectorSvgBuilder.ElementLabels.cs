/*
 * Builds the XML fragments a connector edge carries besides its own line: placed labels, a framed
 * attribute table at one end, and a four-point zigzag polyline. BuildLabelElements links each
 * label node of the connector to the midpoint of one line segment. BuildAttributeLabel gets a
 * sized table from BuildPropertyElement and places it beside the chosen connector end, depending
 * on which side of the node that end is nearest. It records the table's corners in BoundsTracker
 * and asks GeometryHelpers how much of the line the table covers, returning that as target and
 * source cap lengths. Node lookups search CurrentDiagram.GraphNodes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using Microsoft.Extensions.Logging;
using RazorEngineCore;
using MelteBex.Components.ConfigurationStore;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.WeltaTro.MetaData;
using SkiaSharp;

// Label, attribute table and marker geometry helpers for connector edges.
internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    /// <summary>
    /// Emits one label element for each graph node whose Connection is this element.
    /// lineCoordinates must hold at least two points. With null content, both settings become empty
    /// strings, so any line with three or more points anchors on segment 1. Example: points
    /// (0,0),(100,0),(100,50) give startIndex 1 and anchor (100,25).
    /// </summary>
    public List<XElement> BuildLabelElements(IMyNamedElement element, List<Tuple<long, long>> lineCoordinates, Dictionary<string, string> content)
    {
        long x = 0, y = 0;
        var elements = new List<XElement>();
        var labelNodes = CurrentDiagram.GraphNodes.Where(node => node.Connection == element);
        var labelPosition = content != null ? content.GetValue("LabelPosition", "") : "";
        var edgeRouteStyle = content != null ? content.GetValue("EdgeRouteStyle", DEFAULT_EDGE_ROUTING_STYLE) : "";

        // labels sit on the second segment unless route style or label position pin them to the first one
        int startIndex = edgeRouteStyle != "Rectilinear" && labelPosition != "Top" && labelPosition != "Center" && lineCoordinates.Count >= 3 ? 1 : 0;

        //calculate position of mid-point between the two bending points of the label segment
        x = (long)((lineCoordinates[startIndex].Item1 + lineCoordinates[startIndex + 1].Item1) / 2d);
        y = (long)((lineCoordinates[startIndex].Item2 + lineCoordinates[startIndex + 1].Item2) / 2d);

        elements = new List<XElement>();
        foreach (IMyGraphNode labelNode in labelNodes)
        {
            // Centre of the label node, halving width and height with integer division.
            long textElementPositionXInPixels = labelNode.Left() + labelNode.Width() / 2;//rel Koordinaten(left+(width/2)
            long textElementPositionYInPixels = labelNode.Top() + labelNode.Height() / 2;
            long labelPositionXInPixels = x;
            long labelPositionYInPixels = y;

            List<double> coordinates = new List<double> { textElementPositionXInPixels, textElementPositionYInPixels, labelPositionXInPixels, labelPositionYInPixels };
            // The segment from label centre to anchor is passed along, and the centre may be moved
            // through the ref parameters, so the text line starts wherever ClipEdgeToNode leaves
            // it.
            ClipEdgeToNode(coordinates, labelNode, ref textElementPositionXInPixels, ref textElementPositionYInPixels);

            // Labels whose node shows an IMyComment get kind "comment". The coordinates attribute
            // holds four space-separated numbers: text start x y, then anchor x y.
            elements.Add(new XElement("label", new object[]{
                new XAttribute("kind", labelNode.Element is IMyComment ? "comment" : "normal"),
                new XElement("text", new XAttribute("coordinates",
                                                    string.Join(" ", textElementPositionXInPixels,
                                                                     textElementPositionYInPixels,
                                                                     labelPositionXInPixels,
                                                                     labelPositionYInPixels))) }));
        }

        return elements;
    }

    /// <summary>
    /// Returns null with both sizes zero when the element is null or owns no IMyProperty children.
    /// Height is 12 per row plus 8, so three properties give 44. Width is the widest measured row
    /// text, truncated to int.
    /// </summary>
    private static XElement BuildPropertyElement(IMyProperty element, out int labelWidth, out int labelHeight)
    {
        labelWidth = labelHeight = 0;
        XElement tableElement = null;

        var labels = element != null ? ((IMyUmlElement)element).OwnedElements.OfType<IMyProperty>().ToList() : null;
        if (labels == null || labels.Count <= 0)
        {
            return tableElement;
        }

        labelHeight = labels.Count * 12 + 8;

        var rowsElement = new XElement("tr", new XAttribute("kind", "normal"), new XAttribute("ro", "0"));
        float widestRowWidth = 0f;

        for (int i = 0; i < labels.Count; i++)
        {
            var current = labels[i];
            // Row text is the name and type string joined by a space, leaving out empty parts.
            var content = ContentExtensions.JoinNonEmpty(" ", current.Name, current.TypeString());
            rowsElement.Add(new XElement("tr",
                new XAttribute("identifier", current.Identifier.Id), new XElement("v",
                    new XAttribute("kind", "normal"), new XAttribute("x", "0"), new XAttribute("y", "0"),
                    new XAttribute("co", string.Format(CultureInfo.InvariantCulture, "0,{0}", i + 1)), content)));
            float widthInPixels = content.GetWidthInPixels();
            if (widthInPixels > widestRowWidth)
            {
                widestRowWidth = widthInPixels;
            }
        }

        labelWidth = (int)widestRowWidth;

        // The outer row holds the frame box first and the rows after it.
        tableElement = new XElement("tr", new XAttribute("kind", "normal"));
        tableElement.Add(new XElement("box", new XAttribute("kind", "frame"), new XAttribute("x", 0),
            new XAttribute("y", 0), new XAttribute("width", labelWidth), new XAttribute("height", labelHeight)));
        tableElement.Add(rowsElement);
        return tableElement;
    }

    /// <summary>
    /// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private static long RoundToLong(double value)
    {
        return (long)Math.Round(value);
    }


    /// <summary>
    /// bendingPoints is a flat x,y list. targetEnd picks its last pair, otherwise its first pair.
    /// Both cap lengths stay 0 when no table is built.
    /// </summary>
    private XElement BuildAttributeLabel(IMyProperty element, IMyGraphNode myNode, List<double> bendingPoints, bool targetEnd, out long targetCapLength, out long sourceCapLength)
    {
        double tableLeft = 0;
        double tableTop = 0;
        targetCapLength = (sourceCapLength = 0L);

        XElement attributeTable = BuildPropertyElement(element, out var labelWidth, out var labelHeight);
        if (attributeTable != null)
        {
            double x = (targetEnd ? bendingPoints[bendingPoints.Count - 2] : bendingPoints[0]);
            double y = (targetEnd ? bendingPoints[bendingPoints.Count - 1] : bendingPoints[1]);
            var nearestSide = GeometryHelpers.NearestSide(RoundToLong(x), RoundToLong(y), myNode.Left(), myNode.Top(), myNode.Right(), myNode.Bottom());
            // Start puts the table left of the point, centred vertically. Center puts it to the
            // right. End puts it above and Edge below, both centred horizontally. Example: point
            // (200,100), size 60x44, Start gives left 140, top 78. Any other side value leaves the
            // table at (0,0).
            switch (nearestSide)
            {
                case GeometryHelpers.Side.Start:
                    tableLeft = x - labelWidth;
                    tableTop = y - labelHeight / 2.0;
                    break;
                case GeometryHelpers.Side.Center:
                    tableLeft = x;
                    tableTop = y - labelHeight / 2.0;
                    break;
                case GeometryHelpers.Side.End:
                    tableLeft = x - labelWidth / 2.0;
                    tableTop = y - labelHeight;
                    break;
                case GeometryHelpers.Side.Edge:
                    tableLeft = x - labelWidth / 2.0;
                    tableTop = y;
                    break;
            }

            // Both corners are recorded, truncated to long, so the table's full extent counts
            // toward the tracked bounds.
            BoundsTracker.UpdateBounds((long)tableLeft, (long)tableTop);
            BoundsTracker.UpdateBounds((long)tableLeft + labelWidth, (long)tableTop + labelHeight);
            // The table's top-left corner is written with invariant culture, so the decimal
            // separator does not depend on locale.
            attributeTable.Add(new XAttribute("point",
                string.Format(CultureInfo.InvariantCulture, "{0} {1}",
                    CoordinateExtensions.ToValidSvgDecimal(tableLeft),
                    CoordinateExtensions.ToValidSvgDecimal(tableTop))));

            // The rectangle is given as left, top, right, bottom.
            List<double> points = new List<double>
                {
                    tableLeft,
                    tableTop,
                    tableLeft + labelWidth, tableTop + labelHeight
                };
            double targetCapLengthD = 0;
            double sourceCapLengthD = 0;
            // The line and the rectangle are passed as arrays. The overlap lengths come back
            // through the ref doubles and are rounded afterwards.
            GeometryHelpers.IndexOfIntersection(bendingPoints.ToArray(), points.ToArray(), targetEnd,
                ref targetCapLengthD, ref sourceCapLengthD);
            targetCapLength = RoundToLong(targetCapLengthD);
            sourceCapLength = RoundToLong(sourceCapLengthD);
        }

        return attributeTable;
    }

    /// <summary>
    /// Only the first and last points are used. The result is start, then a point 20 past the
    /// middle offset 10 against the normal, then a point 20 before the middle offset 10 along it,
    /// then end. Example: (0,0)-(100,0) with unit normal (0,1) gives (70,-10) and (30,10).
    /// </summary>
    private static List<Tuple<long, long>> ComputeConnectorPoints(List<Tuple<long, long>> linePoints)
    {
        var x = linePoints[0].Item1;
        var y = linePoints[0].Item2;
        var endx = linePoints[linePoints.Count - 1].Item1;
        var endy = linePoints[linePoints.Count - 1].Item2;
        var part = GeometryHelpers.NormalizeWithLength(x, y, endx, endy);
        var directionX = part.Item1;
        var directionY = part.Item2;
        var length = part.Item3;
        var normal = GeometryHelpers.PerpendicularUnit(x, y, endx, endy);
        var normalX = normal.Item1;
        var normalY = normal.Item2;
        var halfLength = length / 2d;
        return new List<Tuple<long, long>>{
                    Tuple.Create((long)x, (long)y),
                    Tuple.Create((long)(x+directionX*(halfLength+20)-10*normalX), (long)(y+directionY*(halfLength+20)-10*normalY)),
                    Tuple.Create((long)(x+directionX*(halfLength-20)+10*normalX), (long)(y+directionY*(halfLength-20)+10*normalY)),
                    Tuple.Create((long)(endx), (long)(endy))};
    }

    /// <summary>
    /// Returns the first node showing this element, or null if none matches.
    /// </summary>
    private IMyGraphNode FindElementNode(IMyUmlElement element)
    {
        return CurrentDiagram.GraphNodes.FirstOrDefault(node => node.Element == element);
    }

    /// <summary>
    /// Same lookup as FindElementNode, typed for named elements.
    /// </summary>
    private IMyGraphNode FindNamedElementNode(IMyNamedElement element)
    {
        return CurrentDiagram.GraphNodes.FirstOrDefault(node => node.Element == element);
    }

    /// <summary>
    /// Mutable pair of long coordinates.
    /// </summary>
    private class LongPoint
    {
        public long X;
        public long Y;

        public LongPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }
}

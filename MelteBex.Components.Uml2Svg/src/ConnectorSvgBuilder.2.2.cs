using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.EAShapeScript2Svg.Generator;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using SkiaSharp;
using System.Text;
using System.Xml.Linq;

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Calculates the start and end point of a straight connector between two nodes
    /// </summary>
    /// <param name="a">Source node</param>
    /// <param name="b">Target node</param>
    /// <param name="flowDirection">Direction of the line, deciding which edges of the nodes are used</param>
    /// <param name="isChild">If set, the fallback coordinates are always used</param>
    /// <param name="connectorEnd"></param>
    /// <param name="fallbackX">X coordinate used for vertical lines if the preferred one does not fit both nodes</param>
    /// <param name="fallbackY">Y coordinate used for horizontal lines if the preferred one does not fit both nodes</param>
    /// <param name="preferredX">X coordinate used for vertical lines if it lies within both nodes</param>
    /// <param name="preferredY">Y coordinate used for horizontal lines if it lies within both nodes</param>
    /// <returns>Start point and end point of the line</returns>
    private static List<Tuple<long, long>> BuildRoutePoints(IMyGraphNode a, IMyGraphNode b, string flowDirection, bool isChild, ConnectorEnd connectorEnd, long fallbackX, long fallbackY, long preferredX, long preferredY)
    {
        var px = 0L;
        var py = 0L;
        var pz = 0L;
        var qa = 0L;

        var qb = new List<Tuple<long, long>>();

        // Vertical line, leaving and entering the nodes at their top or bottom edges
        if (flowDirection == StringLookup.Lookup(28619) || flowDirection == StringLookup.Lookup(28613))
        {
            // The preferred x is only used if it lies within both nodes
            if (!isChild && preferredX >= a.Left() && preferredX <= a.Right() && preferredX >= b.Left() && preferredX <= b.Right())
            {
                px = preferredX;
                pz = preferredX;
            }
            else
            {
                px = fallbackX;
                pz = fallbackX;
            }

            // Any vertical direction other than this one uses the bottom edges of both nodes.
            if (flowDirection == StringLookup.Lookup(28619))
            {
                py = a.Top();
                qa = b.Top();
            }
            else
            {
                py = a.Bottom();
                qa = b.Bottom();
            }
        }
        // Horizontal line, leaving and entering the nodes at their left or right edges
        else
        {
            // The preferred y is only used if it lies within both nodes
            if (!isChild && preferredY >= a.Top() && preferredY <= a.Bottom() && preferredY >= b.Top() && preferredY <= b.Bottom())
            {
                py = preferredY;
                qa = preferredY;
            }
            else
            {
                py = fallbackY;
                qa = fallbackY;
            }

            // Any horizontal direction other than this one, including unknown direction values,
            // uses the right edges of both nodes.
            if (flowDirection == StringLookup.Lookup(28615))
            {
                px = a.Left();
                pz = b.Left();
            }
            else
            {
                px = a.Right();
                pz = b.Right();
            }
        }

        // The result always holds exactly two points, start on node a and end on node b, sharing x
        // for vertical lines or y for horizontal ones.
        qb.Add(Tuple.Create(px, py));
        qb.Add(Tuple.Create(pz, qa));

        return qb;
    }
    /// <summary>
    /// Finds the middle of the node's side that lies closest to the given point
    /// </summary>
    /// <param name="source"></param>
    /// <param name="centerPointX"></param>
    /// <param name="centerPointY"></param>
    /// <param name="anchorX"></param>
    /// <param name="anchorY"></param>
    private static void ResolveAnchorPoint(IMyGraphNode source, long centerPointX, long centerPointY, out long anchorX,
        out long anchorY)
    {
        // The four candidates are the midpoints of the node's sides; the Width and Height halves
        // use integer division, so odd sizes round toward the top-left.
        var rightX = source.Right();
        var rightY = source.Top() + source.Height() / 2L;
        var bottomX = source.Left() + source.Width() / 2L;
        var bottomY = source.Bottom();
        var leftX = source.Left();
        var leftY = source.Top() + source.Height() / 2L;
        var topX = source.Left() + source.Width() / 2L;
        var topY = source.Top();

        double rightDistance = GeometryHelpers.Distance(centerPointX, centerPointY, rightX, rightY);
        double bottomDistance = GeometryHelpers.Distance(centerPointX, centerPointY, bottomX, bottomY);
        double leftDistance = GeometryHelpers.Distance(centerPointX, centerPointY, leftX, leftY);
        double topDistance = GeometryHelpers.Distance(centerPointX, centerPointY, topX, topY);

        double closestDistance = Math.Min(Math.Min(rightDistance, bottomDistance), Math.Min(leftDistance, topDistance));

        // Ties are settled in the order right, bottom, left, top, because exact equality with the
        // minimum picks the first side tested.
        if (closestDistance.Equals(rightDistance))
        {
            anchorX = rightX;
            anchorY = rightY;
        }
        else if (closestDistance.Equals(bottomDistance))
        {
            anchorX = bottomX;
            anchorY = bottomY;
        }
        else if (closestDistance.Equals(leftDistance))
        {
            anchorX = leftX;
            anchorY = leftY;
        }
        else
        {
            anchorX = topX;
            anchorY = topY;
        }
    }

    /// <summary>
    /// Creates the SVG group of a connector with its line and the labels at both ends
    /// </summary>
    /// <param name="points"></param>
    /// <param name="showTerminalMarker"></param>
    /// <param name="pointsFormatted"></param>
    /// <param name="cssIdentifier"></param>
    /// <param name="content"></param>
    /// <param name="terminalMarkerContent"></param>
    /// <param name="startMarkerContent"></param>
    /// <param name="flowCt"></param>
    /// <returns></returns>
    private XElement BuildConnectorSvg(List<Tuple<long, long>> points, bool showTerminalMarker, string pointsFormatted, string cssIdentifier, string content, string terminalMarkerContent, string startMarkerContent, int flowCt = -1)
    {
        XElement pathElement = null;

        // @formatter:off
        if (showTerminalMarker)
        {
            var d = new StringBuilder();
            d.AppendFormat(StringLookup.Lookup(24659), points[0].Item1, points[0].Item2);
            for (var i = 1; i < points.Count; i++)
            {
                d.AppendFormat(StringLookup.Lookup(24646), points[i].Item1, points[i].Item2);
            }
            pathElement = new XElement(StringLookup.Lookup(24767),
                new XAttribute("class", cssIdentifier),
                new XAttribute("id", pointsFormatted),
                string.IsNullOrEmpty(content) ? null : new XAttribute("content", content),
                new XAttribute("d", d.ToString())
            );
        }
        else if (flowCt < 0)
        {
            pathElement = new XElement(StringLookup.Lookup(24737),
                new XAttribute("class", cssIdentifier),
                new XAttribute("id", pointsFormatted),
                string.IsNullOrEmpty(content) ? null : new XAttribute("content", content),
                new XAttribute(StringLookup.Lookup(24730), string.Join(StringLookup.Lookup(24721), points.Select(g => $"L{g.Item1},{g.Item2}")))
            );
        }
        else if (points.Count > 2)
        {
            var d = new StringBuilder();
            d.AppendFormat("M{0},{1}", points[0].Item1, points[0].Item2);
            for (var i = 1; i < points.Count; i++)
            {
                // Only the point right after index flowCt is written with a lowercase "l", so its
                // coordinates are read relative to the previous point; all other points are
                // absolute.
                d.Append(i == flowCt + 1 ? "l" : "L");
                d.AppendFormat("{0},{1}", points[i].Item1, points[i].Item2);
            }
            pathElement = new XElement(StringLookup.Lookup(24767),
                new XAttribute("class", cssIdentifier),
                new XAttribute("id", pointsFormatted),
                string.IsNullOrEmpty(content) ? null : new XAttribute("content", content),
                new XAttribute("d", d.ToString())
            );
        }
        // @formatter:on

        XElement cardinalityMinElement = null;
        if (!string.IsNullOrWhiteSpace(terminalMarkerContent))
        {
            // The end label sits on the last point and is turned by the angle of the final
            // segment; points[^2] needs at least two points.
            var last = points.Last();
            var angle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.GetSegmentAngle(points[^2], last));
            cardinalityMinElement = new XElement(StringLookup.Lookup(24826),
                new XAttribute("id", pointsFormatted),
                new XAttribute(DiagramGenerator.XLinkNs + "href", "content/" + terminalMarkerContent),
                new XAttribute("transform", string.Format("translate({0},{1}) rotate({2})", last.Item1 - 5, last.Item2, angle))
            );
        }

        XElement cardinalityMaxElement = null;
        if (!string.IsNullOrWhiteSpace(startMarkerContent))
        {
            var first = points[0];
            var secondFirst = points[1];

            // The angle is taken from the second point towards the first, so the start label faces
            // away from the line just like the end label does.
            var angle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.GetSegmentAngle(secondFirst, first));
            cardinalityMaxElement = new XElement(StringLookup.Lookup(24826),
                new XAttribute("id", pointsFormatted),
                new XAttribute(DiagramGenerator.XLinkNs + "href", "content/" + startMarkerContent),
                new XAttribute("transform", string.Format("translate({0},{1}) rotate({2})", first.Item1 - 5, first.Item2, angle))
            );
        }

        var element = new XElement("g",
            new XAttribute("class", "connector"),
            pathElement,
            cardinalityMinElement,
            cardinalityMaxElement);
        // Every route point widens the diagram's bounds, even when no path element was built.
        foreach (var p in points)
        {
            DiagramGenerator.ExtendBounds(p.Item1, p.Item2);
        }
        return element;
    }
    private ShapeScriptSvg RenderStereotypeShape(IMyGraphEdge graphEdge, double scaling, double offset, int connectorWidth, int connectorColor)
    {
        var connectorScript = graphEdge.Element.GetStereotypeShapeScript(Logger);
        ShapeScriptSvg result = null;

        // With no script, or an empty one, null is returned and no error is recorded.
        if (!string.IsNullOrEmpty(connectorScript?.Script)) // can stereotyped connectors have their shape?
        {
            var connectorShapeScriptDocument = new EaShapeScript(LoggerFactory);
            // A failed read yields no SVG, but the errors collected while reading are still stored
            // below.
            if (connectorShapeScriptDocument.Read(connectorScript.Script))
            {
                var backgroundColor = new SKColor(252, 242, 227);
                // -1 means no connector colour is set, so the line falls back to black.
                var lineColor = connectorColor == -1 ? SKColors.Black : ContentExtensions.ColorFromEaInt(connectorColor);
                var drawingParameters = new ShapeScriptDrawingParameters(backgroundColor, SKColors.Black, lineColor,
                    connectorWidth, true, StringLookup.Lookup(24887), 10d, false, false, false);

                var gen = new SvgGenerator(connectorShapeScriptDocument, graphEdge, offset, drawingParameters,
                    LoggerFactory);

                // The result stays null when the script could not be read.
                result = gen.Generate(scaling, 15d);
            }

            if (connectorShapeScriptDocument.ErrorList.Count > 0)
            {
                // Only the first error list per stereotype name is kept; later connectors with the
                // same stereotype do not replace or add to it.
                if (!ErrorEntriesByKey.ContainsKey(connectorScript.StereotypeName))
                {
                    ErrorEntriesByKey.Add(connectorScript.StereotypeName, connectorShapeScriptDocument.ErrorList);
                }
            }
        }

        return result;
    }
}

using MelteBex.Components.ConfigurationStore;
using MelteBex.Components.EAShapeScript2Svg;
using SvgGenerator = MelteBex.Components.EAShapeScript2Svg.Generator.SvgGenerator;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    /// <summary>
    /// Finds the midpoint of the node side that lies nearest to the given point.
    /// </summary>
    /// <param name="node">Node whose sides are checked.</param>
    /// <param name="x1">X coordinate of the given point.</param>
    /// <param name="y1">Y coordinate of the given point.</param>
    /// <param name="x">X coordinate of the nearest side midpoint.</param>
    /// <param name="y">Y coordinate of the nearest side midpoint.</param>
    private static void FindNearestAnchor(IMyGraphNode node, long x1, long y1, out long x, out long y)
    {
        // Ties between sides go to right, then left, then top, then bottom, because of the order
        // of the checks below. Midpoints use integer division, so a height of 25 gives an offset
        // of 12.
        long right = node.Right();
        long center = node.Top() + node.Height() / 2;
        long top = node.Top();
        long left = node.Left();
        long bottom = node.Bottom();

        double distanceRight = GeometryHelpers.Distance(x1, y1, right, center);
        double distanceTop = GeometryHelpers.Distance(x1, y1, left + node.Width() / 2, top);
        double distanceLeft = GeometryHelpers.Distance(x1, y1, left, top + node.Height() / 2);
        double distanceBottom = GeometryHelpers.Distance(x1, y1, left + node.Width() / 2, bottom);

        var minDistance = Math.Min(Math.Min(distanceRight, distanceLeft), Math.Min(distanceTop, distanceBottom));

        // Exact equality is reliable here because minDistance is always one of the four computed
        // values.
        if (minDistance.Equals(distanceRight))
        {
            x = right;
            y = center;
        }
        else if (minDistance.Equals(distanceLeft))
        {
            x = left;
            y = top + node.Height() / 2;
        }
        else if (minDistance.Equals(distanceTop))
        {
            x = left + node.Width() / 2;
            y = top;
        }
        else
        {
            x = left + node.Width() / 2;
            y = bottom;
        }
    }

    /// <summary>
    /// Creates an XML element for the link between connectors representing this link.
    /// </summary>
    /// <param name="points">the coordinates for this link</param>
    /// <param name="drawLine">true to draw all points as a single path</param>
    /// <param name="stroke">stroke color of the line we want to draw</param>
    /// <param name="linkId">id of the link</param>
    /// <param name="strokeDashArray">line dash array to get dash in lines</param>
    /// <param name="startArrowheadRef">reference for start marker (null if not needed) / to create element in defs</param>
    /// <param name="endArrowheadRef">reference for end marker (null if not needed) / to create element in defs</param>
    /// <param name="innerLineIndexStart">index of the point after which a new path segment starts (-1 if not needed)</param>
    /// <returns></returns>
    private XElement BuildConnectorElement(List<Tuple<long, long>> points, bool drawLine, string stroke, string linkId, string strokeDashArray, string startArrowheadRef, string endArrowheadRef, int innerLineIndexStart = -1)
    {
        XElement linkElement = null;

        StringBuilder polyLineData;
        // If drawLine is false, innerLineIndexStart is not negative, and there are two points or
        // fewer, linkElement stays null. XElement drops null content, so the group then holds no
        // line.
        if (drawLine)
        {
            // Create line as "path"
            polyLineData = new StringBuilder();
            for (int i = 0; i < points.Count; i++)
            {
                if (i == 0)
                {
                    // After the initial "M", the following pairs are implicit line-to commands in
                    // SVG. For example, "M 0,0 10,0 10,20" draws two segments.
                    polyLineData.AppendFormat("M {0},{1}", points[0].Item1, points[0].Item2);
                }
                else
                {
                    polyLineData.AppendFormat(" {0},{1}", points[i].Item1, points[i].Item2);
                }
            }

            // A null attribute is skipped by XElement, so an empty dash array leaves the line
            // solid.
            linkElement = new XElement("path", new XAttribute("id", linkId), new XAttribute("stroke", stroke), (string.IsNullOrEmpty(strokeDashArray) ? null : new XAttribute("stroke-dasharray", strokeDashArray)),
                new XAttribute("d", polyLineData.ToString()));
        }
        else if (innerLineIndexStart < 0)
        {
            // Create line as "polyline"
            linkElement = new XElement("polyline", new XAttribute("id", linkId), new XAttribute("stroke", stroke), (string.IsNullOrEmpty(strokeDashArray) ? null : new XAttribute("stroke-dasharray", strokeDashArray)),
                new XAttribute("points", String.Join(" ", points.Select(x => x.Item1 + " " + x.Item2))));
        }
        else if (points.Count > 2)
        {
            // Create line as "path" starting a new segment after the inner line index
            polyLineData = new StringBuilder();
            polyLineData.AppendFormat("M {0},{1}", points[0].Item1, points[0].Item2);

            for (int i = 1; i < points.Count; i++)
            {
                // Only the point right after innerLineIndexStart gets the first separator, and
                // every other point gets the second. With innerLineIndexStart = 1, point 2 is the
                // one set apart.
                polyLineData.Append(i == innerLineIndexStart + 1 ? ResourceStrings.GetResourceString(17389) : ResourceStrings.GetResourceString(17378));
                polyLineData.AppendFormat(" {0},{1}", points[i].Item1, points[i].Item2);
            }

            linkElement = new XElement("path", new XAttribute("id", linkId), new XAttribute("stroke", stroke), (string.IsNullOrEmpty(strokeDashArray) ? null : new XAttribute("stroke-dasharray", strokeDashArray)),
                new XAttribute("d", polyLineData.ToString()));
        }

        XElement startArrowheadEl = null;
        if (!string.IsNullOrWhiteSpace(startArrowheadRef))
        {
            // The start marker sits on the last point and is angled from the second-to-last point.
            // This needs at least two points, or the index is out of range.
            var lastPoint = points.Last();
            var startAngle = GeometryHelpers.SlopeAngle(points[points.Count - 2], lastPoint).ToValidSvgDecimal();

            startArrowheadEl = new XElement(ResourceStrings.GetResourceString(17392),
                new XAttribute("stroke", stroke),
                new XAttribute(DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(17404), ResourceStrings.GetResourceString(17401) + startArrowheadRef),
                new XAttribute(ResourceStrings.GetResourceString(17403),
                    string.Format(ResourceStrings.GetResourceString(17357), lastPoint.Item1 - 5, lastPoint.Item2, startAngle)));
        }

        XElement endArrowheadEl = null;
        if (!string.IsNullOrWhiteSpace(endArrowheadRef))
        {
            // The end marker sits on the first point and is angled from the second point. This
            // also needs at least two points.
            var firstPoint = points[0];
            var endAngle = GeometryHelpers.SlopeAngle(points[1], firstPoint).ToValidSvgDecimal();

            endArrowheadEl = new XElement(ResourceStrings.GetResourceString(17392),
                new XAttribute("stroke", stroke),
                new XAttribute(DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(17404), ResourceStrings.GetResourceString(17401) + endArrowheadRef),
                new XAttribute(ResourceStrings.GetResourceString(17403),
                    string.Format(ResourceStrings.GetResourceString(17357), firstPoint.Item1 - 5, firstPoint.Item2, endAngle)));
        }

        var element = new XElement("g",
            new XAttribute("id", "connector"),
            linkElement,
            startArrowheadEl,
            endArrowheadEl);

        // Bounds grow by the line points only, not by the arrowhead extent.
        foreach (var point in points)
        {
            BoundsTracker.UpdateBounds(point.Item1, point.Item2);
        }

        return element;
    }

    private ShapeScriptSvg CreateShapeScriptSvg(IMyGraphEdge edge, double width, double height, int strokeThickness, int strokeColor)
    {
        var stereotypeShapeScript = edge.Element.GetStereotypeShapeScript(Logger);
        ShapeScriptSvg groupElement = null;
        // Returns null when the edge has no shape script or when reading it fails.
        if (!String.IsNullOrEmpty(stereotypeShapeScript?.Script))
        {
            var script = new EaShapeScript(LoggerFactory);
            var success = script.Read(stereotypeShapeScript.Script);
            if (success)
            {
                var fillColor = new SKColor(0xFC, 0xF2, 0xE3);
                // A stroke colour of -1 falls back to black.
                var edgeColor = strokeColor == -1 ? SKColors.Black : strokeColor.ColorFromEaInt();
                var fontColor = SKColors.Black;
                var diagramParameters = new ShapeScriptDrawingParameters(
                    fillColor,
                    fontColor,
                    edgeColor,
                    strokeThickness,
                    true,
                    ResourceStrings.GetResourceString(18062),
                    10.0,
                    false,
                    false,
                    false
                    );
                var generator = new SvgGenerator(script, edge, height,
                    diagramParameters, LoggerFactory);
                groupElement = generator.Generate(width, 15);
            }
            // Errors are recorded even when Read failed. Only the first error list seen for a
            // stereotype name is kept, and later lists for the same name are dropped.
            if (script.ErrorList.Count > 0)
            {
                if (!this.ErrorsByName.ContainsKey(stereotypeShapeScript.StereotypeName))
                {
                    ErrorsByName.Add(stereotypeShapeScript.StereotypeName, script.ErrorList);
                }
            }
        }
        return groupElement;
    }
}

/*
 * Places connector labels on an SVG diagram. Two static helpers each pick a point on a connector's
 * polyline: InterpolateLabelPosition works along the first or last segment, and ComputeLabelAnchor
 * works from the middle segment or the element's vertical centre. BuildLabelElement takes a
 * left/top position and shifts it by margins read from a property dictionary. It wraps the label
 * text in an SVG foreignObject holding an XHTML span. It also widens the shared diagram bounds
 * through DiagramGenerator.ExtendBounds so the whole label box stays inside the drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;

namespace MelteBex.Components.Uml2Svg;

/// <summary>
/// Defines the <see cref="ConnectorSvgBuilder" />
/// </summary>
internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    private XElement BuildLabelElement(string label, string parentId, Dictionary<string, string> properties, long left, long top, bool above = false)
    {
        long x;
        long y;
        // Sub-properties are looked up under parentId, and any missing margin, width or height
        // falls back to 0.
        var labelProperties = properties.GetSubPropValues(parentId);
        var marginLeft = labelProperties.GetValueInt("marginleft", 0);
        // The stored width is scaled by 1.3 and truncated, so 100 becomes 130.
        var width = (int)(labelProperties.GetValueInt("width", 0) * 1.3f);
        var height = labelProperties.GetValueInt("height", 0);
        var marginTop = labelProperties.GetValueInt("margintop", 0);

        // For a label placed above, x moves left by the label's pixel width: left 200, margin 10
        // and a text width of 50 give x = 160.
        x = left + marginLeft - (above ? (int)label.GetWidthInPixels() : 0);
        y = top + marginTop;

        // Both corners are passed so the bounds cover the whole box and not only its origin.
        DiagramGenerator.ExtendBounds(x, y);
        DiagramGenerator.ExtendBounds(x + width, y + height);

        var alignment = labelProperties.TryGetValue("alignment", out var set) ? set : "center";
        // An alignment text that does not parse as SideCase falls back to the enum's default
        // value.
        var align = Enum.TryParse(alignment, out SideCase a) ? a : default;

        return new XElement("foreignObject",
            new XAttribute("width", width),
            new XAttribute("height", height),
            new XAttribute("transform", $"translate({x},{y})"),
            new XElement(DiagramGenerator.XHtmlNs + "body",
                new XAttribute("xmlns", "http://www.w3.org/1999/xhtml"),
                new XElement(DiagramGenerator.XHtmlNs + "span",
                    new XAttribute("style", $"display: flex; justify-content: {align}; align-items: center; height: 100%"),
                    label)));
    }

    /// <summary>
    /// The InterpolateLabelPosition
    /// </summary>
    /// <param name="points">The <see cref="List{T}"/></param>
    /// <param name="left">The <see cref="long"/></param>
    /// <param name="top">The <see cref="long"/></param>
    /// <param name="aboveMiddleStartSegment">The bool</param>
    private static void InterpolateLabelPosition(List<Tuple<long, long>> points, out long left, out long top, bool aboveMiddleStartSegment)
    {
        // With a single segment the label sits a quarter or three quarters along it: from (0,0) to
        // (100,40) that gives (25,10) or (75,30), with the long cast truncating toward zero.
        if (points.Count == 2)
        {
            var p1 = points[0];
            var p2 = points[1];
            left = p1.Item1 + (long)((p2.Item1 - p1.Item1) * (aboveMiddleStartSegment ? 0.75 : 0.25));
            top = p1.Item2 + (long)((p2.Item2 - p1.Item2) * (aboveMiddleStartSegment ? 0.75 : 0.25));

            return;
        }
        // With more points the midpoint of the first or last segment is used; fewer than two
        // points would index out of range.
        var index = aboveMiddleStartSegment ? points.Count - 2 : 0;
        var start = points[index];
        var end = points[index + 1];

        left = start.Item1 + (end.Item1 - start.Item1) / 2;
        top = start.Item2 + (end.Item2 - start.Item2) / 2;
    }

    /// <summary>
    /// The ComputeLabelAnchor
    /// </summary>
    /// <param name="element">The <see cref="IMyGraphNode"/></param>
    /// <param name="connection">The <see cref="IMyGraphNode"/></param>
    /// <param name="points">The <see cref="List{T}"/></param>
    /// <param name="propertySourceName">The <see cref="string"/></param>
    /// <param name="propertyTargetName">The <see cref="string"/></param>
    /// <param name="left">The <see cref="long"/></param>
    /// <param name="top">The <see cref="long"/></param>
    private static void ComputeLabelAnchor(IMyGraphNode element, IMyGraphNode connection, List<Tuple<long, long>> points,
        string propertySourceName, string propertyTargetName, out long left, out long top)
    {
        if (propertySourceName != "alignment")
        {
            // Picks the segment start: 4 points give index 1, 5 give 2 and 6 give 3. The midpoint
            // of that segment and the next point is used.
            var middleIndex = points.Count < 6 ? (int)Math.Ceiling(points.Count / 2.0) - 1 : (int)Math.Floor(points.Count / 2.0);
            left = (points[middleIndex].Item1 + points[middleIndex + 1].Item1) / 2;
            top = (points[middleIndex].Item2 + points[middleIndex + 1].Item2) / 2;

            return;
        }
        // Either name differing from "alignment" yields the same middle-segment midpoint.
        if (propertyTargetName != "alignment")
        {
            var middleIndex = points.Count < 6 ? (int)Math.Ceiling(points.Count / 2.0) - 1 : (int)Math.Floor(points.Count / 2.0);
            left = (points[middleIndex].Item1 + points[middleIndex + 1].Item1) / 2;
            top = (points[middleIndex].Item2 + points[middleIndex + 1].Item2) / 2;

            return;
        }

        // When both names are "alignment", x is the first segment's midpoint and y is the
        // element's vertical centre: top 100 and height 40 give 120.
        left = (points[0].Item1 + points[1].Item1) / 2;
        top = element.Top() + element.Height() / 2;
    }
}

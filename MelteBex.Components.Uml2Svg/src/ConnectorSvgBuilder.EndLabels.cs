/*
 * Lays out the labels drawn at each end of a connector and adds them as child elements of the
 * connector's SVG. WriteEndLabels drives the end labels: for each end property,
 * CalculateLabelBounds writes the multiplicity text and returns its box, and WriteNameLabel then
 * places the role name and stereotype so they avoid that box. Both steps call GetLabelPlacement,
 * which decides which side of the end point to use from the node that FindGraphNode picks in
 * CurrentDiagram. Sizes and margins come from sub-property sets of the style dictionary cnt. Every
 * emitted label widens the shared BoundsTracker so the diagram extent covers it, and further
 * helpers build standalone text labels, multiplicity groups and edge offsets read from tagged
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.WeltaTro.MetaData;
using SkiaSharp;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    /// <summary>
    /// Centres a box of text width + 2 px horizontally on the knot point, reaching 7 px above it
    /// with a fixed height of 14. Example: knot (100, 50) and text width 30 give a box width of 32,
    /// so x = 100 - 16 = 84 and y = 43. The rectangle has a transparent stroke, and the text itself
    /// is anchored at the knot point.
    /// </summary>
    private XElement? BuildLabelElement(Tuple<long, long> knotPoint, string text)
    {
        var shapeHeight = 14f;

        var boxWidth = text.GetWidthInPixels() + 2;

        var shapeLeft = (long)(knotPoint.Item1 - boxWidth / 2d);
        var shapeTop = knotPoint.Item2 - 7;

        var shapeWidth = (long)boxWidth;
        var boxHeight = (long)shapeHeight;

        var labelSvg = new XElement(DiagramGenerator.SvgNs + "svg", new XAttribute("overflow", "visible"));
        labelSvg.Add(
            new XElement(DiagramGenerator.SvgNs + "rect",
                new XAttribute("x", shapeLeft),
                new XAttribute("y", shapeTop),
                new XAttribute("width", shapeWidth),
                new XAttribute("height", boxHeight),
                new XAttribute("stroke-width", 2),
                new XAttribute("stroke-opacity", 2),
                new XAttribute("stroke", "transparent")
            )
        );
        labelSvg.Add(
            new XElement(DiagramGenerator.SvgNs + "text",
                new XAttribute("x", knotPoint.Item1),
                new XAttribute("y", knotPoint.Item2),
                new XAttribute("stroke", "black"), text
            )
        );
        // Both opposite corners are reported, so the tracked extent covers the whole box and not
        // just its origin.
        BoundsTracker.UpdateBounds(shapeLeft, shapeTop);
        BoundsTracker.UpdateBounds(shapeLeft + shapeWidth, shapeTop + boxHeight);

        return labelSvg;
    }

    /// <summary>
    /// Keeps the diagram nodes whose element is the end element, and prefers one whose element is
    /// also the given connection. Failing that, it takes the first whose element is not a
    /// connection, and returns null when nothing matches.
    /// </summary>
    private IMyGraphNode? FindGraphNode(IMyUmlElement? endElement, IConnection? connection)
    {
        var nodesShowingEnd = CurrentDiagram.GraphNodes.Where(q => q.Element == endElement).ToList();
        var connectionNode = nodesShowingEnd.FirstOrDefault(w => w.Element == connection);
        return connectionNode ?? nodesShowingEnd.FirstOrDefault(w => w.Element is not IConnection);
    }

    /// <summary>
    /// The checks run in this order, so the earlier ones win. For a node spanning x 100..200 with
    /// top 50: x 90 gives Start, x 210 gives Center, (150, 60) gives Edge and (150, 40) gives End.
    /// With no node found, the result stays Start.
    /// </summary>
    private GeometryHelpers.Side GetLabelPlacement(IMyProperty prop, long x, long y)
    {
        var result = GeometryHelpers.Side.Start;
        var graphNode = FindGraphNode(prop.ConnectedElement as IMyNamedElement,
            prop.Owner as IConnection);
        if (graphNode != null)
        {
            if (graphNode.Left() >= x)
            {
                result = GeometryHelpers.Side.Start;
            }
            else if (graphNode.Right() <= x)
            {
                result = GeometryHelpers.Side.Center;
            }
            else if (graphNode.Top() < y)
            {
                result = GeometryHelpers.Side.Edge;
            }
            else
            {
                result = GeometryHelpers.Side.End;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns an empty rect when both bounds are null or the style is BasicLabel. WriteNameLabel
    /// treats an empty rect as nothing to avoid.
    /// </summary>
    private SKRect CalculateLabelBounds(bool isStart, IMyProperty prop, Dictionary<string, string> cnt, long x, long y,
        XElement svgDiagramLine)
    {
        var result = new SKRect();
        var lower = prop.Lower;
        var upper = prop.Upper;
        if (lower != null || upper != null)
        {
            // The start end reads its sizes from the UMLClient sub-properties, and the end end
            // reads them from UMLServer.
            var properties = cnt.GetSubPropValues(isStart ? "UMLClient" : "UMLServer");
            if (properties.GetValue("style", "svg") != "BasicLabel")
            {
                var marginTop = properties.GetValueInt("margin-top");
                var marginBottom = properties.GetValueInt("margin-bottom");
                var width = properties.GetValueInt("width");
                var height = properties.GetValueInt("height");
                long left = x + marginTop;
                long top = y + marginBottom;
                // Shifts the box off the end point by placement. Example: x 100, y 50, zero
                // margins, width 20 with Start gives left 100 - 25 = 75 and top 63.
                switch (GetLabelPlacement(prop, x, y))
                {
                    case GeometryHelpers.Side.Start:
                        left -= width + 5;
                        top += 13;
                        break;
                    case GeometryHelpers.Side.Center:
                        left += 5;
                        top += 13;
                        break;
                    case GeometryHelpers.Side.End:
                        left += 8;
                        top -= 10;
                        break;
                    case GeometryHelpers.Side.Edge:
                        left += 8;
                        top += 15;
                        break;
                }

                // The coordinates are narrowed to int for SKRect, and the returned rect is what
                // WriteNameLabel checks for overlap.
                result = new SKRect((int)left, (int)top, (int)left + width, (int)top + height);
                // The local function reads left and top after the switch, so the bounds record the
                // shifted box.
                ApplyToCoordinates();
                // Equal bounds print once, as in "1"; otherwise both are joined, as in "0..*". A
                // null lower with upper "*" gives "..*".
                var text = lower == upper ? lower : string.Format("{0}..{1}", lower, upper);
                if (!string.IsNullOrEmpty(text))
                {
                    // The position goes into text-anchor as "left,top" rather than into x and y
                    // attributes.
                    svgDiagramLine.Add(new XElement("text",
                        new XAttribute("text-anchor", string.Format("{0},{1}", left, top)), text));
                }

                void ApplyToCoordinates()
                {
                    BoundsTracker.UpdateBounds(left, top);
                    BoundsTracker.UpdateBounds(left + width, top + height);
                }
            }
        }

        return result;
    }

    private XElement? BuildMultiplicityNode(Dictionary<string, string> cnt, long x, long y, XElement content,
        bool vertical = false)
    {
        // Returns null when there is no content or the style is "hide"; otherwise it wraps the
        // content in a group placed at the point plus its margins.
        if (content != null)
        {
            if (cnt.GetValue("style", "svg") != "hide")
            {
                var marginLeft = cnt.GetValueInt("margin-left");
                var marginTop = cnt.GetValueInt("margin-top");
                var width = cnt.GetValueInt("width");
                var height = cnt.GetValueInt("height");
                long left = x + marginLeft;
                long top = y + marginTop;
                BoundsTracker.UpdateBounds(left, top);
                BoundsTracker.UpdateBounds(left + width, top + height);
                // The vertical flag only selects which Direction value is written into the
                // direction attribute.
                var direction = vertical ? Direction.Two : Direction.One;
                return new XElement("g",
                    new XAttribute("text-anchor", string.Format("{0},{1}", left, top)),
                    new XAttribute("direction", string.Format("{0}", direction)),
                    content);
            }
        }

        return null;
    }

    private void WriteNameLabel(bool isStart, IMyProperty prop, Dictionary<string, string> cnt, long x, long y,
        SKRect bounds, XElement svgDiagramLine)
    {
        // Empty strings become null, so a single null test per value decides what to render, and
        // the label is skipped when both are absent.
        string name = string.IsNullOrEmpty(prop.Name) ? null : prop.Name;
        var stereotypeName = prop.GetStereotypeName();
        string stereoName = string.IsNullOrEmpty(stereotypeName) ? null : $"«{stereotypeName}»";
        if (name is null && stereoName is null) return;
        // Role labels use their own sub-property sets, stt_start_role or stt_end_role, separate
        // from the multiplicity settings.
        var content = cnt.GetSubPropValues(isStart ? "stt_start_role" : "stt_end_role");
        if (content.GetValue("style", "svg") == "hide") return;
        var marginTop = content.GetValueInt("margin-top");
        var marginBottom = content.GetValueInt("margin-bottom");
        var width = content.GetValueInt("width");
        var height = content.GetValueInt("height");
        long left = x + marginTop;
        var top = y + marginBottom;
        var anchor = GetLabelPlacement(prop, x, y);
        // Except for Center, the label is moved left of the point by its width, or by 1.2 times
        // its width when a stereotype is shown. Example: x 100, width 40 with a stereotype gives
        // left 100 - 48 = 52.
        if (anchor == GeometryHelpers.Side.Center)
        {
            left += 5;
        }
        else
        {
            left -= stereoName is not null ? (long)(1.2 * width) : width;
        }

        // Edge places the label 15 px below the margin-adjusted point; every other placement lifts
        // it 10 px.
        if (anchor == GeometryHelpers.Side.Edge)
        {
            top += 15;
        }
        else
        {
            top -= 10;
        }

        // This needs vertical overlap beyond a 4 px margin at each edge, plus horizontal overlap.
        // When both hold, the name moves 30 px left of the multiplicity box. Example: Left 65,
        // width 40 gives -5, so left can go negative.
        if (!bounds.IsEmpty && bounds.Top + 4 < top + height)
        {
            if (bounds.Bottom - 4 > top && bounds.Left <= left + width && bounds.Right >= left)
            {
                left = (long)(bounds.Left - 30 - width);
            }
        }

        // This runs after the overlap shift, so the bounds reflect the final position.
        ApplyToCoordinates();
        // XElement ignores null content, so an absent name drops out, and alignment-baseline is
        // added to the stereotype only when a name is present.
        XElement? nameElement = name is not null
            ? new XElement("foreignObject", new XAttribute("class", "name"), name)
            : null;
        XElement? stereotypeElement = stereoName is not null
            ? new XElement("foreignObject", new XAttribute("class", "stereotype"), new XAttribute("dy", "-1em"),
                nameElement is not null ? new XAttribute("alignment-baseline", "middle") : null, stereoName)
            : null;
        // The wrapper records the owner's UML type as a class and the property's identifier in the
        // start attribute, and its text holds the name before the stereotype.
        svgDiagramLine.Add(new XElement("svg",
            new XAttribute("class", "owner-" + prop.UmlType.ToString()),
            new XAttribute("start", prop.Identifier.Id),
            new XAttribute("text-anchor", $"{left},{top}"),
            new XElement("text", nameElement, stereotypeElement)));

        void ApplyToCoordinates()
        {
            BoundsTracker.UpdateBounds(left, top);
            BoundsTracker.UpdateBounds(left + width, top + height);
        }
    }

    /// <summary>
    /// points must be non-empty when either property is given, or indexing throws. The multiplicity
    /// comes first because the name label is placed to avoid it.
    /// </summary>
    private void WriteEndLabels(Dictionary<string, string> cnt, List<Tuple<long, long>> points, IMyProperty? startProperty,
        IMyProperty? endProperty, XElement svgDiagramLine)
    {
        if (startProperty is not null)
        {
            // The start labels sit at the first point and the end labels at the last, so a
            // single-point list puts both ends on the same spot.
            var firstPoint = points[0];
            var startBounds = CalculateLabelBounds(true, startProperty, cnt, firstPoint.Item1, firstPoint.Item2,
                svgDiagramLine);
            WriteNameLabel(true, startProperty, cnt, firstPoint.Item1, firstPoint.Item2, startBounds, svgDiagramLine);
        }

        if (endProperty is not null)
        {
            var lastPoint = points[^1];
            var endBounds = CalculateLabelBounds(false, endProperty, cnt, lastPoint.Item1, lastPoint.Item2,
                svgDiagramLine);
            WriteNameLabel(false, endProperty, cnt, lastPoint.Item1, lastPoint.Item2, endBounds, svgDiagramLine);
        }
    }


    /// <summary>
    /// Reads four tagged values from the edge's element as integers, taking the first value for
    /// each name. A missing tag counts as 0, and non-numeric text makes long.Parse throw.
    /// </summary>
    private static List<Tuple<long, long>> ReadEdgeWaypoints(IMyGraphEdge edge)
    {
        var edgeElement = edge.Element;
        var directionOffsetXText =
            edgeElement.GetTaggedValueByName("DirectionLabelOffsetX").Select(tv => tv.Value).FirstOrDefault();
        var directionOffsetYText =
            edgeElement.GetTaggedValueByName("DirectionLabelOffsetY").Select(tv => tv.Value).FirstOrDefault();
        var sourceOffsetXText =
            edgeElement.GetTaggedValueByName("SourceEndPointOffsetX").Select(tv => tv.Value).FirstOrDefault();
        var sourceOffsetYText =
            edgeElement.GetTaggedValueByName("SourceEndPointOffsetY").Select(tv => tv.Value).FirstOrDefault();

        var directionOffsetX = directionOffsetXText is not null ? long.Parse(directionOffsetXText) : 0L;
        // Y offsets are negated, flipping their sign relative to the stored tag value.
        var directionOffsetY = directionOffsetYText is not null ? -long.Parse(directionOffsetYText) : 0L;
        var sourceOffsetX = sourceOffsetXText is not null ? long.Parse(sourceOffsetXText) : 0L;
        var sourceOffsetY = sourceOffsetYText is not null ? -long.Parse(sourceOffsetYText) : 0L;
        List<Tuple<long, long>> waypoints = new List<Tuple<long, long>>();
        // Two tuples, the direction offset followed by the source offset, are returned only when
        // each pair has a nonzero component. Otherwise the list is empty; for example, offsets 10,
        // 5 with a source of 0, 0 give no waypoints.
        if ((directionOffsetX != 0L || directionOffsetY != 0L) && (sourceOffsetX != 0L || sourceOffsetY != 0L))
        {
            waypoints.Add(new Tuple<long, long>(directionOffsetX, directionOffsetY));
            waypoints.Add(new Tuple<long, long>(sourceOffsetX, sourceOffsetY));
        }

        return waypoints;
    }

    private XElement BuildInformationFlowLabel(IEnumerable<IMyInformationFlow> inFlows, string labelStyleKey,
        Dictionary<string, string> cnt, long startX, long startY)
    {
        var picRightToLeft = ((IMyUmlElement)CurrentDiagram).GetPropertyValue("Default",
            "Drawing Order for Name Direction") == "Right to Left";


        // The stereotype names of all flows are joined with commas into one string, and the label
        // point is moved to (startX - 10, startY + 10).
        return BuildLabelElement(
            string.Join(",", inFlows.SelectMany(q => q.GetStereotypeNames())),
            labelStyleKey, cnt, startX - 10, startY + 10, false);
    }
}

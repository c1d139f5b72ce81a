/*
 * Builds the SVG fragments that annotate a connector: a boxed text label, the multiplicity and
 * role-name labels at each end of an edge, and the stereotype text of information flows. For each
 * end, AddEndLabels first places the multiplicity, then passes that box to AddPropertyLabel so the
 * role name can move clear of it. Both placements use GetAttachmentSide, which compares the end
 * point with the graph node found by FindGraphNode. Every placed label widens the diagram through
 * DiagramGenerator.ExtendBounds, so the overall canvas grows to include it.
 */
using SkiaSharp;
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

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Centres a 14-pixel-high white box on the start point behind the text and wraps both in a
    /// horizontally mirrored svg element. For example, a 40 px wide text at (100, 50) gives
    /// textWidth 42, boxLeft 100 - 21 = 79, boxTop 43 and boxWidth 42.
    /// </summary>
    private XElement BuildTextLabel(Tuple<long, long> startPoint, string valueWithInfo)
    {
        var labelNode = new XElement(DiagramGenerator.SvgNs + "svg", new XAttribute("transform", "scale(-1,1)"));

        var textWidth = CoordinateExtensions.GetWidthInPixels(valueWithInfo) + 2f;
        var boxLeft = (long)(startPoint.Item1 - textWidth / 2d);
        var boxTop = startPoint.Item2 - 7;
        var boxWidth = (long)textWidth;

        labelNode.Add(
            new XElement(
                DiagramGenerator.SvgNs + "rect",
                new XAttribute("x", boxLeft),
                new XAttribute("y", boxTop),
                new XAttribute(StringLookup.Lookup(19072), boxWidth),
                new XAttribute(StringLookup.Lookup(19198), 14L),
                new XAttribute(StringLookup.Lookup(19189), 2),
                new XAttribute(StringLookup.Lookup(19184), 2),
                new XAttribute("fill", "white")));

        labelNode.Add(
            new XElement(
                DiagramGenerator.SvgNs + "text",
                new XAttribute("x", startPoint.Item1),
                new XAttribute("y", startPoint.Item2),
                new XAttribute("fill", "black"),
                valueWithInfo));

        // Both opposite corners of the box are reported so the diagram bounds cover the whole
        // label, not just its origin.
        DiagramGenerator.ExtendBounds(boxLeft, boxTop);
        DiagramGenerator.ExtendBounds(boxLeft + boxWidth, boxTop + 14);

        return labelNode;
    }

    /// <summary>
    /// Prefers a graph node drawn for the connection itself and otherwise takes the first node for
    /// the element that is not a connection. Returns null when neither exists.
    /// </summary>
    private IMyGraphNode FindGraphNode(IMyNamedElement element, IConnection connection)
    {
        var graphNodes = Diagram.GraphNodes.Where(x => x.Element == element || x.Element == connection).ToList();
        var foundClass = graphNodes.FirstOrDefault(x => x.Element == connection);
        if (foundClass == null)
            foundClass = graphNodes.FirstOrDefault(x => !(x.Element is IConnection));

        return foundClass;
    }

    /// <summary>
    /// Starts from Top, which is also the result when no graph node is found. If the node's left
    /// edge is at or right of X the result is Top, and if its right edge is at or left of X it is
    /// Right. When X falls strictly inside the node, the result is Left if the node's top is above
    /// Y and Bottom otherwise.
    /// </summary>
    private GeometryHelpers.Side GetAttachmentSide(IMyProperty element, long positionX, long positionY)
    {
        var side = GeometryHelpers.Side.Top;

        var graphNode = FindGraphNode(
                element.ConnectedElement as IMyNamedElement,
                element.Owner as IConnection);

        if (graphNode != null)
        {
            if (graphNode.Left() >= positionX)
                return side;

            if (graphNode.Right() <= positionX)
                return GeometryHelpers.Side.Right;

            side = graphNode.Top() < positionY
                ? GeometryHelpers.Side.Left
                : GeometryHelpers.Side.Bottom;
        }

        return side;
    }

    /// <summary>
    /// Returns an empty rectangle when the end has neither bound or its style hides multiplicity.
    /// Otherwise it returns the box the label occupies, which AddPropertyLabel then avoids.
    /// </summary>
    private SKRect GetMultiplicityBounds(
        bool isSource,
        IMyProperty element,
        Dictionary<string, string> namedContent,
        long positionX,
        long positionY,
        XElement parentNode)
    {
        var multiplicityBox = new SKRect();

        var label = ((IMyMultiplicityElement)element).Lower;

        var upper = ((IMyMultiplicityElement)element).Upper;

        if (label != null || upper != null)
        {
            // Source and target ends read separate style groups, so each end can be offset and
            // sized on its own.
            var propValues =
                namedContent.GetSubPropValues(!isSource
                    ? Constants.StyleMultTarget
                    : Constants.StyleMultSource);

            // Any value other than "false", including the "Inherited" default, lets the label
            // render.
            if (propValues.GetValue("Multiplicity_Hide", "Inherited") != "false")
            {
                var offset = propValues.GetValueInt("Multiplicity_Offset_X", 0);

                var offsetX = positionX + offset;

                long offsetY = propValues.GetValueInt("Multiplicity_Offset_Y", 0);

                var noteWidth = propValues.GetValueInt("Multiplicity_Length_Width", 0);
                var noteHeight = propValues.GetValueInt("Multiplicity_Length_Height", 0);

                offsetY = positionY + offsetY;

                var side = GetAttachmentSide(element, positionX, positionY);

                // Each side nudges the label away from the line end. For Top with noteWidth 20 at
                // (100, 50) and zero offsets, X becomes 100 - 25 = 75 and Y becomes 63.
                switch (side)
                {
                    case GeometryHelpers.Side.Top:
                        offsetX -= noteWidth + 5;
                        offsetY += 13;
                        break;
                    case GeometryHelpers.Side.Right:
                        offsetX += 5;
                        offsetY += 13;
                        break;
                    case GeometryHelpers.Side.Bottom:
                        offsetX += 8;
                        offsetY -= 10;
                        break;
                    case GeometryHelpers.Side.Left:
                        offsetX += 8;
                        offsetY += 15;
                        break;
                }

                // Coordinates are truncated to int here, while the text and bounds below keep the
                // long values.
                multiplicityBox = new SKRect(
                    (int)offsetX,
                    (int)offsetY,
                    (int)(offsetX + noteWidth),
                    (int)(offsetY + noteHeight));

                DiagramGenerator.ExtendBounds(offsetX, offsetY);
                DiagramGenerator.ExtendBounds(offsetX + noteWidth, offsetY + noteHeight);

                // Equal bounds print once, for example "1". Otherwise the form is "lower..upper",
                // so "0" and "*" give "0..*", and a missing lower bound leaves "..*".
                var content = upper == label ? label : string.Format("{0}..{1}", label, upper);

                if (!string.IsNullOrEmpty(content))
                {
                    parentNode.Add(
                        new XElement("text", new XAttribute("transform", $"translate({offsetX} {offsetY})"), content));
                }
            }
        }

        return multiplicityBox;
    }

    /// <summary>
    /// Returns null when there is no content or when the lookup-keyed setting holds the
    /// lookup-keyed hiding value. Otherwise it wraps the content at the style offset, with the
    /// given alignment formatted into an attribute.
    /// </summary>
    private XElement CreateLabelElement(
        Dictionary<string, string> namedContent,
        long positionX,
        long positionY,
        XElement content,
        bool alignToStart = false)
    {
        if (content == null)
            return null;

        if (namedContent.GetValue(StringLookup.Lookup(19224), StringLookup.Lookup(19220)) == StringLookup.Lookup(19222))
            return null;

        var offsetX = namedContent.GetValueInt(StringLookup.Lookup(19216), 0);
        var offsetY = namedContent.GetValueInt(StringLookup.Lookup(19219), 0);

        var noteWidth = namedContent.GetValueInt(StringLookup.Lookup(19209), 0);
        var noteHeight = namedContent.GetValueInt(StringLookup.Lookup(19214), 0);

        var positionOffsetX = positionX + offsetX;
        var positionOffsetY = positionY + offsetY;

        DiagramGenerator.ExtendBounds(positionOffsetX, positionOffsetY);
        DiagramGenerator.ExtendBounds(positionOffsetX + noteWidth, positionOffsetY + noteHeight);

        var alignment = alignToStart ? LabelAlignment.Start : LabelAlignment.End;

        return new XElement(
            StringLookup.Lookup(19204),
            new XAttribute(StringLookup.Lookup(19206),
                string.Format(StringLookup.Lookup(19320), positionOffsetX, positionOffsetY)),
            new XAttribute(StringLookup.Lookup(19307),
                string.Format(StringLookup.Lookup(19297), alignment)),
            content);
    }

    private void AddPropertyLabel(
        bool isSource,
        IMyProperty element,
        Dictionary<string, string> namedContent,
        long positionX,
        long positionY,
        SKRect ownerRect,
        XElement parentNode)
    {
        // An empty name is treated as no name, so a label with only a stereotype still renders.
        var label = string.IsNullOrEmpty(element.Name) ? null : element.Name;

        var stereoType = element.GetStereotypeName();

        var stereoTypeText = string.IsNullOrEmpty(stereoType)
            ? null
            : StringLookup.Lookup(19376) + stereoType + StringLookup.Lookup(19379);

        if ((label != null) || (stereoTypeText != null))
        {
            var propValues =
                namedContent.GetSubPropValues(!isSource
                    ? Constants.StylePropTarget
                    : Constants.StylePropSource);

            if (propValues.GetValue("Hide", "Inherited") != "false")
            {
                var offsetX = propValues.GetValueInt("Offset_X", 0);

                var offsetY = propValues.GetValueInt("Offset_Y", 0);

                var noteWidth = propValues.GetValueInt("Length_Width", 0);
                var noteHeight = propValues.GetValueInt("Length_Height", 0);

                var positionOffsetX = positionX + offsetX;

                var positionOffsetY = positionY + offsetY;

                var side = GetAttachmentSide(element, positionX, positionY);

                // Only a Right-side label moves right, by 5. Every other side shifts left by the
                // label width, and by 1.2 times that width when stereotype text makes the label
                // wider.
                if (side == GeometryHelpers.Side.Right)
                    positionOffsetX += 5;
                else
                    positionOffsetX -= (long)(stereoTypeText != null ? 1.2 * noteWidth : noteWidth);

                // Left-side labels drop 15 below the end point, and all others rise 10 above it.
                if (side == GeometryHelpers.Side.Left)
                    positionOffsetY += 15;
                else
                    positionOffsetY -= 10;

                // This is an overlap test against the multiplicity box, with 4 px of slack at its
                // top and bottom. On overlap the label jumps to 30 px left of the box, so a box at
                // Left 75 with noteWidth 20 gives X = 25.
                if (!ownerRect.IsEmpty && ownerRect.Top + 4 < positionOffsetY + noteHeight)
                {
                    if (ownerRect.Left <= positionOffsetX + noteWidth &&
                        ownerRect.Bottom - 4 > positionOffsetY &&
                        ownerRect.Right >= positionOffsetX)
                    {
                        positionOffsetX = (long)(ownerRect.Left - 30 - noteWidth);
                    }
                }

                DiagramGenerator.ExtendBounds(positionOffsetX, positionOffsetY);
                DiagramGenerator.ExtendBounds(positionOffsetX + noteWidth, positionOffsetY + noteHeight);

                // Both parts are optional. XElement skips null content, so a missing name or
                // stereotype simply adds nothing.
                var nameElement = label == null
                    ? null
                    : new XElement("text",
                        new XAttribute(StringLookup.Lookup(19336), "middle"),
                        label);

                // The extra attribute is added only when a name is also present. When the
                // stereotype stands alone, the null attribute is dropped.
                var stereotypeElement = stereoTypeText == null
                    ? null
                    : new XElement(
                        "text",
                        new XAttribute(StringLookup.Lookup(19336), "middle"),
                        new XAttribute(StringLookup.Lookup(19410), "Inherited"),
                        nameElement == null
                            ? null
                            : new XAttribute(StringLookup.Lookup(19404), StringLookup.Lookup(19407)),
                        stereoTypeText);

                // The group carries the element's UML type and Guid as attributes and is mirrored
                // with scale(-1, 1), like the label in BuildTextLabel.
                parentNode.Add(new XElement("svg",
                    new XAttribute(StringLookup.Lookup(19336),
                        StringLookup.Lookup(19399) + element.UmlType.ToString()),
                    new XAttribute(StringLookup.Lookup(19516), element.Guid),
                    new XAttribute("transform",
                        $"translate({positionOffsetX} {positionOffsetY}) scale(-1, 1)"),
                    new XElement("text",
                        nameElement,
                        stereotypeElement)));
            }
        }
    }

    /// <summary>
    /// The source end uses the first point and the target end the last. The point list must be
    /// non-empty whenever either property is non-null, or the indexing throws.
    /// </summary>
    private void AddEndLabels(Dictionary<string, string> namedContent, List<Tuple<long, long>> pointlist,
        IMyProperty sourceElement, IMyProperty targetElement, XElement parentNode)
    {
        if (sourceElement != null)
        {
            var startPoint = pointlist[0];

            // Multiplicity is placed before the role name because its box is the obstacle the name
            // is moved away from.
            var srcRect = GetMultiplicityBounds(true, sourceElement, namedContent, startPoint.Item1, startPoint.Item2,
                parentNode);
            AddPropertyLabel(true, sourceElement, namedContent, startPoint.Item1, startPoint.Item2, srcRect,
                parentNode);
        }

        if (targetElement == null)
            return;

        var endPoint = pointlist[(pointlist.Count - 1)];

        var targetRect = GetMultiplicityBounds(false, targetElement, namedContent, endPoint.Item1, endPoint.Item2,
            parentNode);

        AddPropertyLabel(false, targetElement, namedContent, endPoint.Item1, endPoint.Item2, targetRect,
            parentNode);
    }

    /// <summary>
    /// Reads two label positions from tagged values, negating Y. Convert.ToInt64 throws on text
    /// that is not numeric.
    /// </summary>
    private static List<Tuple<long, long>> ParseLabelOffsets(IMyGraphEdge ge)
    {
        var e = ge.Element;

        var NoteXText = e.GetTaggedValueByName("NoteX1").Select(x => x.Content).FirstOrDefault();
        var NoteYText = e.GetTaggedValueByName("NoteY1").Select(x => x.Content).FirstOrDefault();

        var NoteX2Text = e.GetTaggedValueByName("NoteX2").Select(x => x.Content).FirstOrDefault();
        var NoteY2Text = e.GetTaggedValueByName("NoteY2").Select(x => x.Content).FirstOrDefault();

        var noteX = NoteXText == null ? 0 : Convert.ToInt64(NoteXText);
        var noteY = NoteYText == null ? 0 : -Convert.ToInt64(NoteYText);

        var noteX2 = NoteX2Text == null ? 0 : Convert.ToInt64(NoteX2Text);
        var noteY2 = NoteY2Text == null ? 0 : -Convert.ToInt64(NoteY2Text);

        var ptList = new List<Tuple<long, long>>();

        // Both points are returned only when each pair has a non-zero coordinate; otherwise the
        // list is empty. For example, X1 "12", Y1 "30" and Y2 "5" with no X2 give (12, -30) and
        // (0, -5).
        if ((noteX != 0 || noteY != 0) && (noteX2 != 0 || noteY2 != 0))
        {
            ptList.Add(new Tuple<long, long>(noteX, noteY));
            ptList.Add(new Tuple<long, long>(noteX2, noteY2));
        }

        return ptList;
    }

    private XElement BuildInformationFlowLabel(
        IEnumerable<IMyInformationFlow> informationList,
        string label,
        Dictionary<string, string> nameContent,
        long positionX,
        long positionY)
    {
        // All stereotype names of all flows are joined into one value with CRLF between them.
        const string textSeparator = "\r\n";

        var valueWithStereotype = string.Join(textSeparator,
            informationList.SelectMany(info => info.GetStereotypeNames()));

        // The label is anchored 10 left and 10 below the given point before it is handed to
        // BuildLabelElement with false as its last argument.
        return BuildLabelElement(valueWithStereotype, label, nameContent, positionX - 10, positionY + 10, false);
    }
}

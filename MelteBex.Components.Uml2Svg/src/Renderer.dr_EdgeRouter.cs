/*
 * Builds the SVG group for one diagram edge, or returns null when the edge should not be drawn.
 * BuildConnectorSvg first works out the two end elements and their graph nodes, then gets the
 * route points. It then chooses the line style and end markers from the UML type, aggregation,
 * stereotypes and direction, and resolves line width and colour. After that it places optional
 * shape-script parts and the name, flow and end labels. The route points are computed once and
 * then adjusted in place by the end labels, so every later step draws on the adjusted endpoints.
 */
using IModelObject = MelteBex.DataModels.WeltaTro.MetaData.IModelObject;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using MelteBex.DataModels.WeltaTro.MetaData;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{

    /// <summary>
    /// Returns a group element holding the connector line, its markers, shapes and labels, or null
    /// for any of many skip conditions checked in order below; callers must accept null as "draw
    /// nothing".
    /// </summary>
    public XElement BuildConnectorSvg(IMyGraphEdge edge)
    {
        // Connector elements are not drawn on use case diagrams; other edge kinds on those
        // diagrams continue.
        if (CurrentDiagram.DiagramType == DiagramTypes.UseCase && edge.Element is IMyConnector)
        {
            return null;
        }

        // The same resource string serves as both the default and the expected value, so a diagram
        // without this property passes the check and only an explicitly different value suppresses
        // every edge.
        if (((IMyUmlElement)CurrentDiagram).GetPropertyValue(ResourceStrings.GetResourceString(18068), ResourceStrings.GetResourceString(18075)) != ResourceStrings.GetResourceString(18075))
        {
            return null;
        }

        if (edge.IsHidden)
        {
            return null;
        }

        // sourceEnd and targetEnd stay null unless a property end is found; label and marker code
        // below checks for null before reading them.
        IMyProperty sourceEnd = null, targetEnd = null;
        List<IMyUmlElement> endElements = null;
        var isShownAsAbstraction = false;
        var element = edge.Element;
        var connection = element as IConnection;
        if (connection != null)
        {
            // For a connection, the start element is the element of the first owned end and the
            // end element is that of the second, matching sourceEnd and targetEnd.
            endElements = connection.OwnedEnds.Select(end => (IMyUmlElement)end.ConnectedElement).ToList();
            sourceEnd = connection.OwnedEnds.ElementAt(0) as IMyProperty;
            targetEnd = connection.OwnedEnds.ElementAt(1) as IMyProperty;
            // Scans every edge on the current diagram; if another shown connection lists this
            // element among its abstractions, this edge is drawn through that connection's flow
            // labels instead, and is skipped below.
            isShownAsAbstraction = CurrentDiagram.GraphEdges.Select(graphEdge => graphEdge.Element).OfType<IConnection>()
                .Any(shown => shown.Abstractions.Any(abstraction => ReferenceEquals(abstraction, element)));
        }
        else
        {
            // A missing tagged value falls back to a resource default, and TryParse leaves
            // isReversed false when the text is not a boolean.
            var reversedText = ((IMyUmlElement)element).GetTaggedValueByName(ResourceStrings.GetResourceString(18149)).Select(taggedValue => taggedValue.Value).FirstOrDefault() ?? ResourceStrings.GetResourceString(18122);
            bool.TryParse(reversedText, out var isReversed);
            var connectionEnd = element as IConnectionEnd;
            // When the element is neither a connection nor a connection end, endElements stays
            // null and the method returns null at the count check.
            if (connectionEnd != null)
            {
                var owner = ((IMyUmlElement)element).Owner;
                IMyNamedElement connected = connectionEnd.ConnectedElement as IMyNamedElement;
                endElements = new List<IMyUmlElement>();
                // Reversal swaps which side the end property belongs to: reversed makes the owner
                // the start and the end a targetEnd, otherwise the connected element is the start
                // and the end is a sourceEnd.
                if (isReversed)
                {
                    targetEnd = connectionEnd as IMyProperty;
                    endElements.Add(owner);
                    endElements.Add((IMyUmlElement)connected);
                }
                else
                {
                    sourceEnd = connectionEnd as IMyProperty;
                    endElements.Add((IMyUmlElement)connected);
                    endElements.Add(owner);
                }
            }
        }

        if (isShownAsAbstraction)
        {
            return null;
        }

        // Both an end element list with fewer than two entries and one with null entries mean the
        // edge has no drawable pair.
        if (endElements == null || endElements.Count <= 1)
        {
            return null;
        }

        var startElement = endElements.ElementAt(0);
        var endElement = endElements.ElementAt(1);

        if (startElement == null)
        {
            return null;
        }

        if (endElement == null)
        {
            return null;
        }

        IMyGraphNode sourceNode, targetNode;
        // Connection ends look nodes up by element alone, while connections pass the connection
        // itself to FindGraphNode, so the same element can resolve to a different node depending
        // on the path taken.
        if (connection == null)
        {
            var nodes = endElements.Select(FindElementNode).ToList();
            sourceNode = nodes[0];
            targetNode = nodes[1];
        }
        else
        {
            sourceNode = FindGraphNode(startElement, connection);
            targetNode = FindGraphNode(endElement, connection);
        }

        if (sourceNode == null)
        {
            return null;
        }

        if (targetNode == null)
        {
            return null;
        }

        var relation = GetRelativePosition(sourceNode, targetNode);
        // Relations One and Four count as side by side; aggregation and some usage edges are
        // skipped in that layout further down.
        var isSideBySide = relation == EndRelation.One || relation == EndRelation.Four;

        // lineProperties and labelProperties are dictionaries read many times below for width,
        // colour, line mode, label segment and label visibility.
        var lineProperties = edge.GetPropertyValues(ResourceStrings.GetResourceString(18224));
        var labelProperties = edge.GetPropertyValues(ResourceStrings.GetResourceString(18238));

        var umlType = ((IMyUmlElement)element).UmlType;
        List<Tuple<long, long>> points;
        // Connectors on object diagrams keep their stored waypoints; all other edges get a route
        // computed from the two nodes and the edge properties.
        if ((((IMyUmlElement)edge).Owner as IMyDiagram).DiagramType == DiagramTypes.Object && umlType == AllUmlTypes.Connector)
        {
            points = ReadEdgeWaypoints(edge);
        }
        else
        {
            points = ComputeConnectorRoute(edge, sourceNode, targetNode, lineProperties, labelProperties);
        }

        // A single point or none cannot form a line segment, and later code indexes points[1] and
        // points[Count - 1].
        if (points.Count < 2)
        {
            return null;
        }

        // Only edges of this connector type have their point list recomputed from the route
        // points.
        if (element.GetEaConnectorType() == ResourceStrings.GetResourceString(18183))
        {
            points = ComputeConnectorPoints(points);
        }

        // Flattens the points into x, y pairs, for example (10,20),(30,40) becomes [10,20,30,40];
        // it is filled before the end labels move the endpoints, so both labels see the original
        // route.
        var coordinates = new List<double>();
        foreach (var point in points)
        {
            coordinates.Add(point.Item1);
            coordinates.Add(point.Item2);
        }

        // When an end label is built, the first point is replaced by the position it returns, so
        // the line starts where the label code anchored it.
        XElement sourceLabel = BuildAttributeLabel(sourceEnd, sourceNode, coordinates, false, out var sourceX, out var sourceY);
        if (sourceLabel != null)
        {
            points[0] = new Tuple<long, long>(sourceX, sourceY);
        }

        // The same applies to the last point for the target end label.
        XElement targetLabel = BuildAttributeLabel(targetEnd, targetNode, coordinates, true, out var targetX, out var targetY);
        if (targetLabel != null)
        {
            points[points.Count - 1] = new Tuple<long, long>(targetX, targetY);
        }

        var targetAggregated = false;
        var sourceAggregated = false;
        var abstractions = connection != null
          ? connection.Abstractions.ToList()
          : null;
        var connector = element as IMyConnector;

        string lineStyle, targetMarker, sourceMarker;
        // Abstraction-bearing connections and assembly connectors take the default line style with
        // no end markers, and they skip the UML-type switch and direction filtering entirely.
        if ((abstractions != null && abstractions.Count > 0)
          || (connector != null
          && connector.Kind == ConnectorKind.Assembly))
        {
            lineStyle = ResourceStrings.GetResourceString(18197);
            targetMarker = "";
            sourceMarker = "";
        }
        else if (element.GetEaType() == ResourceStrings.GetResourceString(18207))
        {
            lineStyle = ResourceStrings.GetResourceString(18272);
            targetMarker = "";
            sourceMarker = "";
        }
        else
        {
            // Default markers go on both ends; the switch may change them, and the direction
            // filter after it may still clear them.
            lineStyle = ResourceStrings.GetResourceString(18197);
            targetMarker = ResourceStrings.GetResourceString(18294);
            sourceMarker = ResourceStrings.GetResourceString(18294);
            switch (umlType)
            {
                case AllUmlTypes.Association:
                    // An end counts as aggregated for any aggregation kind other than None, and
                    // only when that end property exists.
                    sourceAggregated = sourceEnd != null && sourceEnd.AggregationKind != AggregationKinds.None;
                    targetAggregated = targetEnd != null && targetEnd.AggregationKind != AggregationKinds.None;

                    if (startElement is IMyUseCase && endElement is IMyUseCase)
                    {
                        targetMarker = "";
                        sourceMarker = "";
                    }

                    // Aggregated associations between side-by-side nodes are not drawn at all;
                    // otherwise the default markers are cleared so only aggregation markers
                    // remain.
                    if (targetAggregated || sourceAggregated)
                    {
                        if (isSideBySide)
                        {
                            return null;
                        }

                        targetMarker = "";
                        sourceMarker = "";
                    }

                    if (targetAggregated)
                    {
                        targetMarker = ResourceStrings.GetResourceString(18254);
                        // Composite overrides the plain aggregation marker; the same rule follows
                        // for the source end.
                        if (targetEnd.AggregationKind == AggregationKinds.Composite)
                        {
                            targetMarker = ResourceStrings.GetResourceString(18256);
                        }
                    }

                    if (sourceAggregated)
                    {
                        sourceMarker = ResourceStrings.GetResourceString(18254);
                        if (sourceEnd.AggregationKind == AggregationKinds.Composite)
                        {
                            sourceMarker = ResourceStrings.GetResourceString(18256);
                        }
                    }

                    break;

                case AllUmlTypes.Extend:
                case AllUmlTypes.Include:
                    // Extend and Include share one target marker and one line style, and keep the
                    // default source marker until the direction filter runs.
                    targetMarker = ResourceStrings.GetResourceString(18266);
                    lineStyle = ResourceStrings.GetResourceString(18303);
                    break;

                case AllUmlTypes.ExtensionPoint:
                    targetMarker = ResourceStrings.GetResourceString(18266);
                    sourceMarker = "";
                    break;

                case AllUmlTypes.Abstraction:
                case AllUmlTypes.Dependency:
                case AllUmlTypes.Deployment:
                case AllUmlTypes.ConnectorEnd:
                case AllUmlTypes.Manifestation:
                case AllUmlTypes.CollaborationUse:
                case AllUmlTypes.State:
                    // These types only change the line style and keep the default markers.
                    lineStyle = ResourceStrings.GetResourceString(18303);
                    break;

                case AllUmlTypes.Usage:
                    // Usage with either stereotype, compared case-insensitively, gets a single
                    // target marker and keeps the default line style; it is skipped when the nodes
                    // are side by side.
                    if (((IMyUmlElement)element).HasStereotype(ResourceStrings.GetResourceString(18351), StringComparison.InvariantCultureIgnoreCase)
                      || ((IMyUmlElement)element).HasStereotype(ResourceStrings.GetResourceString(18352), StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (isSideBySide)
                        {
                            return null;
                        }

                        targetMarker = ResourceStrings.GetResourceString(18360);
                        sourceMarker = "";
                        break;
                    }

                    lineStyle = ResourceStrings.GetResourceString(18303);
                    break;

                case AllUmlTypes.InformationFlow:
                case AllUmlTypes.Realization:
                case AllUmlTypes.InterfaceRealization:
                    // Flows and realizations are hidden on use case diagrams, mirroring the
                    // connector rule at the start of the method.
                    if (CurrentDiagram.DiagramType == DiagramTypes.UseCase)
                    {
                        return null;
                    }

                    lineStyle = ResourceStrings.GetResourceString(18303);
                    break;
            }

            // This stereotype check runs after the switch, so its target marker overrides whatever
            // the switch chose and clears the source marker.
            if (((IMyUmlElement)element).HasStereotype(ResourceStrings.GetResourceString(18317), null, StringComparison.Ordinal))
            {
                targetMarker = ResourceStrings.GetResourceString(18331);
                sourceMarker = "";
            }

            // When the source node lies inside the target node, an aggregated association is not
            // drawn.
            if (sourceNode.IsInside(targetNode)
              && (targetAggregated || sourceAggregated))
            {
                return null;
            }

            var sourceDirected = false;
            var targetDirected = false;
            // Reads whether each end is marked as directed; for connection ends the result does
            // not matter because the condition below clears both markers for them.
            ContextExtensions.GetConnectionDirection(connection, out sourceDirected, out targetDirected);
            // A target marker survives only if the element is not a connection end and either the
            // target is directed or the marker is still the default one; so an aggregation marker
            // is dropped on an undirected end, while the default marker stays regardless of
            // direction.
            if (!((targetDirected || targetMarker == ResourceStrings.GetResourceString(18294))
              && !(element is IConnectionEnd)))
            {
                targetMarker = "";
            }

            if (!((sourceDirected || sourceMarker == ResourceStrings.GetResourceString(18294))
              && !(element is IConnectionEnd)))
            {
                sourceMarker = "";
            }
        }

        // Values from the bounds tracker take priority over the edge's own line properties when
        // present.
        var specifiedWidth = 0;
        var specifiedColor = "";
        var connectorSpec = BoundsTracker.FindConnector(element);
        if (connectorSpec != null)
        {
            // The tracker's TextSize value is used as the line width here.
            specifiedWidth = connectorSpec.TextSize;
            specifiedColor = connectorSpec.LineColor;
        }

        var lineWidth = 1;
        // A positive tracker width wins; otherwise the line property is parsed, and a parsed value
        // below 1 is raised to 1.
        if (specifiedWidth > 0)
        {
            lineWidth = specifiedWidth;
        }
        else
        {
            if (lineProperties.ContainsKey(ResourceStrings.GetResourceString(18421)))
            {
                if (int.TryParse(lineProperties[ResourceStrings.GetResourceString(18421)], out lineWidth))
                {
                    if (lineWidth < 1)
                    {
                        lineWidth = 1;
                    }
                }
            }
        }

        // Line color, if differs from diagram line color
        int colorValue;
        string colorHex;
        if (!string.IsNullOrEmpty(specifiedColor))
        {
            // The specified colour is read as "#RRGGBB" and reordered to BGR before hex parsing,
            // for example "#102030" becomes "302010", which is 3153936; colorHex keeps the
            // original text.
            colorHex = specifiedColor;
            var red = colorHex.Substring(1, 2);
            var green = colorHex.Substring(3, 2);
            var blue = colorHex.Substring(5, 2);
            colorValue = int.Parse(blue + green + red,
              NumberStyles.HexNumber);
        }
        else
        {
            string colorText = null;
            if (lineProperties.ContainsKey(ResourceStrings.GetResourceString(18428)))
            {
                // The resource string compared here marks "no colour"; when it is present, the
                // tagged value below is tried instead.
                if (lineProperties[ResourceStrings.GetResourceString(18428)] != ResourceStrings.GetResourceString(18426))
                {
                    colorText = lineProperties[ResourceStrings.GetResourceString(18428)];
                }
            }

            if (colorText == null || colorText == ResourceStrings.GetResourceString(18426))
            {
                colorText = ((IMyUmlElement)element).GetTaggedValueByName(ResourceStrings.GetResourceString(18373))
                  .Select(taggedValue => taggedValue.Value).FirstOrDefault();
            }

            // Colour text is read as a decimal integer and turned into hex; when nothing parses,
            // colorHex is null and colorValue is -1, which is passed to the shape script.
            if (colorText != null && colorText != ResourceStrings.GetResourceString(18426)
              && int.TryParse(colorText, out colorValue))
            {
                colorHex = colorValue.DecimalColorToHex();
            }
            else
            {
                colorHex = null;
                colorValue = -1;
            }
        }

        // Colour and width add style text only when they differ from the defaults, so a width-1
        // edge with no colour gets an empty style.
        var colorStyle = string.IsNullOrEmpty(colorHex)
          ? string.Empty
          : string.Format(ResourceStrings.GetResourceString(18393), colorHex);

        var widthStyle = lineWidth == 1
          ? string.Empty
          : string.Format(ResourceStrings.GetResourceString(17453), lineWidth);
        var style = colorStyle + widthStyle;
        string filter = null;

        // A missing key leaves lineMode or labelMode null, which the label placement and line-mode
        // checks receive as is.
        lineProperties.TryGetValue(ResourceStrings.GetResourceString(17471), out string lineMode);
        lineProperties.TryGetValue(ResourceStrings.GetResourceString(17412), out string labelMode);

        XElement middleShape = null;
        XElement middleBottomShape = null;
        XElement middleTopShape = null;
        XElement sourceShape = null;
        XElement targetShape = null;
        // -1 marks that no shape-script middle segment was chosen; it only becomes a real index
        // when shape scripts are enabled.
        var middleSegment = -1;
        if (BoundsTracker.EnableShapeScripts)
        {
            // Picks the segment just before the middle of the route: 2 or 3 points give 0, 4
            // points give 1, so points[middleSegment + 1] always exists for at least two points.
            middleSegment = (int)Math.Floor(points.Count / 2.0) - 1;
            var segmentLength = GeometryHelpers.Distance(
              points[middleSegment].Item1, points[middleSegment].Item2,
              points[middleSegment + 1].Item1, points[middleSegment + 1].Item2);
            var segmentAngle = GeometryHelpers.AngleBetween(points[middleSegment], points[middleSegment + 1]);

            var shapeScript = CreateShapeScriptSvg(edge, segmentLength, segmentAngle, lineWidth, colorValue);
            if (shapeScript != null)
            {
                // Each of the five named parts is the first descendant whose attribute matches its
                // name; a part the script lacks stays null and its placement is skipped.
                middleShape = shapeScript.SvgElement.Descendants().FirstOrDefault(shape => shape.Attribute(ResourceStrings.GetResourceString(17505)) != null &&
                  shape.Attribute(ResourceStrings.GetResourceString(17505)).Value == ResourceStrings.GetResourceString(18436));
                middleBottomShape = shapeScript.SvgElement.Descendants().FirstOrDefault(shape => shape.Attribute(ResourceStrings.GetResourceString(17505)) != null &&
                  shape.Attribute(ResourceStrings.GetResourceString(17505)).Value == ResourceStrings.GetResourceString(18440));
                middleTopShape = shapeScript.SvgElement.Descendants().FirstOrDefault(shape => shape.Attribute(ResourceStrings.GetResourceString(17505)) != null &&
                  shape.Attribute(ResourceStrings.GetResourceString(17505)).Value == ResourceStrings.GetResourceString(18437));
                sourceShape = shapeScript.SvgElement.Descendants().FirstOrDefault(shape => shape.Attribute(ResourceStrings.GetResourceString(17505)) != null &&
                  shape.Attribute(ResourceStrings.GetResourceString(17505)).Value == ResourceStrings.GetResourceString(18438));
                targetShape = shapeScript.SvgElement.Descendants().FirstOrDefault(shape => shape.Attribute(ResourceStrings.GetResourceString(17505)) != null &&
                  shape.Attribute(ResourceStrings.GetResourceString(17505)).Value == ResourceStrings.GetResourceString(18439));
            }

            // These label coordinates are local to the shape-script block; the label code further
            // down computes its own.
            PlaceEdgeLabel(sourceNode, targetNode, points, lineMode, labelMode, out long labelX,
              out long labelY);

            if (middleTopShape != null)
            {
                middleTopShape.SetAttributeValue(ResourceStrings.GetResourceString(17409),
                  string.Format(ResourceStrings.GetResourceString(17419), labelX, labelY));
            }

            if (middleBottomShape != null)
            {
                // The bottom shape is placed 15 units lower in y than the top shape, from the same
                // label position.
                labelY -= 15;
                middleBottomShape.SetAttributeValue(ResourceStrings.GetResourceString(17409),
                  string.Format(ResourceStrings.GetResourceString(17419), labelX, labelY));
            }

            if (middleShape != null)
            {
                var angleText = segmentAngle.ToValidSvgDecimal();
                // The middle shape is placed at the start of the middle segment and rotated to
                // that segment's angle, and the script's own line style and filter are added to
                // the connector.
                middleShape.SetAttributeValue(ResourceStrings.GetResourceString(17409), string.Format(ResourceStrings.GetResourceString(17510),
                  points[middleSegment].Item1, points[middleSegment].Item2, angleText));
                style += shapeScript.ConnectorLineStyle;
                filter = shapeScript.ConnectorLineFilter;
            }

            if (sourceShape != null)
            {
                // A source shape replaces the source marker and is rotated along the first
                // segment.
                sourceMarker = "";
                var startX = points[0].Item1;
                var startY = points[0].Item2;
                var startAngle = GeometryHelpers.AngleBetween(points[0], points[1])
                  .ToValidSvgDecimal();
                sourceShape.SetAttributeValue(ResourceStrings.GetResourceString(17409),
                  string.Format(ResourceStrings.GetResourceString(17510), startX, startY, startAngle));
            }

            if (targetShape != null)
            {
                // The target angle is taken from the last point back toward the second-to-last, so
                // the shape faces back along the line.
                targetMarker = "";
                var lastIndex = points.Count - 1;
                var endX = points[lastIndex].Item1;
                var endY = points[lastIndex].Item2;
                var endAngle = GeometryHelpers.AngleBetween(points[lastIndex], points[lastIndex - 1])
                  .ToValidSvgDecimal();
                targetShape.SetAttributeValue(ResourceStrings.GetResourceString(17409),
                  string.Format(ResourceStrings.GetResourceString(17510), endX, endY, endAngle));
            }
        }

        // -1 means no label segment was set. The label text is drawn only when labelSegment + 1
        // lies inside points, because both of those points are indexed below.
        var labelSegment = ContentExtensions.GetValueInt(lineProperties, ResourceStrings.GetResourceString(17473), -1);
        var hasLabelSegment = labelSegment > -1;

        XElement labels = null;
        XElement targetFlowArrow = null;
        XElement sourceFlowArrow = null;
        // Edge labels are built only when this diagram property is not set to the value that turns
        // them off; with no property the default passes.
        if (((IMyUmlElement)CurrentDiagram).GetPropertyValue(ResourceStrings.GetResourceString(17485), ResourceStrings.GetResourceString(18075)) !=
          ResourceStrings.GetResourceString(17570))
        {
            // Connections carrying abstractions show flow labels and arrows at each end instead of
            // the ordinary name and bottom labels.
            if (abstractions != null
              && abstractions.Count > 0)
            {
                XElement targetFlowLabel = null;
                XElement sourceFlowLabel = null;

                // Flows are grouped by which end element they convey; a flow conveying both ends
                // appears in both groups.
                var targetFlows = abstractions.Where(flow =>
                  flow.ConveyedClassifiers.Any(conveyed => ReferenceEquals(conveyed, endElement))).ToArray();
                if (targetFlows.Length > 0)
                {
                    CalculateLabelAnchor(points, out long anchorX, out long anchorY, true);
                    var anchor = new Tuple<long, long>(anchorX, anchorY);
                    // The arrow is moved 5 units left of the anchor and turned toward the last
                    // point.
                    var anchorAngle = GeometryHelpers.SlopeAngle(anchor, points[points.Count - 1])
                      .ToValidSvgDecimal();
                    targetFlowArrow = new XElement(ResourceStrings.GetResourceString(17580),
                      new XAttribute(DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(17576), ResourceStrings.GetResourceString(17589)),
                      new XAttribute(ResourceStrings.GetResourceString(17409), string.Format(ResourceStrings.GetResourceString(17540),
                        anchor.Item1 - 5, anchor.Item2, anchorAngle)));
                    targetFlowLabel = BuildInformationFlowLabel(targetFlows, ResourceStrings.GetResourceString(17639),
                      labelProperties, anchorX, anchorY);
                }

                var sourceFlows = abstractions.Where(flow =>
                  flow.ConveyedClassifiers.Any(conveyed => ReferenceEquals(conveyed, startElement))).ToArray();
                if (sourceFlows.Length > 0)
                {
                    CalculateLabelAnchor(points, out long anchorX, out long anchorY, false);
                    var anchor = new Tuple<long, long>(anchorX, anchorY);
                    var anchorAngle = GeometryHelpers.SlopeAngle(anchor, points[0]).ToValidSvgDecimal();
                    sourceFlowArrow = new XElement(ResourceStrings.GetResourceString(17580),
                      new XAttribute(DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(17576), ResourceStrings.GetResourceString(17589)),
                      new XAttribute(ResourceStrings.GetResourceString(17409), string.Format(ResourceStrings.GetResourceString(17540),
                        anchor.Item1 - 5, anchor.Item2, anchorAngle)));
                    // The source flow label is offset by 10 in x and y from its anchor, while the
                    // target label sits on its anchor.
                    sourceFlowLabel = BuildInformationFlowLabel(sourceFlows, ResourceStrings.GetResourceString(17644),
                      labelProperties, anchorX + 10, anchorY + 10);
                }

                // A null flow label is ignored by the XElement constructor, so a group with one
                // side only holds one label.
                labels = new XElement(ResourceStrings.GetResourceString(17641),
                  new XAttribute(ResourceStrings.GetResourceString(17643), ResourceStrings.GetResourceString(17649)),
                  targetFlowLabel,
                  sourceFlowLabel);
            }
            else
            {
                PlaceEdgeLabel(sourceNode, targetNode, points, lineMode, labelMode, out long labelX,
                  out long labelY);

                var labelClass = umlType == AllUmlTypes.CommunicationPath
                  ? ResourceStrings.GetResourceString(17614)
                  : ResourceStrings.GetResourceString(17649);
                labels = new XElement(ResourceStrings.GetResourceString(17641),
                  new XAttribute(ResourceStrings.GetResourceString(17643), labelClass));

                // Object-diagram connectors also get up to two tagged-value texts near the start
                // point, each only when non-empty.
                if ((((IMyUmlElement)edge).Owner as IMyDiagram).DiagramType == DiagramTypes.Object && umlType == AllUmlTypes.Connector)
                {
                    var startX = points[0].Item1;
                    var startY = points[0].Item2;
                    var firstText = ((IMyUmlElement)element).GetTaggedValueByName(ResourceStrings.GetResourceString(17701))
                      .Select(taggedValue => taggedValue.Value).FirstOrDefault();
                    if (!string.IsNullOrEmpty(firstText))
                    {
                        labels.Add(BuildLabelElement(firstText, ResourceStrings.GetResourceString(17670), labelProperties, startX + 5, startY + 5, false));
                    }

                    var secondText = ((IMyUmlElement)element).GetTaggedValueByName(ResourceStrings.GetResourceString(17667))
                      .Select(taggedValue => taggedValue.Value).FirstOrDefault();
                    if (!string.IsNullOrEmpty(secondText))
                    {
                        labels.Add(BuildLabelElement(secondText, ResourceStrings.GetResourceString(17772), labelProperties, startX, startY + 5, true));
                    }
                }

                // The name label is built here only when the shape script supplied no top shape
                // and no label segment is set, since either of those takes its place.
                if (middleTopShape == null)
                {
                    if (!hasLabelSegment)
                    {
                        var nameX = labelX;
                        var nameY = labelY;
                        // Communication paths put their name near the last point, offset by -9 in
                        // x and -6 in y, rather than at the computed label position.
                        if (umlType == AllUmlTypes.CommunicationPath)
                        {
                            var lastPoint = points.Last();
                            nameX = lastPoint.Item1 - 9;
                            nameY = lastPoint.Item2 - 6;
                        }

                        var namePropertyKey = umlType == AllUmlTypes.CommunicationPath
                          ? ResourceStrings.GetResourceString(17780)
                          : ResourceStrings.GetResourceString(17768);
                        var nameProperties = labelProperties.GetSubPropValues(namePropertyKey);
                        var informationFlow = element as IMyInformationFlow;
                        if (informationFlow != null)
                        {
                            // For information flows, the conveyed classifier names are joined and
                            // drawn 2 units above the label position, unless the name properties
                            // switch them off.
                            if (nameProperties.GetValue(ResourceStrings.GetResourceString(17776), "") !=
                                ResourceStrings.GetResourceString(17570))
                            {
                                var separator = ResourceStrings.GetResourceString(17791);
                                var conveyedNames = string.Join(separator,
                                  informationFlow.ConveyedClassifiers.Select(classifier => classifier.Name));
                                if (!string.IsNullOrWhiteSpace(conveyedNames))
                                {
                                    labels.Add(BuildMultiplicityNode(nameProperties, labelX, labelY - 2, new XElement(ResourceStrings.GetResourceString(17835), conveyedNames), false));
                                }
                            }
                        }

                        labels.Add(BuildMultiplicityNode(nameProperties, nameX, nameY, edge.XLabelMiddleTop(), false));
                    }
                }

                // The bottom label moves 13 units down from labelY and receives whether the
                // element has the stereotype that also sets the target marker above.
                if (middleBottomShape == null)
                {
                    var bottomProperties = labelProperties.GetSubPropValues(ResourceStrings.GetResourceString(17820));
                    if (bottomProperties.GetValue(ResourceStrings.GetResourceString(17776), "") !=
                      ResourceStrings.GetResourceString(17570))
                    {
                        labelY += 13;
                        labels.Add(BuildMultiplicityNode(bottomProperties, labelX, labelY, edge.XLabelMiddleBottom(),
                          ((IMyUmlElement)element).HasStereotype(ResourceStrings.GetResourceString(18317), null,
                            StringComparison.Ordinal)));
                    }
                }
            }
        }

        // The middle segment index is used only when the middle shape has child content; otherwise
        // the configured label segment is used, which may be -1.
        var labelIndex = middleShape != null && middleShape.HasElements
          ? middleSegment
          : labelSegment;

        // The group carries the element identifier, a class built from a prefix and the UML type
        // name, and the edge identifier.
        var group = new XElement(ResourceStrings.GetResourceString(17641),
          new XAttribute(ResourceStrings.GetResourceString(17868), ((IModelObject)element).Identifier.Id),
          new XAttribute(ResourceStrings.GetResourceString(17643), ResourceStrings.GetResourceString(31285) + umlType.ToString()),
          new XAttribute(ResourceStrings.GetResourceString(31332), ((IModelObject)edge).Identifier.Id));

        var isSpecialLineMode = lineMode == ResourceStrings.GetResourceString(31357);
        var connectorElement = BuildConnectorElement(points, isSpecialLineMode, style, lineStyle, filter, targetMarker,
          sourceMarker, labelIndex);
        group.Add(connectorElement);
        // Null end labels are ignored by Add, so missing labels add nothing.
        connectorElement.Add(sourceLabel);
        connectorElement.Add(targetLabel);

        // For example, with 3 points a label segment of 1 draws labels at points 1 and 2, while 2
        // draws nothing; the text is the alias when set, otherwise the name.
        if (labelSegment > -1 && labelSegment < points.Count - 1)
        {
            var alias = ((IMyNamedElementExt)element).Alias;
            var labelText = string.IsNullOrEmpty(alias) ? element.Name : alias;
            group.Add(BuildLabelElement(points[labelSegment], labelText));
            group.Add(BuildLabelElement(points[labelSegment + 1], labelText));
        }

        if (middleShape != null && middleShape.HasElements)
        {
            // AddFirst puts the middle shape before the line's other children, so later siblings
            // are painted over it in SVG document order.
            connectorElement.AddFirst(middleShape);
        }

        if (sourceShape != null && sourceShape.HasElements)
        {
            connectorElement.Add(sourceShape);
        }

        if (targetShape != null && targetShape.HasElements)
        {
            connectorElement.Add(targetShape);
        }

        // The middle top and bottom shapes go into the outer group rather than the connector
        // element, next to the labels.
        if (middleBottomShape != null && middleBottomShape.HasElements)
        {
            group.Add(middleBottomShape);
        }

        if (middleTopShape != null && middleTopShape.HasElements)
        {
            group.Add(middleTopShape);
        }

        if (labels != null && labels.HasElements)
        {
            group.Add(labels);
        }

        if (targetFlowArrow != null)
        {
            connectorElement.Add(targetFlowArrow);
        }

        if (sourceFlowArrow != null)
        {
            connectorElement.Add(sourceFlowArrow);
        }

        if (connector != null && connector.Kind == ConnectorKind.Assembly)
        {
            // Assembly connectors get a symbol at the midpoint of the segment at ceil(n/2) - 1: 2
            // points use segment 0, 5 points use segment 2 (points 2 and 3).
            var middle = (int)Math.Ceiling(points.Count / 2.0) - 1;
            // Midpoints use integer division on longs, so (10,0) and (15,0) give 12.
            var middleX = (points[middle].Item1 + points[middle + 1].Item1) / 2;
            var middleY = (points[middle].Item2 + points[middle + 1].Item2) / 2;
            var middleAngle = GeometryHelpers.SlopeAngle(points[middle], points[middle + 1]).ToValidSvgDecimal();
            connectorElement.Add(new XElement(ResourceStrings.GetResourceString(17580),
              new XAttribute(DiagramGenerator.XLinkNs + ResourceStrings.GetResourceString(17576), ResourceStrings.GetResourceString(31359)),
              new XAttribute(ResourceStrings.GetResourceString(17409), string.Format(ResourceStrings.GetResourceString(17510), middleX, middleY, middleAngle))));
        }

        // End labels are written from the adjusted points, after the source and target label
        // positions were applied.
        WriteEndLabels(labelProperties, points, sourceEnd, targetEnd, connectorElement);

        connectorElement.Add(BuildLabelElements(element, points, lineProperties));

        // The outer group is returned, not the connector element, so the caller receives the line
        // together with the labels and shapes added beside it.
        return group;
    }
}

/*
 * Turns one diagram edge into an SVG group holding its polyline, end markers, symbols and labels,
 * or returns null when the edge should not be drawn. The method first applies every reason to skip
 * the edge. It then resolves the two model elements at the edge's ends and their graph nodes,
 * computes the route, and picks the line name and end markers from the UML type, aggregation,
 * stereotypes and direction. Line width and colour come from the connector's stored specifics, the
 * edge's style properties or a tagged value, in that order. The optional shape-script symbols, the
 * information-flow arrows and the labels are placed on the route before the group is assembled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.InformationFlows;
using MelteBex.DataModels.MyUml.Uml2.UseCase;

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
    /// <summary>
    /// Returns null for each case where the edge is not drawn. Otherwise it returns a group element
    /// that holds the connector SVG and any labels and shape-script slots that received content.
    /// </summary>
    public XElement BuildConnectorSvg(IMyGraphEdge extGraphEdge)
    {
        // Connectors are never drawn on external-dependency component diagrams. Usage, trace and
        // information-flow edges are dropped on that diagram type further down.
        if (Diagram.DiagramType == DiagramTypes.ComponentExternalDependencies &&
            extGraphEdge.Element is IMyConnector)
        {
            return null;
        }

        // The diagram-level switch counts as on only when its value equals the same lookup that is
        // also passed as the third argument.
        bool showEdges = ContentExtensions.GetPropertyValue((IMyNamedElement)Diagram,
                             StringLookup.Lookup(24877),
                             StringLookup.Lookup(24860)) == StringLookup.Lookup(24860);
        XElement edgeGroup = null;

        if (!showEdges)
        {
            return null;
        }

        // Don't show edges that are marked as hidden.
        if (extGraphEdge.IsHidden)
        {
            return null;
        }

        // The filter's Target is set to the edge's model element and read straight back. The same
        // filter instance later tests the other connections on the diagram through
        // HasMatchingAbstraction.
        var abstractionFilter = new AbstractionFilter();
        bool coveredByAbstraction = false;
        IMyProperty lowerEnd = null;
        IMyProperty upperEnd = null;
        List<IMyNamedElement> connectedClassifierIds = null;
        abstractionFilter.Target = extGraphEdge.Element;
        var modelElementStart = abstractionFilter.Target;

        var associationOrConnection = modelElementStart as IConnection;
        // For associations and connections, the owned ends give both the end elements and the two
        // end properties. The first end is the lower (source) end and the second is the upper
        // (target) end.
        if (associationOrConnection != null)
        {
            connectedClassifierIds = associationOrConnection.OwnedEnds
                .Select(DelegateCache.Instance.AsNamedElement)
                .ToList();
            lowerEnd = associationOrConnection.OwnedEnds.ElementAt(0) as IMyProperty;
            upperEnd = associationOrConnection.OwnedEnds.ElementAt(1) as IMyProperty;
            // If any connection on the diagram matches this element's abstraction, the edge is
            // suppressed at the coveredByAbstraction check below, so it is not drawn a second
            // time.
            coveredByAbstraction = Diagram.GraphEdges
                .Select(DelegateCache.Instance.GetEdgeElement)
                .OfType<IConnection>()
                .Any(abstractionFilter.HasMatchingAbstraction);
        }
        else
        {
            // A missing tagged value falls back to a lookup string. Text that bool.TryParse cannot
            // read leaves connectionEndsOnly false.
            var taggedValues = ((IMyNamedElementExt)modelElementStart).GetTaggedValueByName(StringLookup.Lookup(24862));
            string onlyConnectionEnds = taggedValues.Select(DelegateCache.Instance.GetTaggedValueText).FirstOrDefault() ?? StringLookup.Lookup(24947);
            bool connectionEndsOnly;
            bool.TryParse(onlyConnectionEnds, out connectionEndsOnly);

            IConnectionEnd lineEnd = modelElementStart as IConnectionEnd;
            // Only connection-end elements get endpoints here. Any other element leaves
            // connectedClassifierIds null, and the count check below then returns null.
            if (lineEnd != null)
            {
                IMyNamedElement owner = modelElementStart.Owner;
                IMyNamedElement connected = lineEnd.ConnectedElement as IMyNamedElement;
                connectedClassifierIds = new List<IMyNamedElement>();

                // The flag decides which side the end sits on. When it is true, the end becomes
                // the upper end and the owner comes first, so the owner becomes the source node.
                // Otherwise the end is the lower end and the connected element comes first.
                if (connectionEndsOnly)
                {
                    upperEnd = lineEnd as IMyProperty;
                    connectedClassifierIds.Add(owner);
                    connectedClassifierIds.Add(connected);
                }
                else
                {
                    lowerEnd = lineEnd as IMyProperty;
                    connectedClassifierIds.Add(connected);
                    connectedClassifierIds.Add(owner);
                }
            }
        }

        if (coveredByAbstraction)
        {
            return null;
        }

        // Both endpoints are required. A list with fewer than two entries, or an endpoint that is
        // null, means no edge.
        if (connectedClassifierIds == null || connectedClassifierIds.Count < 2)
        {
            return null;
        }

        var endpointPair = new EndpointPair();
        endpointPair.FirstSource = connectedClassifierIds.ElementAt(0);
        endpointPair.SecondSource = connectedClassifierIds.ElementAt(1);
        if (endpointPair.FirstSource == null || endpointPair.SecondSource == null)
        {
            return null;
        }

        IMyGraphNode sourceNode;
        IMyGraphNode targetNode;
        // Connection-end edges look up nodes by element alone. Associations and connections also
        // pass the connection, so the lookup can take the connection into account.
        if (associationOrConnection == null)
        {
            List<IMyGraphNode> nodes = connectedClassifierIds.Select(element => FindGraphNode(element)).ToList();
            sourceNode = nodes[0];
            targetNode = nodes[1];
        }
        else
        {
            sourceNode = FindGraphNode(endpointPair.FirstSource, associationOrConnection);
            targetNode = FindGraphNode(endpointPair.SecondSource, associationOrConnection);
        }

        if (sourceNode == null || targetNode == null)
        {
            return null;
        }

        ConnectorEnd relativePosition = GetRelativePosition(sourceNode, targetNode);
        // isStacked is only used later to drop aggregated associations and the stereotyped
        // dependencies that receive the special target marker.
        bool isStacked = relativePosition == ConnectorEnd.Second || relativePosition == ConnectorEnd.Fifth;
        Dictionary<string, string> styleProperties = ContentExtensions.GetPropertyValues(extGraphEdge, StringLookup.Lookup(24905));
        Dictionary<string, string> labelProperties = ContentExtensions.GetPropertyValues(extGraphEdge, StringLookup.Lookup(24903));
        AllUmlTypes umlType = ((IMyNamedElementExt)modelElementStart).UmlType;
        // On communication diagrams, control-flow links take their route from the edge's label
        // offsets instead of the computed connector route.
        bool isCommunicationLink = (((IMyNamedElement)extGraphEdge).Owner as IMyDiagram).DiagramType == DiagramTypes.CommunicationDiagram &&
                                   umlType == AllUmlTypes.ControlFlow;

        List<Tuple<long, long>> route;
        if (isCommunicationLink)
        {
            route = ParseLabelOffsets(extGraphEdge);
        }
        else
        {
            route = ComputeConnectorRoute(extGraphEdge, sourceNode, targetNode, styleProperties, labelProperties);
        }

        // A route needs at least two points to form one segment.
        if (route.Count < 2)
        {
            return null;
        }

        if (ContentExtensions.GetEaConnectorType(modelElementStart) == StringLookup.Lookup(25016))
        {
            route = BuildRoutePoints(route);
        }

        // The route is flattened to x,y pairs, for example (10,20),(30,40) becomes [10,20,30,40].
        // This happens before the end labels replace the first and last points, so BuildEndLabel
        // receives the original coordinates.
        var points = new List<double>();
        foreach (Tuple<long, long> endpoint in route)
        {
            points.Add(endpoint.Item1);
            points.Add(endpoint.Item2);
        }

        long startX;
        long startY;
        // When an end label is built, its output coordinates replace the route endpoint. All later
        // marker, symbol and label positions therefore use the adjusted end.
        XElement start = BuildEndLabel(lowerEnd, sourceNode, points, false, out startX, out startY);
        if (start != null)
        {
            // this replaces the end-point
            route[0] = new Tuple<long, long>(startX, startY);
        }

        long endX;
        long endY;
        XElement end = BuildEndLabel(upperEnd, targetNode, points, true, out endX, out endY);
        if (end != null)
        {
            route[route.Count - 1] = new Tuple<long, long>(endX, endY);
        }

        bool targetAggregated = false;
        bool sourceAggregated = false;
        // Information-flow abstractions exist only for associations and connections. For
        // connection ends this list stays null, which rules out the flow-label branch below.
        List<IMyInformationFlow> abstractions = associationOrConnection != null
            ? associationOrConnection.Abstractions.ToList()
            : null;
        var connector = modelElementStart as IMyConnector;

        string lineName;
        string targetMarker;
        string sourceMarker;

        // There are three marker schemes. Abstraction-carrying edges and delegation connectors get
        // a plain line with no markers. A specific stored connector type gets its own line name
        // and no markers. Every other edge starts with the same default marker on both ends, and
        // the switch then adjusts it by UML type.
        if ((abstractions != null && abstractions.Count > 0) ||
            (connector != null && connector.Kind == ConnectorKind.Delegation))
        {
            lineName = StringLookup.Lookup(25006);
            targetMarker = "";
            sourceMarker = "";
        }
        else if (ContentExtensions.GetEaType(modelElementStart) == StringLookup.Lookup(24992))
        {
            lineName = StringLookup.Lookup(24985);
            targetMarker = "";
            sourceMarker = "";
        }
        else
        {
            lineName = StringLookup.Lookup(25006);
            targetMarker = StringLookup.Lookup(24975);
            sourceMarker = StringLookup.Lookup(24975);

            switch (umlType)
            {
                case AllUmlTypes.InformationFlow:
                case AllUmlTypes.Trace:
                case AllUmlTypes.Usage:
                    // The early return here keeps these dependency-like types off
                    // external-dependency diagrams. On other diagrams they only change the line
                    // name and keep both default markers.
                    if (Diagram.DiagramType == DiagramTypes.ComponentExternalDependencies)
                    {
                        return null;
                    }
                    lineName = StringLookup.Lookup(24960);
                    break;

                case AllUmlTypes.Association:
                    // An end counts as aggregated when its AggregationKind differs from the enum's
                    // default value.
                    sourceAggregated = lowerEnd != null && lowerEnd.AggregationKind != default(AggregationKinds);
                    targetAggregated = upperEnd != null && upperEnd.AggregationKind != default(AggregationKinds);

                    if (endpointPair.FirstSource is IMyUseCase && endpointPair.SecondSource is IMyUseCase)
                    {
                        targetMarker = "";
                        sourceMarker = "";
                    }

                    // Both markers are cleared before the aggregated ends are set. A
                    // non-aggregated end of an aggregated association therefore ends up with no
                    // marker, not the default one.
                    if (targetAggregated || sourceAggregated)
                    {
                        if (isStacked)
                        {
                            return null;
                        }
                        targetMarker = "";
                        sourceMarker = "";
                    }

                    if (targetAggregated)
                    {
                        targetMarker = StringLookup.Lookup(25079);
                        // Shared aggregation replaces the marker just assigned, so an aggregated
                        // end gets exactly one of the two aggregation markers.
                        if (upperEnd.AggregationKind == AggregationKinds.Shared)
                        {
                            targetMarker = StringLookup.Lookup(25065);
                        }
                    }

                    if (sourceAggregated)
                    {
                        sourceMarker = StringLookup.Lookup(25079);
                        if (lowerEnd.AggregationKind == AggregationKinds.Shared)
                        {
                            sourceMarker = StringLookup.Lookup(25065);
                        }
                    }
                    break;

                // Realization and substitution keep the default source marker, which the direction
                // check below may still clear.
                case AllUmlTypes.Realization:
                case AllUmlTypes.Substitution:
                    targetMarker = StringLookup.Lookup(25059);
                    lineName = StringLookup.Lookup(24960);
                    break;

                // Generalization keeps the line name set before the switch and clears only the
                // source marker.
                case AllUmlTypes.Generalization:
                    targetMarker = StringLookup.Lookup(25059);
                    sourceMarker = "";
                    break;

                case AllUmlTypes.Abstraction:
                case AllUmlTypes.Deployment:
                case AllUmlTypes.Extend:
                case AllUmlTypes.Include:
                case AllUmlTypes.Manifestation:
                case AllUmlTypes.PackageImport:
                case AllUmlTypes.PackageMerge:
                    lineName = StringLookup.Lookup(24960);
                    break;

                case AllUmlTypes.Dependency:
                    // Either stereotype matches without regard to case. Other dependencies only
                    // change the line name and keep both default markers.
                    if (((IMyNamedElementExt)modelElementStart).HasStereotype(StringLookup.Lookup(25040), StringComparison.InvariantCultureIgnoreCase) ||
                        ((IMyNamedElementExt)modelElementStart).HasStereotype(StringLookup.Lookup(25033), StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (isStacked)
                        {
                            return null;
                        }
                        targetMarker = StringLookup.Lookup(25025);
                        sourceMarker = "";
                    }
                    else
                    {
                        lineName = StringLookup.Lookup(24960);
                    }
                    break;
            }

            // This stereotype check runs after the switch, so its target marker overrides whatever
            // the switch chose, and it clears the source marker.
            if (((IMyNamedElementExt)modelElementStart).HasStereotype(StringLookup.Lookup(25142), null, StringComparison.Ordinal))
            {
                targetMarker = StringLookup.Lookup(25116);
                sourceMarker = "";
            }

            // An aggregated edge whose source node lies inside the target node is not drawn.
            if (CoordinateExtensions.IsInside(sourceNode, targetNode) && (targetAggregated || sourceAggregated))
            {
                return null;
            }

            bool hasSourceDirection;
            bool hasTargetDirection;
            ContextExtensions.GetConnectionDirection(associationOrConnection, out hasSourceDirection, out hasTargetDirection);

            // Only ends still holding the default marker are cleared when that direction is
            // absent. Connection-end edges always lose both markers, whatever the direction flags
            // say.
            if ((!hasTargetDirection && targetMarker == StringLookup.Lookup(24975)) || modelElementStart is IConnectionEnd)
            {
                targetMarker = "";
            }

            if ((!hasSourceDirection && sourceMarker == StringLookup.Lookup(24975)) || modelElementStart is IConnectionEnd)
            {
                sourceMarker = "";
            }
        }

        int eaLineWidth = 0;
        string eaLineColor = "";
        EaSpecificsReader.ConnectorEntry eaSpecifics = DiagramGenerator.FindEdgeInfo(modelElementStart);
        if (eaSpecifics != null)
        {
            eaLineWidth = eaSpecifics.LineWidth;
            eaLineColor = eaSpecifics.LineColor;
        }

        // Width comes first from the stored connector specifics when they are positive. Next comes
        // the style property, and a value that cannot be parsed or is below 1 falls back to 1. For
        // example, "3" gives 3 and "0" gives 1.
        int lineWidth = 1;
        if (eaLineWidth > 0)
        {
            lineWidth = eaLineWidth;
        }
        else if (styleProperties.ContainsKey(StringLookup.Lookup(25102)))
        {
            if (!int.TryParse(styleProperties[StringLookup.Lookup(25102)], out lineWidth) || lineWidth < 1)
            {
                lineWidth = 1;
            }
        }

        string connectorColor;
        int connectorColorInt;
        // The stored colour is read as #RRGGBB and reordered to BBGGRR before it is parsed as hex.
        // For example, "#102030" becomes "302010", which is 3153936.
        if (!string.IsNullOrEmpty(eaLineColor))
        {
            connectorColor = eaLineColor;
            string red = connectorColor.Substring(1, 2);
            string green = connectorColor.Substring(3, 2);
            string blue = connectorColor.Substring(5, 2);
            connectorColorInt = int.Parse(blue + green + red, NumberStyles.HexNumber);
        }
        else
        {
            string colorText = null;
            // The style colour is used unless it equals the sentinel lookup. Without it, the first
            // label of the tagged value is tried.
            if (styleProperties.ContainsKey(StringLookup.Lookup(25093)) &&
                styleProperties[StringLookup.Lookup(25093)] != StringLookup.Lookup(25091))
            {
                colorText = styleProperties[StringLookup.Lookup(25093)];
            }

            if (colorText == null)
            {
                colorText = ((IMyNamedElementExt)modelElementStart)
                    .GetTaggedValueByName(StringLookup.Lookup(25214))
                    .Select(DelegateCache.Instance.GetTaggedValueLabel)
                    .FirstOrDefault();
            }

            // A colour text that is not a decimal integer leaves no pen colour. The value -1 is
            // then what the shape-script renderer receives.
            if (colorText != null && colorText != StringLookup.Lookup(25091) && int.TryParse(colorText, out connectorColorInt))
            {
                connectorColor = ContentExtensions.DecimalColorToHex(connectorColorInt);
            }
            else
            {
                connectorColor = null;
                connectorColorInt = -1;
            }
        }

        // The pen part is added only when a colour exists, and the weight part only when the width
        // is not 1. A default edge therefore gets an empty line style.
        string connectorPen = string.IsNullOrEmpty(connectorColor)
                                  ? string.Empty
                                  : string.Format(StringLookup.Lookup(25186), connectorColor);
        string connectorWeight = lineWidth == 1
                                     ? string.Empty
                                     : string.Format(StringLookup.Lookup(25174), lineWidth);
        string connectorLineStyle = connectorPen + connectorWeight;
        string connectorLineFilter = null;

        string startStyleValue;
        // Each end style is null when the style properties lack that key. The start value is
        // compared later to set the start-style flag, and both values feed the label anchor.
        startStyleValue = styleProperties.TryGetValue(StringLookup.Lookup(25155), out startStyleValue) ? startStyleValue : null;
        string endStyleValue;
        endStyleValue = styleProperties.TryGetValue(StringLookup.Lookup(25268), out endStyleValue) ? endStyleValue : null;

        XElement middleSymbol = null;
        XElement shapeSlotAbove = null;
        XElement shapeSlotAnchor = null;
        XElement sourceSymbol = null;
        XElement targetSymbol = null;
        int middleSegment = -1;

        if (DiagramGenerator.EnableShapeScripts)
        {
            // The middle segment is the one ending at the centre point. For example, 2 points give
            // 0 (route[0] to route[1]) and 5 points give 1 (route[1] to route[2]). Because the
            // route has at least two points, middleSegment + 1 is always a valid index.
            middleSegment = (int)Math.Floor(route.Count / 2d) - 1;
            double segmentLength = GeometryHelpers.Distance(route[middleSegment].Item1, route[middleSegment].Item2,
                                                            route[middleSegment + 1].Item1, route[middleSegment + 1].Item2);
            double segmentAngle = GeometryHelpers.AngleBetween(route[middleSegment], route[middleSegment + 1]);
            ShapeScriptSvg stereotypeShape = RenderStereotypeShape(extGraphEdge, segmentLength, segmentAngle, lineWidth, connectorColorInt);
            if (stereotypeShape != null)
            {
                // Each of the five slots is the first descendant that matches its own
                // attribute-suffix predicate. A slot that is missing stays null, and the code
                // below skips it.
                middleSymbol = stereotypeShape.SvgElement.Descendants().FirstOrDefault(DelegateCache.Instance.AttributeEndsWithPrimary);
                shapeSlotAbove = stereotypeShape.SvgElement.Descendants().FirstOrDefault(DelegateCache.Instance.AttributeEndsWithSecondary);
                shapeSlotAnchor = stereotypeShape.SvgElement.Descendants().FirstOrDefault(DelegateCache.Instance.AttributeEndsWithTertiary);
                sourceSymbol = stereotypeShape.SvgElement.Descendants().FirstOrDefault(DelegateCache.Instance.AttributeEndsWithQuaternary);
                targetSymbol = stereotypeShape.SvgElement.Descendants().FirstOrDefault(DelegateCache.Instance.AttributeEndsWithQuinary);
            }

            long anchorX;
            long anchorY;
            ComputeLabelAnchor(sourceNode, targetNode, route, startStyleValue, endStyleValue, out anchorX, out anchorY);

            if (shapeSlotAnchor != null)
            {
                shapeSlotAnchor.SetAttributeValue(StringLookup.Lookup(25265), string.Format(StringLookup.Lookup(25259), anchorX, anchorY));
            }

            if (shapeSlotAbove != null)
            {
                // The slot above sits 15 units higher than the anchor slot. This change to anchorY
                // is local and does not affect the labels below, which compute their own anchor.
                anchorY -= 15;
                shapeSlotAbove.SetAttributeValue(StringLookup.Lookup(25265), string.Format(StringLookup.Lookup(25259), anchorX, anchorY));
            }

            // The middle symbol is placed at the start of the middle segment and rotated to that
            // segment's angle. The shape's own line style and filter are then added to the
            // connector.
            if (middleSymbol != null)
            {
                string angleText = CoordinateExtensions.ToValidSvgDecimal(segmentAngle);
                middleSymbol.SetAttributeValue(StringLookup.Lookup(25265),
                    string.Format(StringLookup.Lookup(25238), route[middleSegment].Item1, route[middleSegment].Item2, angleText));
                connectorLineStyle += stereotypeShape.ConnectorLineStyle;
                connectorLineFilter = stereotypeShape.ConnectorLineFilter;
            }

            // A source symbol replaces the source marker and is turned toward route[1]. The target
            // symbol below likewise replaces the target marker and is turned from the last point
            // toward the one before it.
            if (sourceSymbol != null)
            {
                sourceMarker = "";
                long sourceX = route[0].Item1;
                long sourceY = route[0].Item2;
                string sourceAngle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.AngleBetween(route[0], route[1]));
                sourceSymbol.SetAttributeValue(StringLookup.Lookup(25265),
                    string.Format(StringLookup.Lookup(25238), sourceX, sourceY, sourceAngle));
            }

            if (targetSymbol != null)
            {
                targetMarker = "";
                int lastIndex = route.Count - 1;
                long targetX = route[lastIndex].Item1;
                long targetY = route[lastIndex].Item2;
                string targetAngle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.AngleBetween(route[lastIndex], route[lastIndex - 1]));
                targetSymbol.SetAttributeValue(StringLookup.Lookup(25265),
                    string.Format(StringLookup.Lookup(25238), targetX, targetY, targetAngle));
            }
        }

        // A label segment of -1 means none is set. A set segment suppresses the top label and
        // draws the name at both ends of that segment.
        int labelSegment = ContentExtensions.GetValueInt(styleProperties, StringLookup.Lookup(25329), -1);
        bool hasLabelSegment = labelSegment > -1;
        XElement labelGroup = null;
        XElement firstFlowArrow = null;
        XElement secondFlowArrow = null;

        // All label building is skipped when this diagram property equals the lookup used as the
        // hidden value.
        if (ContentExtensions.GetPropertyValue((IMyNamedElement)Diagram, StringLookup.Lookup(25327), StringLookup.Lookup(24860)) != StringLookup.Lookup(25405))
        {
            if (abstractions != null && abstractions.Count > 0)
            {
                XElement firstFlowLabel = null;
                XElement secondFlowLabel = null;

                // Flows matching the first endpoint get an arrow near the route's start side,
                // interpolated with true, that points at the last route point. The arrow's x is
                // moved 5 left.
                IMyInformationFlow[] firstFlows = abstractions.Where(endpointPair.MatchesFirstSource).ToArray();
                if (firstFlows.Length != 0)
                {
                    long firstX;
                    long firstY;
                    InterpolateLabelPosition(route, out firstX, out firstY, true);
                    var firstPosition = new Tuple<long, long>(firstX, firstY);
                    string firstAngle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.GetSegmentAngle(firstPosition, route[route.Count - 1]));
                    firstFlowArrow = new XElement(StringLookup.Lookup(25401),
                        new XAttribute(MelteBex.Components.Uml2Svg.DiagramGenerator.XLinkNs + StringLookup.Lookup(25440), StringLookup.Lookup(25549)),
                        new XAttribute(StringLookup.Lookup(25265),
                            string.Format(StringLookup.Lookup(25660), firstPosition.Item1 - 5, firstPosition.Item2, firstAngle)));
                    firstFlowLabel = BuildInformationFlowLabel(firstFlows, StringLookup.Lookup(25631), labelProperties, firstX, firstY);
                }

                // Flows matching the second endpoint point back toward route[0]. Their label is
                // offset 10 in both directions so it does not overlap the arrow.
                IMyInformationFlow[] secondFlows = abstractions.Where(endpointPair.MatchesSecondSource).ToArray();
                if (secondFlows.Length != 0)
                {
                    long secondX;
                    long secondY;
                    InterpolateLabelPosition(route, out secondX, out secondY, false);
                    var secondPosition = new Tuple<long, long>(secondX, secondY);
                    string secondAngle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.GetSegmentAngle(secondPosition, route[0]));
                    secondFlowArrow = new XElement(StringLookup.Lookup(25401),
                        new XAttribute(MelteBex.Components.Uml2Svg.DiagramGenerator.XLinkNs + StringLookup.Lookup(25440), StringLookup.Lookup(25549)),
                        new XAttribute(StringLookup.Lookup(25265),
                            string.Format(StringLookup.Lookup(25660), secondPosition.Item1 - 5, secondPosition.Item2, secondAngle)));
                    secondFlowLabel = BuildInformationFlowLabel(secondFlows, StringLookup.Lookup(25706), labelProperties, secondX + 10, secondY + 10);
                }

                // A flow label that was not built stays null and adds nothing to the group.
                labelGroup = new XElement(StringLookup.Lookup(25698),
                    new XAttribute(StringLookup.Lookup(25686), StringLookup.Lookup(26112)),
                    firstFlowLabel,
                    secondFlowLabel);
            }
            else
            {
                long labelX;
                long labelY;
                ComputeLabelAnchor(sourceNode, targetNode, route, startStyleValue, endStyleValue, out labelX, out labelY);
                // Containment edges use a different label class. Their top label is moved to the
                // route's last point below.
                string labelClass = umlType == AllUmlTypes.Containment ? StringLookup.Lookup(26218) : StringLookup.Lookup(26112);
                labelGroup = new XElement(StringLookup.Lookup(25698), new XAttribute(StringLookup.Lookup(25686), labelClass));

                if (isCommunicationLink)
                {
                    long routeStartX = route[0].Item1;
                    long routeStartY = route[0].Item2;

                    // Communication links carry a key label 5 units right and down from the route
                    // start, and a title label 5 units below it.
                    string keyText = ((IMyNamedElementExt)modelElementStart)
                        .GetTaggedValueByName(StringLookup.Lookup(26186))
                        .Select(DelegateCache.Instance.GetTaggedValueKey)
                        .FirstOrDefault();
                    if (!string.IsNullOrEmpty(keyText))
                    {
                        labelGroup.Add(BuildLabelElement(keyText, StringLookup.Lookup(26363), labelProperties, routeStartX + 5, routeStartY + 5, false));
                    }

                    string titleText = ((IMyNamedElementExt)modelElementStart)
                        .GetTaggedValueByName(StringLookup.Lookup(26549))
                        .Select(DelegateCache.Instance.GetTaggedValueTitle)
                        .FirstOrDefault();
                    if (!string.IsNullOrEmpty(titleText))
                    {
                        labelGroup.Add(BuildLabelElement(titleText, StringLookup.Lookup(26595), labelProperties, routeStartX, routeStartY + 5, true));
                    }
                }

                // The top label is drawn only when no shape-script anchor slot took its place and
                // no label segment is set.
                if (shapeSlotAnchor == null && !hasLabelSegment)
                {
                    long topX = labelX;
                    long topY = labelY;
                    if (umlType == AllUmlTypes.Containment)
                    {
                        Tuple<long, long> lastPoint = route.Last();
                        // For containment, the top label sits 9 left of and 6 above the route's
                        // last point, not at the computed anchor.
                        topX = lastPoint.Item1 - 9;
                        topY = lastPoint.Item2 - 6;
                    }

                    string topLabelKey = umlType == AllUmlTypes.Containment ? StringLookup.Lookup(22590) : StringLookup.Lookup(26585);
                    Dictionary<string, string> topLabelProperties = ContentExtensions.GetSubPropValues(labelProperties, topLabelKey);

                    var informationFlow = modelElementStart as IMyInformationFlow;
                    // For information flows, the names of the conveyed classifiers are joined and
                    // drawn 2 units above the anchor, unless the top label's sub-properties mark
                    // it hidden. A join that is only whitespace is skipped.
                    if (informationFlow != null &&
                        ContentExtensions.GetValue(topLabelProperties, StringLookup.Lookup(22540), "") != StringLookup.Lookup(25405))
                    {
                        string conveyed = string.Join(StringLookup.Lookup(22702),
                            informationFlow.ConveyedClassifiers.Select(DelegateCache.Instance.GetClassifierName));
                        if (!string.IsNullOrWhiteSpace(conveyed))
                        {
                            labelGroup.Add(CreateLabelElement(topLabelProperties, labelX, labelY - 2,
                                new XElement(StringLookup.Lookup(22697), conveyed), false));
                        }
                    }

                    labelGroup.Add(CreateLabelElement(topLabelProperties, topX, topY, ContentExtensions.XLabelMiddleTop(extGraphEdge), false));
                }

                // The bottom label sits 13 units below the anchor and is skipped when a
                // shape-script slot above the line exists. Its last argument repeats the
                // stereotype check that chose the special target marker.
                if (shapeSlotAbove == null)
                {
                    Dictionary<string, string> bottomLabelProperties = ContentExtensions.GetSubPropValues(labelProperties, StringLookup.Lookup(22694));
                    if (ContentExtensions.GetValue(bottomLabelProperties, StringLookup.Lookup(22540), "") != StringLookup.Lookup(25405))
                    {
                        labelY += 13;
                        labelGroup.Add(CreateLabelElement(bottomLabelProperties, labelX, labelY,
                            ContentExtensions.XLabelMiddleBottom(extGraphEdge),
                            ((IMyNamedElementExt)modelElementStart).HasStereotype(StringLookup.Lookup(25142), null, StringComparison.Ordinal)));
                    }
                }
            }
        }

        // When the middle symbol has content, the name goes on the middle segment. Otherwise it
        // goes on the label segment, which may be -1.
        int nameSegment = (middleSymbol != null && middleSymbol.HasElements) ? middleSegment : labelSegment;

        // The group carries the model element's GUID, a class built from a prefix and the UML type
        // name, and the edge's own GUID.
        edgeGroup = new XElement(StringLookup.Lookup(25698),
            new XAttribute(StringLookup.Lookup(22690), ((IModelObject)modelElementStart).Guid),
            new XAttribute(StringLookup.Lookup(25686), StringLookup.Lookup(22672) + umlType.ToString()),
            new XAttribute(StringLookup.Lookup(22661), ((IModelObject)extGraphEdge).Guid));

        bool isStartStyleSet = startStyleValue == StringLookup.Lookup(22830);
        XElement connectorSvg = BuildConnectorSvg(route, isStartStyleSet, connectorLineStyle, lineName, connectorLineFilter,
                                                  targetMarker, sourceMarker, nameSegment);
        // XElement.Add ignores null, so end labels that were not built add nothing.
        edgeGroup.Add(connectorSvg);
        connectorSvg.Add(start);
        connectorSvg.Add(end);

        // The label segment must have a following point. For example, with 4 points, indices 0 to
        // 2 are drawn and 3 is skipped. The alias is preferred over the name.
        if (labelSegment > -1 && labelSegment < route.Count - 1)
        {
            string labelText = ((IMyNamedElementExt)modelElementStart).Alias;
            if (string.IsNullOrEmpty(labelText))
            {
                labelText = modelElementStart.Name;
            }

            edgeGroup.Add(BuildTextLabel(route[labelSegment], labelText));
            edgeGroup.Add(BuildTextLabel(route[labelSegment + 1], labelText));
        }

        // AddFirst puts the middle symbol before the line content, so SVG paints it underneath.
        if (middleSymbol != null && middleSymbol.HasElements)
        {
            connectorSvg.AddFirst(middleSymbol);
        }

        if (sourceSymbol != null && sourceSymbol.HasElements)
        {
            connectorSvg.Add(sourceSymbol);
        }

        if (targetSymbol != null && targetSymbol.HasElements)
        {
            connectorSvg.Add(targetSymbol);
        }

        // Shape-script slots become children of the edge group only when they received content.
        // Empty slots are dropped.
        if (shapeSlotAbove != null && shapeSlotAbove.HasElements)
        {
            edgeGroup.Add(shapeSlotAbove);
        }

        if (shapeSlotAnchor != null && shapeSlotAnchor.HasElements)
        {
            edgeGroup.Add(shapeSlotAnchor);
        }

        if (labelGroup != null && labelGroup.HasElements)
        {
            edgeGroup.Add(labelGroup);
        }

        if (firstFlowArrow != null)
        {
            connectorSvg.Add(firstFlowArrow);
        }

        if (secondFlowArrow != null)
        {
            connectorSvg.Add(secondFlowArrow);
        }

        if (connector != null && connector.Kind == ConnectorKind.Delegation)
        {
            // The delegation symbol goes at the midpoint of segment ceil(count/2)-1, which can
            // differ from the shape-script middle segment. For example, 3 points give segment 1
            // here but 0 there. The midpoint uses integer division, so it truncates.
            int segment = (int)Math.Ceiling(route.Count / 2d) - 1;
            long middleX = (route[segment].Item1 + route[segment + 1].Item1) / 2;
            long middleY = (route[segment].Item2 + route[segment + 1].Item2) / 2;
            string delegationAngle = CoordinateExtensions.ToValidSvgDecimal(GeometryHelpers.GetSegmentAngle(route[segment], route[segment + 1]));
            connectorSvg.Add(new XElement(StringLookup.Lookup(25401),
                new XAttribute(MelteBex.Components.Uml2Svg.DiagramGenerator.XLinkNs + StringLookup.Lookup(25440), StringLookup.Lookup(22899)),
                new XAttribute(StringLookup.Lookup(25265),
                    string.Format(StringLookup.Lookup(25238), middleX, middleY, delegationAngle))));
        }

        // End labels and the connector's extra elements are added last, after all markers and
        // symbols are in place.
        AddEndLabels(labelProperties, route, lowerEnd, upperEnd, connectorSvg);
        connectorSvg.Add(BuildConnectorElements(modelElementStart, route, styleProperties));

        return edgeGroup;
    }
}

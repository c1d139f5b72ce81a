/*
 * Works out where a connector between two diagram nodes meets their borders. It classifies which
 * side one box or point lies on relative to another, aligns the two ends so the line can run
 * straight, clips a polyline to node outlines, and builds two-point routes along matching borders.
 * ComputeEdgeBounds is the main consumer of the classify helpers. It passes them the waypoints
 * next to each node or, when there are none, the node pair itself. The static helpers keep no
 * state and return their results through ref parameters or new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;
using ErrorEntry = MelteBex.Components.EAShapeScript2Svg.EaShapeScript.ErrorEntry;

internal partial class ConnectorSvgBuilder : DiagramConverterBase
{
    public Dictionary<string, List<ErrorEntry>> ErrorsByName = new Dictionary<string, List<ErrorEntry>>();

    public ConnectorSvgBuilder(ILoggerFactory logger, DiagramGenerator parent) : base(logger, parent)
    {
    }

    #region routers between 2 nodes

    /// <summary>
    /// Moves a connector's start (xRef, yRef) onto node1's border and its end (xRef2, yRef2) onto
    /// node2's border. With waypoints, the first waypoint picks the side the line leaves node1 and
    /// the last waypoint picks the side it enters node2. The coordinate along that border is copied
    /// from the waypoint, so the first and last segments run straight. Without waypoints, both ends
    /// use the side on which node2 lies from node1.
    /// </summary>
    private static void ComputeEdgeBounds(IMyGraphNode node1, IMyGraphNode node2, IMyGraphEdge edge, List<LongPoint> edgesOfOtherNode, ref long xRef, ref long yRef, ref long xRef2, ref long yRef2)
    {
        RegionSide dock1,
                   dock2;

        if (edgesOfOtherNode.Any())
        {
            LongPoint firstPoint = edgesOfOtherNode.First();
            LongPoint lastPoint = edgesOfOtherNode.Last();
            // dock1 is the direction of the first waypoint as seen from node1. For example, a
            // waypoint right of node1's right edge gives Two, so the start goes to Right(node1).
            dock1 = ClassifyNodeAgainstSpan(node1, firstPoint);
            // The arguments are in the opposite order here, so dock2 is the direction of node2 as
            // seen from the last waypoint. Node2 below the point gives Three, and the end goes to
            // Top(node2).
            dock2 = ResolveSpanSide(lastPoint, node2);

            // For a horizontal exit (Two or Four) y is kept from the waypoint and x is set on the
            // border below. Every other result, Zero included, copies x instead.
            if ((dock1 == RegionSide.Two) || (dock1 == RegionSide.Four))
            {
                yRef = firstPoint.Y;
            }
            else
            {
                xRef = firstPoint.X;
            }

            if ((dock2 == RegionSide.Two) || (dock2 == RegionSide.Four))
            {
                yRef2 = lastPoint.Y;
            }
            else
            {
                xRef2 = lastPoint.X;
            }
        }
        else
        {
            // Zero here means the nodes overlap on both axes; then neither switch below changes
            // anything and the incoming refs stay as given.
            dock1 = ClassifyNodePair(node1, node2);
            switch (dock1)
            {
                case RegionSide.Two:
                case RegionSide.Four:
                    // The ends already line up, so no alignment is needed. Both ends are still
                    // moved to the borders below.
                    if (yRef == yRef2)
                    {
                        break;
                    }
                    // Prefers moving the start: if the end's y lies within node1's height, the
                    // start takes it. Otherwise the end takes the start's y if that lies within
                    // node2. If neither holds, both keep their own y and the line is sloped.
                    if ((CoordinateExtensions.Top(node1) <= yRef2) && (yRef2 <= CoordinateExtensions.Bottom(node1)))
                    {
                        yRef = yRef2;
                    }
                    else if ((CoordinateExtensions.Top(node2) <= yRef) && (yRef <= CoordinateExtensions.Bottom(node2)))
                    {
                        yRef2 = yRef;
                    }
                    break;
                case RegionSide.One:
                case RegionSide.Three:
                    if (xRef == xRef2)
                    {
                        break;
                    }
                    // Same rule on the x axis, for nodes stacked one above the other.
                    if ((CoordinateExtensions.Left(node1) <= xRef2) && (xRef2 <= CoordinateExtensions.Right(node1)))
                    {
                        xRef = xRef2;
                    }
                    else if ((CoordinateExtensions.Left(node2) <= xRef) && (xRef <= CoordinateExtensions.Right(node2)))
                    {
                        xRef2 = xRef;
                    }
                    break;
            }
            // Without waypoints the end enters node2 on the side facing node1, which the second
            // switch reads from this same value.
            dock2 = dock1;
        }

        // Sets only the coordinate across the border; the other coordinate keeps the aligned value
        // from above. Zero leaves both unchanged.
        switch (dock1)
        {
            case RegionSide.Three:
                yRef = CoordinateExtensions.Bottom(node1); break;
            case RegionSide.Two:
                xRef = CoordinateExtensions.Right(node1); break;
            case RegionSide.One:
                yRef = CoordinateExtensions.Top(node1); break;
            case RegionSide.Four:
                xRef = CoordinateExtensions.Left(node1); break;
        }

        // Mirrors the first switch: for Three, node2 is below, so the end sits on its top edge.
        switch (dock2)
        {
            case RegionSide.Three:
                yRef2 = CoordinateExtensions.Top(node2); break;
            case RegionSide.Two:
                xRef2 = CoordinateExtensions.Left(node2); break;
            case RegionSide.One:
                yRef2 = CoordinateExtensions.Bottom(node2); break;
            case RegionSide.Four:
                xRef2 = CoordinateExtensions.Right(node2); break;
        }
    }

    /// <summary>
    /// Classifies with the point as a zero-size first box, so the result says where the node lies
    /// from the point.
    /// </summary>
    private static RegionSide ResolveSpanSide(LongPoint point, IMyGraphNode node)
    {
        return ClassifyRectSide(point.Y, point.X, point.Y, point.X,
                                CoordinateExtensions.Top(node), CoordinateExtensions.Right(node), CoordinateExtensions.Bottom(node), CoordinateExtensions.Left(node));
    }

    /// <summary>
    /// Node first, point second: the result says where the point lies from the node.
    /// </summary>
    private static RegionSide ClassifyNodeAgainstSpan(IMyGraphNode node, LongPoint point)
    {
        return ClassifyRectSide(CoordinateExtensions.Top(node), CoordinateExtensions.Right(node), CoordinateExtensions.Bottom(node), CoordinateExtensions.Left(node),
                                point.Y, point.X, point.Y, point.X);
    }

    private static RegionSide ClassifyNodePair(IMyGraphNode node1, IMyGraphNode node2)
    {
        return ClassifyRectSide(CoordinateExtensions.Top(node1), CoordinateExtensions.Right(node1), CoordinateExtensions.Bottom(node1), CoordinateExtensions.Left(node1),
                                CoordinateExtensions.Top(node2), CoordinateExtensions.Right(node2), CoordinateExtensions.Bottom(node2), CoordinateExtensions.Left(node2));
    }

    /// <summary>
    /// Returns where box 2 lies from box 1, testing right, below, left and above in that order, so
    /// a diagonal neighbour gets the first side that matches. Example: box 1 has left 0, right 100,
    /// top 0, bottom 50 and box 2 has left 150, top 80; 150 &gt; 100 returns Two, though box 2 is
    /// also below. Zero means the boxes overlap or touch on both axes.
    /// </summary>
    private static RegionSide ClassifyRectSide(long top1, long right1, long bottom1, long left1, long top2, long right2, long bottom2, long left2)
    {
        if (left2 > right1)
        {
            return RegionSide.Two;
        }
        if (top2 > bottom1)
        {
            return RegionSide.Three;
        }
        if (right2 < left1)
        {
            return RegionSide.Four;
        }
        if (bottom2 < top1)
        {
            return RegionSide.One;
        }
        return RegionSide.Zero;
    }

    /// <summary>
    /// Clamps X into [min, max] by taking the nearer bound. For example, with min 10, max 20 and X
    /// 30 the distances are 20 and 10, so the result is 20. A value already inside is returned
    /// unchanged and nothing is written.
    /// </summary>
    private static long SnapSpanStart(LongPoint point, long min, long max)
    {
        long value = point.X;
        if ((min <= value) && (value <= max))
        {
            return value;
        }
        point.X = (Math.Abs(min - value) < Math.Abs(max - value)) ? min : max;
        return point.X;
    }

    /// <summary>
    /// Same clamp as SnapSpanStart, applied to the Y coordinate.
    /// </summary>
    private static long SnapSpanEnd(LongPoint point, long min, long max)
    {
        long value = point.Y;
        if ((min <= value) && (value <= max))
        {
            return value;
        }
        point.Y = (Math.Abs(min - value) < Math.Abs(max - value)) ? min : max;
        return point.Y;
    }
    #endregion

    /// <summary>
    /// Moves one coordinate of the start 6 units inside node1 from the border given by GetNodeSide:
    /// End uses the top, Edge the bottom, Start the left and Center the right. The other coordinate
    /// is not touched, and any other side leaves both refs as they are.
    /// </summary>
    private static void ApplyPortInset(IMyGraphNode node1, ref long xRef, ref long yRef)
    {
        switch (CoordinateExtensions.GetNodeSide(node1))
        {
            case GeometryHelpers.Side.End:
                yRef = CoordinateExtensions.Top(node1) + 6;
                break;
            case GeometryHelpers.Side.Edge:
                yRef = CoordinateExtensions.Bottom(node1) - 6;
                break;
            case GeometryHelpers.Side.Start:
                xRef = CoordinateExtensions.Left(node1) + 6;
                break;
            case GeometryHelpers.Side.Center:
                xRef = CoordinateExtensions.Right(node1) - 6;
                break;
            default: break;
        }
    }

    /// <summary>
    /// Cuts the polyline's ends back to the node outlines. Points is a flat coordinate list passed
    /// as an array, and each node's box is passed as left, top, right, bottom. The flag is false
    /// for node1 and true for node2. When IndexOfIntersection returns -1, the refs keep their
    /// incoming values.
    /// </summary>
    private static void ClipEdgePoints(List<double> points, IMyGraphNode node1, IMyGraphNode node2, ref long x, ref long y, ref long xLast, ref long yLast)
    {
        int intersectionIndex;
        double closestX = 0,
               closestY = 0;

        intersectionIndex = GeometryHelpers.IndexOfIntersection(points.ToArray(),
                                                  new double[] { CoordinateExtensions.Left(node1), CoordinateExtensions.Top(node1), CoordinateExtensions.Right(node1), CoordinateExtensions.Bottom(node1) },
                                                  false, ref closestX, ref closestY);
        if (intersectionIndex != -1)
        {
            // The cast to long drops the fraction toward zero; for example, 12.7 becomes 12.
            x = (long)closestX;
            y = (long)closestY;
        }

        // A null node2 skips the end, which ClipEdgeToNode relies on.
        if (node2 != null)
        {
            double lastClosestX = 0,
                   lastClosestY = 0;
            intersectionIndex = GeometryHelpers.IndexOfIntersection(points.ToArray(),
                                                      new double[] { CoordinateExtensions.Left(node2), CoordinateExtensions.Top(node2), CoordinateExtensions.Right(node2), CoordinateExtensions.Bottom(node2) },
                                                      true, ref lastClosestX, ref lastClosestY);
            if (intersectionIndex != -1)
            {
                xLast = (long)lastClosestX;
                yLast = (long)lastClosestY;
            }
        }
    }

    /// <summary>
    /// Clips only the start against node1; the end values are filled locally and discarded.
    /// </summary>
    private static void ClipEdgeToNode(List<double> points, IMyGraphNode node1, ref long x, ref long y)
    {
        long xLast = 0,
             yLast = 0;
        ClipEdgePoints(points, node1, null, ref x, ref y, ref xLast, ref yLast);
    }

    /// <summary>
    /// Reports span containment between the nodes. Four means node2 lies inside node1 on both axes
    /// and Five only horizontally; One and Two are the same cases with node1 inside node2. Six
    /// means node2's vertical span lies within node1's, and Three means node1's lies within
    /// node2's. Horizontal tests run first, so identical boxes give Four, and Zero means no span
    /// contains the other.
    /// </summary>
    private static EndRelation GetRelativePosition(IMyGraphNode node1, IMyGraphNode node2)
    {
        if ((CoordinateExtensions.Left(node1) <= CoordinateExtensions.Left(node2)) && (CoordinateExtensions.Right(node2) <= CoordinateExtensions.Right(node1)))
        {
            if ((CoordinateExtensions.Top(node1) <= CoordinateExtensions.Top(node2)) && (CoordinateExtensions.Bottom(node2) <= CoordinateExtensions.Bottom(node1)))
            {
                return EndRelation.Four;
            }
            return EndRelation.Five;
        }
        if ((CoordinateExtensions.Left(node2) <= CoordinateExtensions.Left(node1)) && (CoordinateExtensions.Right(node1) <= CoordinateExtensions.Right(node2)))
        {
            if ((CoordinateExtensions.Top(node2) <= CoordinateExtensions.Top(node1)) && (CoordinateExtensions.Bottom(node1) <= CoordinateExtensions.Bottom(node2)))
            {
                return EndRelation.One;
            }
            return EndRelation.Two;
        }
        if ((CoordinateExtensions.Top(node1) <= CoordinateExtensions.Top(node2)) && (CoordinateExtensions.Bottom(node2) <= CoordinateExtensions.Bottom(node1)))
        {
            return EndRelation.Six;
        }
        if ((CoordinateExtensions.Top(node2) <= CoordinateExtensions.Top(node1)) && (CoordinateExtensions.Bottom(node1) <= CoordinateExtensions.Bottom(node2)))
        {
            return EndRelation.Three;
        }
        return EndRelation.Zero;
    }

    private static ConnectionAnchor GetConnectionAnchor(IMyGraphNode node1, IMyGraphNode node2)
    {
        // Centres of both nodes, used to test whether one node's centre falls within the other's
        // span.
        double node1x = CoordinateExtensions.Left(node1) + (CoordinateExtensions.Width(node1) / 2L),
               node1y = CoordinateExtensions.Top(node1) + (CoordinateExtensions.Height(node1) / 2L),
               node2x = CoordinateExtensions.Left(node2) + (CoordinateExtensions.Width(node2) / 2L),
               node2y = CoordinateExtensions.Top(node2) + (CoordinateExtensions.Height(node2) / 2L);

        // The wider node is the one tested against the other's centre; equal widths count as node1
        // being the wider.
        bool widthSmaller = CoordinateExtensions.Width(node1) < CoordinateExtensions.Width(node2);
        bool heightSmaller = CoordinateExtensions.Height(node1) < CoordinateExtensions.Height(node2);

        // Example: node1 spans x 0..100 and y 0..50, node2 spans x 40..60 and y 100..120. Node2's
        // centre (50, 110) lies within node1's x span but not its y span, so the result is Five.
        if ((!widthSmaller) && (CoordinateExtensions.Left(node1) <= node2x) && (node2x <= CoordinateExtensions.Right(node1)))
        {
            if ((CoordinateExtensions.Top(node1) <= node2y) && (node2y <= CoordinateExtensions.Bottom(node1)))
            {
                return ConnectionAnchor.Four;
            }
            return ConnectionAnchor.Five;
        }

        if ((widthSmaller) && (CoordinateExtensions.Left(node2) <= node1x) && (node1x <= CoordinateExtensions.Right(node2)))
        {
            if ((CoordinateExtensions.Top(node2) <= node1y) && (node1y <= CoordinateExtensions.Bottom(node2)))
            {
                return ConnectionAnchor.One;
            }
            return ConnectionAnchor.Two;
        }

        if ((!heightSmaller) && (CoordinateExtensions.Top(node1) <= node2y) && (node2y <= CoordinateExtensions.Bottom(node1)))
        {
            return ConnectionAnchor.Six;
        }
        if ((heightSmaller) && (CoordinateExtensions.Top(node2) <= node1y) && (node1y <= CoordinateExtensions.Bottom(node2)))
        {
            return ConnectionAnchor.Three;
        }
        return ConnectionAnchor.Zero;
    }

    /// <summary>
    /// Builds a two-point route whose ends sit on the same kind of border, with the first point for
    /// node1 and the second for node2. For side 17091 or 17097, both ends share one x and take y
    /// from Top (17091) or Bottom. Any other side shares one y and takes x from Left (17099) or
    /// Right.
    /// </summary>
    private static List<Tuple<long, long>> BuildRoutePoints(IMyGraphNode node1, IMyGraphNode node2, string side, bool forceOffset, EndRelation relation, long offsetX, long offsetY, long sharedX, long sharedY)
    {
        long x1,
             y1,
             x2,
             y2;
        List<Tuple<long, long>> points = new List<Tuple<long, long>>();

        if ((side == ResourceStrings.GetResourceString(17091)) || (side == ResourceStrings.GetResourceString(17097)))
        {
            // The shared x is used only when forceOffset is false and it lies within both nodes' x
            // spans. For example, with node1 at 0..100 and node2 at 50..200, sharedX 80 passes,
            // but sharedX 120 falls outside node1, so offsetX is used.
            if (!forceOffset
                && (CoordinateExtensions.Left(node1) <= sharedX) && (sharedX <= CoordinateExtensions.Right(node1))
                && (CoordinateExtensions.Left(node2) <= sharedX) && (sharedX <= CoordinateExtensions.Right(node2)))
            {
                x1 = sharedX;
                x2 = sharedX;
            }
            else
            {
                x1 = offsetX;
                x2 = offsetX;
            }

            if (side == ResourceStrings.GetResourceString(17091))
            {
                y1 = CoordinateExtensions.Top(node1);
                y2 = CoordinateExtensions.Top(node2);
            }
            else
            {
                y1 = CoordinateExtensions.Bottom(node1);
                y2 = CoordinateExtensions.Bottom(node2);
            }
        }
        else
        {
            // Same choice between sharedY and offsetY, tested against the vertical spans.
            if (!forceOffset
                && (CoordinateExtensions.Top(node1) <= sharedY) && (sharedY <= CoordinateExtensions.Bottom(node1))
                && (CoordinateExtensions.Top(node2) <= sharedY) && (sharedY <= CoordinateExtensions.Bottom(node2)))
            {
                y1 = sharedY;
                y2 = sharedY;
            }
            else
            {
                y1 = offsetY;
                y2 = offsetY;
            }

            if (side == ResourceStrings.GetResourceString(17099))
            {
                x1 = CoordinateExtensions.Left(node1);
                x2 = CoordinateExtensions.Left(node2);
            }
            else
            {
                x1 = CoordinateExtensions.Right(node1);
                x2 = CoordinateExtensions.Right(node2);
            }
        }

        // The route always has exactly two points, so callers get a single straight segment.
        points.Add(Tuple.Create(x1, y1));
        points.Add(Tuple.Create(x2, y2));
        return points;
    }
}

/*
 * Works out where a connector between two diagram nodes should start and end by sorting how one
 * rectangle, or a point, lies against another into enum cases. RouteEdgeEnds drives this: it takes
 * a side from the waypoint list or from the two nodes, then pins the four ref edge coordinates
 * onto the matching node borders. The other static helpers clamp point coordinates, inset an
 * anchor from a node side, clip a hit-parameter path against node rectangles through
 * GeometryHelpers, and classify how two nodes relate. Apart from the error dictionary, the methods
 * keep no state and change only their ref arguments or the AnchorPoint passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.EAShapeScript2Svg.EaShapeScript;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;

internal partial class ConnectorSvgBuilder : DiagramComponentBase
{
	/// <summary>
	/// Starts empty and maps a string key to its list of error entries.
	/// </summary>
	public Dictionary<string, List<ErrorEntry>> ErrorEntriesByKey = new Dictionary<string, List<ErrorEntry>>();

	public ConnectorSvgBuilder(ILoggerFactory loggerFactory, DiagramGenerator diagramGenerator) : base(loggerFactory, diagramGenerator)
	{
	}

	/// <summary>
	/// edgeLeft/edgeTop act as the start coordinate and edgeRight/edgeBottom as the end coordinate;
	/// each is read and overwritten in place.
	/// </summary>
	private static void RouteEdgeEnds(IMyGraphNode sourceNode, IMyGraphNode targetNode,
		IMyGraphEdge graphEdge, List<AnchorPoint> edgePath,
		ref long edgeLeft, ref long edgeTop, ref long edgeRight, ref long edgeBottom)
	{
		LoopPhase direction;
		LoopPhase directionEnd;

		if (edgePath.Any())
		{
			var waypoint = edgePath.First();
			long firstX = waypoint.X;
			long firstY = waypoint.Y;
			var lastwaypoint = edgePath.Last();
			long lastX = lastwaypoint.X;
			long lastY = lastwaypoint.Y;

			direction = GetNodeSideOfPoint(sourceNode, waypoint);
			// The argument order is swapped from the line above, so Third here means the target
			// begins to the right of the last waypoint.
			directionEnd = GetPointSide(lastwaypoint, targetNode);

			// When the separation is horizontal, the waypoint's Y is kept and X is set later to a
			// node border. Every other case, First included, keeps X instead.
			if (direction == LoopPhase.Third || direction == LoopPhase.Fifth)
				edgeTop = firstY;
			else
				edgeLeft = firstX;

			if (directionEnd == LoopPhase.Third || directionEnd == LoopPhase.Fifth)
				edgeBottom = lastY;
			else
				edgeRight = lastX;
		}
		else
		{
			// With no waypoints the nodes are compared directly, and the start side also serves as
			// the end side.
			direction = GetNodePairSide(sourceNode, targetNode);
			switch (direction)
			{
				case LoopPhase.Third:
				case LoopPhase.Fifth:
					if (edgeTop == edgeBottom)
						break;
					// Makes the segment straight by copying one Y to the other when it still
					// touches a node. Example: source Top 0, Bottom 100, edgeTop 20, edgeBottom 50
					// gives edgeTop 50.
					if (sourceNode.Top() <= edgeBottom && edgeBottom <= sourceNode.Bottom())
						edgeTop = edgeBottom;
					else if (targetNode.Top() <= edgeTop && edgeTop <= targetNode.Bottom())
						edgeBottom = edgeTop;
					break;
				case LoopPhase.Second:
				case LoopPhase.Fourth:
					if (edgeLeft == edgeRight)
						break;
					if (sourceNode.Left() <= edgeRight && edgeRight <= sourceNode.Right())
						edgeLeft = edgeRight;
					else if (targetNode.Left() <= edgeLeft && edgeLeft <= targetNode.Right())
						edgeRight = edgeLeft;
					break;
			}

			directionEnd = direction;
		}

		// First (overlap) matches no case, so the coordinates stay as they are.
		switch (direction)
		{
			case LoopPhase.Fourth:
				edgeTop = sourceNode.Bottom();
				break;
			case LoopPhase.Third:
				edgeLeft = sourceNode.Right();
				break;
			case LoopPhase.Second:
				edgeTop = sourceNode.Top();
				break;
			case LoopPhase.Fifth:
				edgeLeft = sourceNode.Left();
				break;
		}

		switch (directionEnd)
		{
			case LoopPhase.Fourth:
				edgeBottom = targetNode.Top();
				break;
			case LoopPhase.Third:
				edgeRight = targetNode.Left();
				break;
			case LoopPhase.Second:
				edgeBottom = targetNode.Bottom();
				break;
			case LoopPhase.Fifth:
				edgeRight = targetNode.Right();
				break;
		}
	}

	private static LoopPhase GetPointSide(AnchorPoint point, IMyGraphNode graphNode)
	{
		return ClassifyBoundsSide(point.Y, point.X, point.Y, point.X,
			graphNode.Top(), graphNode.Right(), graphNode.Bottom(), graphNode.Left());
	}

	private static LoopPhase GetNodeSideOfPoint(IMyGraphNode graphNode, AnchorPoint point)
	{
		return ClassifyBoundsSide(graphNode.Top(), graphNode.Right(), graphNode.Bottom(), graphNode.Left(),
			point.Y, point.X, point.Y, point.X);
	}

	private static LoopPhase GetNodePairSide(IMyGraphNode sourceNode, IMyGraphNode targetNode)
	{
		return ClassifyBoundsSide(sourceNode.Top(), sourceNode.Right(), sourceNode.Bottom(), sourceNode.Left(),
			targetNode.Top(), targetNode.Right(), targetNode.Bottom(), targetNode.Left());
	}

	/// <summary>
	/// Order matters: a fully right-hand second box returns Third before the Y tests run, and boxes
	/// that overlap on both axes fall through to First.
	/// </summary>
	private static LoopPhase ClassifyBoundsSide(long firstTop, long firstRight, long firstBottom, long firstLeft,
		long secondTop, long secondRight, long secondBottom, long secondLeft)
	{
		if (secondLeft > firstRight)
			return LoopPhase.Third;
		if (secondTop > firstBottom)
			return LoopPhase.Fourth;
		if (secondRight < firstLeft)
			return LoopPhase.Fifth;
		if (secondBottom < firstTop)
			return LoopPhase.Second;
		return LoopPhase.First;
	}

	/// <summary>
	/// Clamps point.X into [min, max] and writes the nearer bound back into the point. A tie goes
	/// to max. Example: min 10, max 50, X 60 gives 50.
	/// </summary>
	private static long SnapToNearestY(AnchorPoint point, long min, long max)
	{
		long value = point.X;
		if (min > value || value > max)
		{
			point.X = Math.Abs(min - value) < Math.Abs(max - value) ? min : max;
			return point.X;
		}

		return value;
	}

	/// <summary>
	/// Does the same for point.Y.
	/// </summary>
	private static long SnapToNearestX(AnchorPoint point, long min, long max)
	{
		long value = point.Y;
		if (min > value || value > max)
		{
			point.Y = Math.Abs(min - value) < Math.Abs(max - value) ? min : max;
			return point.Y;
		}

		return value;
	}

	/// <summary>
	/// Moves only the coordinate of the anchor side 6 units inside the node. If no side matches, x
	/// and y are left unchanged.
	/// </summary>
	private static void InsetAnchorFromSide(IMyGraphNode graphNode, ref long x, ref long y)
	{
		switch (graphNode.GetAnchorSide())
		{
			case GeometryHelpers.Side.Bottom:
				y = graphNode.Bottom() - 6L;
				break;
			case GeometryHelpers.Side.Left:
				x = graphNode.Left() + 6L;
				break;
			case GeometryHelpers.Side.Top:
				y = graphNode.Top() + 6L;
				break;
			case GeometryHelpers.Side.Right:
				x = graphNode.Right() - 6L;
				break;
		}
	}

	private static void ClipSegmentToNode(List<double> pathHitParameters, IMyGraphNode graphNode,
		ref long edgeLeft, ref long edgeTop)
	{
		long edgeRight = 0L;
		long edgeBottom = 0L;
		// A null target skips the end clip, so only edgeLeft/edgeTop can change. The local end
		// values are thrown away.
		ClipSegmentToNodes(pathHitParameters, graphNode, null, ref edgeLeft, ref edgeTop, ref edgeRight,
			ref edgeBottom);
	}

	private static void ClipSegmentToNodes(List<double> pathHitParameters,
		IMyGraphNode sourceGraphNode,
		IMyGraphNode targetGraphNode,
		ref long edgeLeft, ref long edgeTop,
		ref long edgeRight,
		ref long edgeBottom)
	{
		double startX = 0d;
		double startY = 0d;
		int num = GeometryHelpers.ComputeIntersectionIndex(pathHitParameters.ToArray(),
			new double[]
			{
				sourceGraphNode.Left(), sourceGraphNode.Top(), sourceGraphNode.Right(),
				sourceGraphNode.Bottom(),
			}, false, ref startX, ref startY);
		// A result of -1 means no hit and keeps the caller's start. Otherwise the hit is truncated
		// to long.
		if (num != -1)
		{
			edgeLeft = (long)startX;
			edgeTop = (long)startY;
		}

		if (targetGraphNode != null)
		{
			double endX = 0d;
			double endY = 0d;
			num = GeometryHelpers.ComputeIntersectionIndex(pathHitParameters.ToArray(),
				new double[]
				{
					targetGraphNode.Left(), targetGraphNode.Top(), targetGraphNode.Right(),
					targetGraphNode.Bottom(),
				}, true, ref endX, ref endY);
			if (num != -1)
			{
				edgeRight = (long)endX;
				edgeBottom = (long)endY;
			}
		}
	}

	/// <summary>
	/// The first two branches test horizontal containment in each direction. Fifth and Second mean
	/// full containment; Sixth and Third mean the vertical extent escapes.
	/// </summary>
	private static ConnectorEnd GetRelativePosition(IMyGraphNode graphNode, IMyGraphNode otherNode)
	{
		if (graphNode.Left() <= otherNode.Left() && otherNode.Right() <= graphNode.Right())
		{
			if (graphNode.Top() > otherNode.Top() || otherNode.Bottom() > graphNode.Bottom())
				return ConnectorEnd.Sixth;
			return ConnectorEnd.Fifth;
		}

		if (otherNode.Left() <= graphNode.Left() && graphNode.Right() <= otherNode.Right())
		{
			if (otherNode.Top() > graphNode.Top() || graphNode.Bottom() > otherNode.Bottom())
				return ConnectorEnd.Third;
			return ConnectorEnd.Second;
		}

		if (graphNode.Top() <= otherNode.Top() && otherNode.Bottom() <= graphNode.Bottom())
			return ConnectorEnd.Seventh;

		// Reaching Fourth means graphNode's vertical span lies inside otherNode's.
		if (otherNode.Top() > graphNode.Top() || graphNode.Bottom() > otherNode.Bottom())
			return ConnectorEnd.First;

		return ConnectorEnd.Fourth;
	}

	static private Placement GetPlacement(IMyGraphNode graphNode, IMyGraphNode targetNode)
	{
		double sourceMidX = graphNode.Left() + graphNode.Width() / 2;
		double sourceMidY = graphNode.Top() + graphNode.Height() / 2;
		double targetMidX = targetNode.Left() + targetNode.Width() / 2;
		double targetMidY = targetNode.Top() + targetNode.Height() / 2;
		// Despite the name, this is true when the source is narrower than the target, so the
		// narrower node's midpoint is tested against the wider node.
		var isSourceWide = graphNode.Width() < targetNode.Width();
		var isSourceHigh = graphNode.Height() < targetNode.Height();

		// Example: source X 0–100, Y 0–50 and target X 40–60, Y 200–220. The target midpoint (50,
		// 210) is inside on X but not on Y, so the result is Sixth.
		if (!isSourceWide && graphNode.Left() <= targetMidX && targetMidX <= graphNode.Right())
		{
			if (graphNode.Top() <= targetMidY && targetMidY <= graphNode.Bottom())
				return Placement.Fifth;
			return Placement.Sixth;
		}

		if (isSourceWide && targetNode.Left() <= sourceMidX && sourceMidX <= targetNode.Right())
		{
			if (targetNode.Top() <= sourceMidY && sourceMidY <= targetNode.Bottom())
				return Placement.Second;
			return Placement.Third;
		}

		// The vertical tests run only when neither horizontal test matched. If nothing matches,
		// the result is First.
		if (!isSourceHigh && graphNode.Top() <= targetMidY && targetMidY <= graphNode.Bottom())
			return Placement.Seventh;

		if (isSourceHigh && targetNode.Top() <= sourceMidY && sourceMidY <= targetNode.Bottom())
			return Placement.Fourth;

		return Placement.First;
	}
}

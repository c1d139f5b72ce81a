/*
 * Tracks the free area left inside a parent shape while child shapes are placed into it one after
 * another. It works in relative coordinates where the parent spans 0 to 100 on both axes. Each
 * side of the free area is a list of segments: Position is where the side currently lies, and
 * Start and End give its extent along that side. PlaceShape works out a child's relative size,
 * offsets and orientation, passes them to PlaceBox and converts the result back to real units
 * through the parent. Edge, center and undefined placements move one side inward, so results
 * depend on placement order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;

namespace MelteBex.Components.EAShapeScript2Svg.Generator
{
    internal class AvailableSpace
    {
        /// <summary>
        /// One side of the free area. Position is the side's own coordinate (y for top and bottom,
        /// x for left and right), and Start to End is the stretch it covers along the other axis.
        /// </summary>
        private class Segment
        {
            /// <summary>
            /// Result of Contains: whether a coordinate lies outside the segment, strictly inside
            /// it, or on its start or end.
            /// </summary>
            public enum Relation
            {
                Out,
                In,
                Start,
                End
            }

            public double Position { get; set; }
            public double Start { get; set; }
            public double End { get; set; }

            public Segment(double position, double start, double end)
            {
                Position = position;
                Start = start;
                End = end;
            }

            /// <summary>
            /// The ends are tested first with EqualEnough, so a value on a boundary reports Start
            /// or End, not In. For Start 10 and End 20, c 10.00005 gives Start, c 15 gives In and c
            /// 25 gives Out. When Start equals End, Start is returned.
            /// </summary>
            public Relation Contains(double c)
            {
                if (EqualEnough(Start, c))
                {
                    return Relation.Start;
                }
                if (EqualEnough(End, c))
                {
                    return Relation.End;
                }
                if (Start < c && c < End)
                {
                    return Relation.In;
                }

                return Relation.Out;
            }

            public double Size()
            {
                return End - Start;
            }

            public override string ToString()
            {
                return $"{{Position={Position},Start={Start},End={End}}}";
            }
        }

        /// <summary>
        /// Each list starts with one segment and nothing in this class adds more, so the First/Last
        /// lookups and the [0] index in the Adjust methods refer to that same segment.
        /// </summary>
        private readonly List<Segment> _topEdge;
        private readonly List<Segment> _bottomEdge;
        private readonly List<Segment> _leftEdge;
        private readonly List<Segment> _rightEdge;
        /// <summary>
        /// The parent whose free area is tracked; its conversion methods map between the relative
        /// 0..100 space and real units.
        /// </summary>
        private readonly ShapeInformation _shapeInfo;
        private readonly LayoutTypes _layoutType;

        /// <summary>
        /// Inclusive tolerance of 0.0001 on both sides: EqualEnough(5.00008, 5) is true and
        /// EqualEnough(5.0002, 5) is false.
        /// </summary>
        static bool EqualEnough(double a, double b)
        {
            return b - 0.0001 <= a && a <= b + 0.0001;
        }

        /// <summary>
        /// Starts with the whole parent free: top at 0, bottom at 100, left at 0 and right at 100,
        /// each spanning 0 to 100. shapeInfo and its Shape are dereferenced here, so neither may be
        /// null.
        /// </summary>
        public AvailableSpace(ShapeInformation shapeInfo)
        {
            _shapeInfo = shapeInfo;
            _layoutType = _shapeInfo.Shape.LayoutType;
            _topEdge = new List<Segment> {new Segment(0.0, 0.0, 100.0)};
            _bottomEdge = new List<Segment> {new Segment(100.0, 0.0, 100.0)};
            _leftEdge = new List<Segment> {new Segment(0.0, 0.0, 100.0)};
            _rightEdge = new List<Segment> {new Segment(100.0, 0.0, 100.0)};
        }

        /// <summary>
        /// Debug dump of the parent's name and real geometry, then the segments of each edge in the
        /// order left, right, top, bottom. Every segment is followed by a comma, including the
        /// last.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(_shapeInfo.Shape.Name).Append(": RealPosition=")
                .Append(_shapeInfo.RealPosition)
                .Append(" RealWidth=")
                .Append(_shapeInfo.RealWidth)
                .Append(" RealHeight=")
                .Append(_shapeInfo.RealHeight)
                .AppendLine();
            sb.Append(" Left:[");
            foreach (var seg in _leftEdge)
            {
                sb.Append(seg).Append(",");
            }

            sb.AppendLine("]");
            sb.Append(" Right:[");
            foreach (var seg in _rightEdge)
            {
                sb.Append(seg).Append(",");
            }

            sb.AppendLine("]");
            sb.Append(" Top:[");
            foreach (var seg in _topEdge)
            {
                sb.Append(seg).Append(",");
            }

            sb.AppendLine("]");
            sb.Append(" Bottom:[");
            foreach (var seg in _bottomEdge)
            {
                sb.Append(seg).Append(",");
            }

            sb.AppendLine("]");
            return sb.ToString();
        }

        /// <summary>
        /// Computes a child's relative box and shrinks the free area as the orientation requires. A
        /// width or height of exactly 100 means fill the free extent in the cases that check for
        /// it; the comparison is exact, so 99.9999 is kept as given. x and y start at 0, which is
        /// why the corner cases only add or subtract offsets.
        /// </summary>
        private void PlaceBox(
            double preferredWidth,
            double preferredHeight,
            Orientations orientation,
            double xOffset,
            double yOffset,
            out double x,
            out double y,
            out double w,
            out double h)
        {
            var value = 0.0;
            y = value;
            x = value;
            w = preferredWidth;
            h = preferredHeight;
            switch (orientation)
            {
                // The box goes into the rectangle between the left and right edges, with the left
                // segment's length as its height, and is aligned by the child's V_Align and
                // H_Align. Example: left at 0 spanning 0..100, right at 100, w 30 and h 100. h
                // becomes the free height 100, Center gives y 0 and Right gives x 70. Because 30 <
                // 100, the left edge then moves to 30, even though the box sits on the right.
                case Orientations.Undefined:
                    var topSeg = AvailableLeft();
                    var botSeg = AvailableRight();
                    var width = botSeg.Position - topSeg.Position;
                    var height = topSeg.Size();

                    if (w == 100)
                    {
                        w = width;
                    }
                    if (h == 100)
                    {
                        h = height;
                    }

                    switch (_shapeInfo.Shape.V_Align)
                    {
                        case VerticalAlignments.Top:
                            value = topSeg.Start;
                            break;

                        case VerticalAlignments.Center:
                            value = topSeg.Start + (height - h) / 2.0;
                            break;

                        case VerticalAlignments.Bottom:
                            value = topSeg.Start + (height - h);
                            break;
                        // Any other alignment keeps the current y, which is 0 at this point.
                        default:
                            value = y;
                            break;
                    }

                    y = value;
                    switch (_shapeInfo.Shape.H_Align)
                    {
                        case HorizontalAlignments.Left:
                            value = topSeg.Position;
                            break;

                        case HorizontalAlignments.Center:
                            value = topSeg.Position + (width - w) / 2.0;
                            break;

                        case HorizontalAlignments.Right:
                            value = topSeg.Position + (width - w);
                            break;
                        default:
                            value = x;
                            break;
                    }

                    x = value;
                    // A box narrower than the full width consumes space from the left. A
                    // full-width box consumes its height from the top instead.
                    if (w < 100)
                    {
                        AdjustAvailableLeft(topSeg, w);
                    }
                    else
                    {
                        topSeg = AvailableTop();
                        AdjustAvailableTop(topSeg, h);
                    }

                    // offset
                    x += xOffset;
                    // Offsets are added after the free area was adjusted, so they shift the box
                    // without changing how much space it took.
                    y += yOffset;
                    break;

                // Corner placements start from the parent's corner and do not move any edge, so
                // they reserve no space for later children.
                case Orientations.NW:
                    x += xOffset;
                    y += yOffset;
                    break;
                // top middle -->
                case Orientations.N:
                    // Spans the whole current top segment, sits on the current top edge and then
                    // pushes that edge down by h. Offsets are not applied here.
                    var seg = AvailableTop();
                    w = seg.Size();
                    x = seg.Start;
                    y = seg.Position;
                    AdjustAvailableTop(seg, h);
                    break;

                case Orientations.NE:
                    // Measured from the parent's edge at 100, not from the current right edge.
                    // Preferred width 20 with xOffset 2 gives x 78.
                    x = 100.0 - preferredWidth;

                    // offset
                    x -= xOffset;
                    y += yOffset;
                    break;

                // middle right
                case Orientations.E:
                    // Hugs the current right edge: the height is the right segment's length and
                    // the box ends on that edge. The edge then moves left by w, which trims the
                    // End of the top and bottom segments.
                    var seg2 = AvailableRight();
                    var seg3 = AvailableLeft();
                    var freeWidth = seg2.Position - seg3.Position;
                    if (w == 100)
                    {
                        w = freeWidth;
                    }

                    h = seg2.Size();
                    x = seg2.Position - w;
                    y = seg2.Start;

                    AdjustAvailableRight(seg2, w);
                    break;

                case Orientations.SE:
                    // Both coordinates count back from 100, so both offsets are subtracted. Width
                    // 20, height 10 and offsets 2 and 3 give x 78 and y 87.
                    x = 100.0 - preferredWidth;
                    y = 100.0 - preferredHeight;

                    // offset
                    x -= xOffset;
                    y -= yOffset;
                    break;

                case Orientations.S:
                    // Mirror of E for the bottom: the free height is bottom minus top, the box
                    // spans the bottom segment and ends on it, and the bottom edge then moves up
                    // by h.
                    var seg4 = AvailableBottom();
                    var seg5 = AvailableTop();
                    var freeHeight = seg4.Position - seg5.Position;
                    if (h == 100)
                    {
                        h = freeHeight;
                    }

                    w = seg4.Size();
                    x = seg4.Start;
                    y = seg4.Position - h;

                    AdjustAvailableBottom(seg4, h);
                    break;

                case Orientations.SW:
                    // y counts back from 100 while x starts at the left, so yOffset is subtracted
                    // and xOffset added.
                    y = 100.0 - preferredHeight;

                    // offset
                    x += xOffset;
                    y -= yOffset;
                    break;

                case Orientations.W:
                    // Hugs the current left edge with the segment's full length as height. The
                    // preferred width is kept as given, with no fill rule for 100.
                    var seg6 = AvailableLeft();
                    h = seg6.Size();
                    x = seg6.Position;
                    y = seg6.Start;
                    AdjustAvailableLeft(seg6, w);
                    break;

                case Orientations.Center:
                    // Centered in the same rectangle as the undefined case. With the left edge at
                    // 30, free width 70 and w 40, x is 30 + 15 = 45. It still consumes w from the
                    // left edge, so the next box starts at 70.
                    var seg7 = AvailableLeft();
                    var seg8 = AvailableRight();
                    var centerFreeWidth = seg8.Position - seg7.Position;
                    var centerFreeHeight = seg7.Size();
                    if (w == 100)
                    {
                        w = centerFreeWidth;
                    }
                    if (h == 100)
                    {
                        h = centerFreeHeight;
                    }

                    x = seg7.Position + (centerFreeWidth - w) / 2.0;
                    y = seg7.Start + (centerFreeHeight - h) / 2.0;
                    AdjustAvailableLeft(seg7, w);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(orientation));
            }
        }

        /// <summary>
        /// Smallest Position, the edge nearest the parent's top.
        /// </summary>
        private Segment AvailableTop()
        {
            return _topEdge.OrderBy(s => s.Position).First();
        }

        /// <summary>
        /// Largest Position, the edge nearest the parent's bottom.
        /// </summary>
        private Segment AvailableBottom()
        {
            return _bottomEdge.OrderBy(s => s.Position).Last();
        }

        private Segment AvailableLeft()
        {
            return _leftEdge.OrderBy(s => s.Position).First();
        }

        private Segment AvailableRight()
        {
            return _rightEdge.OrderBy(s => s.Position).Last();
        }

        /// <summary>
        /// Moves the left edge right by width and makes the top and bottom segments start there, so
        /// later N and S boxes span only the remaining width. seg is changed in place, so callers
        /// pass the segment taken from the left list. When an edge holds several segments, those
        /// ending at or before the new position are dropped first.
        /// </summary>
        private void AdjustAvailableLeft(Segment seg, double width)
        {
            seg.Position += width;
            if (_topEdge.Count > 1)
            {
                var avail = _topEdge.Where(s => s.End <= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _topEdge.Remove(s);
                }
            }
            _topEdge[0].Start = seg.Position;
            if (_bottomEdge.Count > 1)
            {
                var avail = _bottomEdge.Where(s => s.End <= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _bottomEdge.Remove(s);
                }
            }
            _bottomEdge[0].Start = seg.Position;
        }

        /// <summary>
        /// Mirror of AdjustAvailableLeft. With the right edge at 100 and width 25, the right edge
        /// moves to 75 and the top and bottom segments now end at 75.
        /// </summary>
        private void AdjustAvailableRight(Segment seg, double width)
        {
            seg.Position -= width;
            if (_topEdge.Count > 1)
            {
                var avail = _topEdge.Where(s => s.Start >= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _topEdge.Remove(s);
                }
            }
            _topEdge[0].End = seg.Position;
            if (_bottomEdge.Count > 1)
            {
                var avail = _bottomEdge.Where(s => s.Start >= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _bottomEdge.Remove(s);
                }
            }
            _bottomEdge[0].End = seg.Position;
        }

        /// <summary>
        /// Callers pass a height here. The top edge moves down by it and the left and right
        /// segments now start there, so later W, E, Center and undefined boxes get only the
        /// remaining height.
        /// </summary>
        private void AdjustAvailableTop(Segment seg, double width)
        {
            seg.Position += width;
            if (_leftEdge.Count > 1)
            {
                var avail = _leftEdge.Where(s => s.End <= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _leftEdge.Remove(s);
                }
            }
            _leftEdge[0].Start = seg.Position;
            if (_rightEdge.Count > 1)
            {
                var avail = _rightEdge.Where(s => s.End <= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _rightEdge.Remove(s);
                }
            }
            _rightEdge[0].Start = seg.Position;
        }

        /// <summary>
        /// Moves the bottom edge up by the given amount and ends the left and right segments there.
        /// With the bottom at 100 and an amount of 20, they end at 80.
        /// </summary>
        private void AdjustAvailableBottom(Segment seg, double width)
        {
            seg.Position -= width;
            if (_leftEdge.Count > 1)
            {
                var avail = _leftEdge.Where(s => s.Start >= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _leftEdge.Remove(s);
                }
            }
            _leftEdge[0].End = seg.Position;
            if (_rightEdge.Count > 1)
            {
                var avail = _rightEdge.Where(s => s.Start >= seg.Position).ToList();
                foreach (var s in avail)
                {
                    _rightEdge.Remove(s);
                }
            }
            _rightEdge[0].End = seg.Position;
        }

        /// <summary>
        /// Places one child in the parent. A positive preferred size on the child's shape is
        /// converted from real to relative units through the parent. Otherwise the add
        /// instruction's width or height is used directly, without conversion.
        /// </summary>
        public void PlaceShape(
            ShapeInformation shapeToPlace,
            out double shapeToPlaceRealWidth,
            out double shapeToPlaceRealHeight,
            out Position shapeToPlaceCursorPos,
            out Position shapeToPlaceRealPosition)
        {
            // This writes into the child's Shape, so the value 16 stays set on it after this call.
            if (shapeToPlace.Shape.ShapeType == ShapeType.Decoration)
            {
                // set fixed size for decoration
                shapeToPlace.Shape.PreferredWidth = 16;
                shapeToPlace.Shape.PreferredHeight = 16;
            }

            double preferredWidth = shapeToPlace.Shape.PreferredWidth > 0 ? 
                _shapeInfo.RealToRelativeX(shapeToPlace.Shape.PreferredWidth) : shapeToPlace.AddInstruction.Width;
            double preferredHeight = shapeToPlace.Shape.PreferredHeight > 0 ?
                _shapeInfo.RealToRelativeY(shapeToPlace.Shape.PreferredHeight) : shapeToPlace.AddInstruction.Height;

            double xOffset;
            double yOffset;
            if (shapeToPlace.Shape.ShapeType == ShapeType.Decoration)
            {
                // Decorations get a fixed inset of 3 real units, converted to relative units per
                // axis, in place of the instruction's offsets.
                xOffset = _shapeInfo.RealToRelativeX(3);
                yOffset = _shapeInfo.RealToRelativeY(3);
            }
            else
            {
                // offsets
                xOffset = shapeToPlace.AddInstruction.XOffset;
                yOffset = shapeToPlace.AddInstruction.YOffset;
            }

            // An orientation on the add instruction overrides the shape's own; if the
            // instruction's orientation is Undefined, the shape's orientation is used.
            var orientation = shapeToPlace.AddInstruction.Orientation != Orientations.Undefined
                ? shapeToPlace.AddInstruction.Orientation
                : shapeToPlace.Shape.Orientation;

            PlaceBox(
                preferredWidth,
                preferredHeight,
                orientation,
                xOffset,
                yOffset,
                out var x,
                out var y,
                out var w,
                out var h);

            // calculate, where to place the shape (relative => absolute)
            shapeToPlaceRealPosition = new Position(_shapeInfo.RelativeToRealX(x), _shapeInfo.RelativeToRealY(y));
            // Width and height use the same X and Y conversions as the position, so they are in
            // the parent's real units.
            shapeToPlaceRealWidth = _shapeInfo.RelativeToRealX(w);
            shapeToPlaceRealHeight = _shapeInfo.RelativeToRealY(h);

            // Every placement reports a cursor position of (0,0).
            shapeToPlaceCursorPos = new Position(0.0, 0.0);
        }
    }
}

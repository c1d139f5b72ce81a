/*
 * Static 2-D geometry helpers for distances, angles, nearest-side tests, bounds checks, unit
 * vectors and clipping a polyline segment against a box. IndexOfIntersection picks the nearer
 * vertical and horizontal box edges with CheckDistance, then tests each with checkIntersect, which
 * writes the hit point through ref parameters. Side labels box edges: NearestSide maps left/right
 * to Start/Center and top/bottom to End/Edge, and Opposite swaps within those pairs.
 */
using System;

internal static class GeometryHelpers
{
    /// <summary>
    /// Pairs Start with Center and End with Edge, the left/right and top/bottom pairs from
    /// NearestSide; undefined values fall back to Start.
    /// </summary>
    public static Side Opposite(this Side value)
    {
        return value switch
        {
            Side.Start => Side.Center,
            Side.Center => Side.Start,
            Side.End => Side.Edge,
            Side.Edge => Side.End,
            _ => Side.Start
        };
    }

    public static double Distance(long x1, long y1, long x2, long y2)
    {
        var dx = x2 - x1;
        var dy = y2 - y1;
        return Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// Subtracts b from a and adds 180, so this is the direction from a to b in (0, 360]: b=(0,1)
    /// from (0,0) gives 90, and b=(1,0) gives 360 rather than 0.
    /// </summary>
    public static double AngleBetween(Tuple<long, long> a, Tuple<long, long> b)
    {
        var dx = a.Item1 - b.Item1;
        var dy = a.Item2 - b.Item2;

        return Math.Atan2(dy, dx) * 180d / Math.PI + 180d;
    }

    public static double SlopeAngle(Tuple<long, long> a, Tuple<long, long> b)
    {
        double x1 = a.Item1;
        double y1 = a.Item2;
        double x2 = b.Item1;
        double y2 = b.Item2;

        // Moves y2 slightly below y1 when they match, so the division below never has a zero
        // denominator.
        if (Math.Abs(y1 - y2) < float.Epsilon)
        {
            y2 = y1 - 0.00001;
        }

        // The denominator reduces to y1 - y2; the result is the angle in degrees in (-90, 90).
        var angle = Math.Atan((x2 - x1) / (y2 * -1 - y1 * -1)) * 57.29578;
        if (angle < 0)
        {
            angle += 180;
        }

        // From a=(0,0) this gives b=(0,-1) about 0, (1,0) about 90, (0,1) 180 and (-1,0) about
        // 270; the zero-angle exception keeps straight-down results at 0.
        if (x2 <= x1 && !(Math.Abs(angle - 0d) < float.Epsilon && y2 < y1))
        {
            angle += 180;
        }

        return angle;
    }

    // Returns 0 if p1 is closer to the selected line coordinate than p2, otherwise 2
    private static int CheckDistance(double[] cfgLine, double p1, double p2, bool isX, bool firstItem)
    {
        // With isX false this reads the second point (indices 2,3); with isX true it reads the
        // start of the last segment (Length-4, Length-3). firstItem moves from x to y, and ties
        // return 2.
        var firstItemIndex = 2;
        if (isX)
        {
            firstItemIndex = cfgLine.Length - 4;
        }

        if (firstItem)
        {
            firstItemIndex++;
        }

        var valueAtLine = cfgLine[firstItemIndex];
        return Math.Abs(valueAtLine - p1) < Math.Abs(valueAtLine - p2) ? 0 : 2;
    }

    private static bool checkIntersect(double p0x, double p0y, double p1x, double p1y, double p2x, double p2y, double p3x,
        double p3y, ref double i_x, ref double i_y)
    {
        //Do line segments (p0,p1) & (p2,p3) intersect
        var s1_x = p1x - p0x;
        var s1_y = p1y - p0y;
        var s2_x = p3x - p2x;
        var s2_y = p3y - p2y;

        // t is the position along the first segment and s along the second; both must lie in
        // [0,1], ends included. E.g. (0,0)-(2,2) with (0,2)-(2,0) gives t=s=0.5, point (1,1).
        var numeratorT = s2_x * (p0y - p2y) - s2_y * (p0x - p2x);
        var numeratorS = s1_x * (p0y - p2y) - s1_y * (p0x - p2x);
        var denominator = s2_y * s1_x - s2_x * s1_y;
        // Parallel or collinear segments are reported as missing, and the ref outputs keep their
        // old values.
        if (Math.Abs(denominator - 0d) < float.Epsilon)
        {
            return false;
        }

        var t = numeratorT / denominator;
        var s = numeratorS / denominator;

        if (t >= 0 && t <= 1 && s >= 0 && s <= 1)
        {
            //Intersect point found
            i_x = p0x + (t * s1_x);
            i_y = p0y + (t * s1_y);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Intersects the segment taken from cfgLine (its first four values, or its last four if isX is set)
    /// with the nearer vertical and then the nearer horizontal edge of the bounds (left, top, right, bottom).
    /// </summary>
    /// <returns>The index in bounds of the edge that was hit, or -1</returns>
    public static int IndexOfIntersection(double[] cfgLine, double[] bounds, bool isX,
        ref double intersectionX, ref double intersectionY)
    {
        var segmentStartIndex = 0;
        if (isX)
        {
            segmentStartIndex = cfgLine.Length - 4;
        }

        // xIndex is 0 or 2 (left or right) and yIndex 1 or 3 (top or bottom), whichever is nearer
        // the segment's inner point; bounds (0,0,10,10) with x=8 selects 2.
        var xIndex = CheckDistance(cfgLine, bounds[0], bounds[2], isX, false);
        var yIndex = CheckDistance(cfgLine, bounds[1], bounds[3], isX, true) + 1;
        var p0x = cfgLine[segmentStartIndex];
        var p0y = cfgLine[segmentStartIndex + 1];
        var p1x = cfgLine[segmentStartIndex + 2];
        var p1y = cfgLine[segmentStartIndex + 3];

        // The vertical edge is tried first, so a segment crossing both chosen edges reports the
        // vertical one.
        if (checkIntersect(p0x, p0y, p1x, p1y, bounds[xIndex], bounds[1], bounds[xIndex], bounds[3],
                ref intersectionX, ref intersectionY))
        {
            return xIndex;
        }

        if (checkIntersect(p0x, p0y, p1x, p1y, bounds[0], bounds[yIndex], bounds[2], bounds[yIndex],
                ref intersectionX, ref intersectionY))
        {
            return yIndex;
        }

        return -1;
    }

    public static Side NearestSide(long x, long y, long left, long top, long right, long bottom)
    {
        long horizontalDistance;
        Side horizontalSide;
        // Ties go to the right (Center) and the bottom (Edge); if both distances are equal the
        // vertical side wins. Box 0..10, point (9,5): right at 1 beats bottom at 5, giving Center.
        if (Math.Abs(x - left) < Math.Abs(x - right))
        {
            horizontalDistance = Math.Abs(x - left);
            horizontalSide = Side.Start;
        }
        else
        {
            horizontalDistance = Math.Abs(x - right);
            horizontalSide = Side.Center;
        }

        long verticalDistance;
        Side verticalSide;
        if (Math.Abs(y - top) < Math.Abs(y - bottom))
        {
            verticalDistance = Math.Abs(y - top);
            verticalSide = Side.End;
        }
        else
        {
            verticalDistance = Math.Abs(y - bottom);
            verticalSide = Side.Edge;
        }

        return horizontalDistance >= verticalDistance ? verticalSide : horizontalSide;
    }

    public static bool IsWithinBounds(long x, long y, long left, long top, long right, long bottom)
    {
        // Edges count as inside; top must be the larger y, otherwise no point passes.
        return left <= x && x <= right && bottom <= y && y <= top;
    }

    /// <summary>
    /// Returns the unit direction plus the length; coincident points give NaN components.
    /// </summary>
    public static (double, double, double) NormalizeWithLength(double x1, double y1, double x2, double y2)
    {
        var dx = x2 - x1;
        var dy = y2 - y1;
        var length = Math.Sqrt(dx * dx + dy * dy);
        return (dx / length, dy / length, length);
    }

    /// <summary>
    /// Rotates the direction by a quarter turn (-dy, dx) and normalises it: (0,0)-(2,0) gives
    /// (0,1).
    /// </summary>
    public static (double, double) PerpendicularUnit(double x1, double y1, double x2, double y2)
    {
        var dx = x2 - x1;
        var dy = y2 - y1;
        var px = -dy;
        var py = dx;
        var length = Math.Sqrt(px * px + py * py);
        return (px / length, py / length);
    }

    public enum Side
    {
        Start = 0,
        Center = 1,
        End = 2,
        Edge = 3,
    }
}

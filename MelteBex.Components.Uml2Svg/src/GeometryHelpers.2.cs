using System;

/// <summary>
/// Line and geometry helper methods used when drawing connectors.
/// </summary>
internal static class GeometryHelpers
{
    /// <summary>
    /// Enum for the sides of a rectangle.
    /// </summary>
    public enum Side
    {
        Top,
        Right,
        Bottom,
        Left,
    }

    #region Line And Geometry Helper Methods

    /// <summary>
    /// Returns the side that is paired with the given side.
    /// </summary>
    /// <param name="side">The side.</param>
    /// <returns>The paired side.</returns>
    public static Side MirrorSide(this Side side)
    {
        // The pairing is Top with Right and Bottom with Left, not the geometric opposite; values
        // outside the enum fall back to Top.
        return side switch
        {
            Side.Top => Side.Right,
            Side.Right => Side.Top,
            Side.Bottom => Side.Left,
            Side.Left => Side.Bottom,
            _ => Side.Top,
        };
    }

    /// <summary>
    /// Calculates the distance between two points.
    /// </summary>
    /// <param name="x1">The x1 - coordinate of point 1.</param>
    /// <param name="y1">The y1 - coordinate of point 1.</param>
    /// <param name="x2">The x2 - coordinate of point 2.</param>
    /// <param name="y2">The y2 - Cooridniate of point 2.</param>
    /// <returns>Pythagoras of two coordinates.</returns>
    public static double Distance(long x1, long y1, long x2, long y2)
    {
        // The deltas stay long, so the squares are exact integers before the square root; very
        // large coordinates can overflow before conversion to double.
        var deltaX = x2 - x1;
        var deltaY = y2 - y1;
        return Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
    }

    /// <summary>
    /// Calculates the angle of the line between two points.
    /// </summary>
    /// <param name="pos1">Point 1.</param>
    /// <param name="pos2">Point 2.</param>
    /// <returns>The Angle in degrees.</returns>
    public static double AngleBetween(Tuple<long, long> pos1, Tuple<long, long> pos2)
    {
        double deltaX = pos1.Item1 - pos2.Item1;
        double deltaY = pos1.Item2 - pos2.Item2;
        // Atan2 of the reversed delta (pos1 - pos2) plus 180 yields the direction from pos1 to
        // pos2 in the range 0 to 360, e.g. (0,0) to (0,1) gives 270.
        return Math.Atan2(deltaY, deltaX) * 180 / Math.PI + 180;
    }

    /// <summary>
    /// Calculates the rotation of the line from the first to the second point.
    /// </summary>
    /// <param name="pos1">First Point.</param>
    /// <param name="pos2">Second Point.</param>
    /// <returns>the rotation in degree</returns>
    public static double GetSegmentAngle(Tuple<long, long> pos1, Tuple<long, long> pos2)
    {
        double x1 = pos1.Item1; //start of the line
        double y1 = pos1.Item2; //start of the line
        double x2 = pos2.Item1; //end of the line
        double y2 = pos2.Item2; //end of the line

        //Out of fear to divide by zero.
        if (Math.Abs(y1 - y2) < float.Epsilon)
        {
            // Equal y values would make the denominator below zero; nudging y2 a tiny bit keeps
            // Atan finite so a horizontal line comes out near 90 or 270 degrees.
            y2 = y1 - 0.00001;
        }

        // 57.29578 converts radians to degrees; the division is dx over (y1 - y2), so the angle is
        // measured from the upward vertical.
        var rotation = Math.Atan((x2 - x1) / (y1 - y2)) * 57.29578;
        if (rotation < 0)
        {
            // Atan only covers -90 to 90, so negative results are shifted into 0 to 180 before the
            // half-plane correction below.
            rotation += 180;
        }

        // Lines pointing left, or a zero angle with y2 at or below y1, are moved into the 180 to
        // 360 half.
        if (x2 <= x1 && (!(Math.Abs(rotation) < float.Epsilon) || y2 >= y1))
        {
            rotation += 180;
        }

        return rotation;
    }

    /// <summary>
    /// Calculates which of two values is closer to the checked coordinate of the line.
    /// </summary>
    /// <param name="points">Points of the line.</param>
    /// <param name="first">First value.</param>
    /// <param name="second">Second value.</param>
    /// <param name="fromEnd">If the last segment of the line is checked.</param>
    /// <param name="isY">If its checking for y or x coordinates.</param>
    /// <returns>0 when the first value is closer, otherwise 2.</returns>
    private static int GetNodeWithSmallestDivertive(double[] points, double first, double second, bool fromEnd, bool isY)
    {
        var startIndex = 2;

        if (fromEnd)
        {
            // Points are flat x,y pairs; with fromEnd this picks the start of the last segment's
            // endpoint pair, otherwise the second point at index 2.
            startIndex = points.Length - 4;
        }

        if (isY)
        {
            // Odd indices hold y values, so adding one switches from the x to the y of the same
            // point.
            startIndex = startIndex + 1;
        }

        var x = points[startIndex];
        // The result is an offset into a corner array laid out as x1,y1,x2,y2: 0 selects the first
        // corner, 2 the second; ties go to the second.
        return Math.Abs(x - first) < Math.Abs(x - second) ? 0 : 2;
    }

    /// <summary>
    /// Calculates whether two line segments intersect and where.
    /// </summary>
    /// <param name="x1">Start x of the first segment.</param>
    /// <param name="y1">Start y of the first segment.</param>
    /// <param name="x2">End x of the first segment.</param>
    /// <param name="y2">End y of the first segment.</param>
    /// <param name="x3">Start x of the second segment.</param>
    /// <param name="y3">Start y of the second segment.</param>
    /// <param name="x4">End x of the second segment.</param>
    /// <param name="y4">End y of the second segment.</param>
    /// <param name="xCollision">The x collision.</param>
    /// <param name="yCollision">The y collision.</param>
    /// <returns>Whether the segments intersect.</returns>
    private static bool CalculatePotentialCollision(double x1, double y1, double x2, double y2, double x3,
        double y3, double x4, double y4, ref double xCollision, ref double yCollision)
    {
        var a1 = (x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3);
        var b1 = (x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3);
        // b2 is the cross product of the two direction vectors; zero means parallel or collinear
        // segments, which are reported as not intersecting.
        var b2 = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);

        //Out of fear to divide by zero.
        if (Math.Abs(b2 - 0) < float.Epsilon)
        {
            return false;
        }

        var r = a1 / b2;
        var s = b1 / b2;

        // r and s are the positions along each segment; both must lie in 0..1 for the crossing to
        // lie on both segments rather than their extensions.
        if (!(r >= 0 && r <= 1 && s >= 0 && s <= 1))
        {
            return false;
        }

        //Line intersects, r represents the position.
        xCollision = x1 + r * (x2 - x1);
        yCollision = y1 + r * (y2 - y1);
        return true;
    }

    /// <summary>
    /// Intersects the first or last segment of a line with the sides of a target.
    /// </summary>
    /// <param name="line">Points of the line.</param>
    /// <param name="target">Corners of the target.</param>
    /// <param name="fromEnd">If the last segment of the line is used.</param>
    /// <param name="xCollision">The x collision.</param>
    /// <param name="yCollision">The y collision.</param>
    /// <returns>Index of the intersected side value, or -1.</returns>
    public static int ComputeIntersectionIndex(double[] line, double[] target, bool fromEnd,
        ref double xCollision, ref double yCollision)
    {
        var startIndex = 0;

        if (fromEnd)
        {
            // The last segment starts four values before the end, so the line needs at least two
            // points (four values).
            startIndex = line.Length - 4;
        }

        var xIndex = GetNodeWithSmallestDivertive(line, target[0], target[2], fromEnd, false);
        // Adding one turns the 0 or 2 corner offset into the matching y index, 1 or 3.
        var yIndex = GetNodeWithSmallestDivertive(line, target[1], target[3], fromEnd, true) + 1;

        var x1 = line[startIndex];
        var y1 = line[startIndex + 1];
        var x2 = line[startIndex + 2];
        var y2 = line[startIndex + 3];

        //vertical side of the target.
        if (CalculatePotentialCollision(x1, y1, x2, y2, target[xIndex], target[1], target[xIndex], target[3],
                ref xCollision, ref yCollision))
        {
            return xIndex;
        }

        //horizontal side of the target.
        if (CalculatePotentialCollision(x1, y1, x2, y2, target[0], target[yIndex], target[2], target[yIndex],
                ref xCollision, ref yCollision))
        {
            return yIndex;
        }

        // -1 means the chosen segment crossed neither the nearer vertical nor the nearer
        // horizontal side; the collision refs are then left unchanged.
        return -1;
    }

    /// <summary>
    /// Gets the side of a rectangle that is nearest to a point.
    /// </summary>
    /// <param name="x">The x - position of the point.</param>
    /// <param name="y">The y - position of the point.</param>
    /// <param name="x1">First x of the rectangle.</param>
    /// <param name="y1">First y of the rectangle.</param>
    /// <param name="x2">Second x of the rectangle.</param>
    /// <param name="y2">Second y of the rectangle.</param>
    /// <returns>The nearest side.</returns>
    public static Side GetNearestSide(long x, long y, long x1, long y1, long x2, long y2)
    {
        long distanceX;
        Side sideX;
        if (Math.Abs(x - x1) < Math.Abs(x - x2))
        {
            distanceX = Math.Abs(x - x1);
            // Closeness to x1 or x2 is reported as Top or Right and closeness to y1 or y2 as
            // Bottom or Left, so callers read the enum by this mapping.
            sideX = Side.Top;
        }
        else
        {
            distanceX = Math.Abs(x - x2);
            sideX = Side.Right;
        }

        long distanceY;
        Side sideY;
        if (Math.Abs(y - y1) < Math.Abs(y - y2))
        {
            distanceY = Math.Abs(y - y1);
            sideY = Side.Bottom;
        }
        else
        {
            distanceY = Math.Abs(y - y2);
            sideY = Side.Left;
        }

        // On a tie the y side wins.
        return distanceX < distanceY ? sideX : sideY;
    }

    /// <summary>
    /// Checks whether a point lies within the given bounds.
    /// </summary>
    /// <param name="x">The x - position of the point.</param>
    /// <param name="y">The y - position of the point.</param>
    /// <param name="x1">Smallest x of the bounds.</param>
    /// <param name="y1">Largest y of the bounds.</param>
    /// <param name="x2">Largest x of the bounds.</param>
    /// <param name="y2">Smallest y of the bounds.</param>
    /// <returns>Whether the point is within the bounds.</returns>
    public static bool IsWithinBounds(long x, long y, long x1, long y1, long x2, long y2)
    {
        // The y bounds are reversed against the x bounds: y1 is the upper limit and y2 the lower.
        return x1 <= x && x <= x2 && y2 <= y && y <= y1;
    }

    /// <summary>
    /// Returns the direction divided by the length plus the length itself; equal points give a zero
    /// length and NaN components.
    /// </summary>
    public static (double, double, double) GetUnitVectorAndLength(double x0, double y0, double x1, double y1)
    {
        var a = x1 - x0;
        var b = y1 - y0;
        var c = Math.Sqrt(a * a + b * b);
        return (a / c, b / c, c);
    }
    /// <summary>
    /// This method computes a unit vector that is orthogonal (perpendicular) to the line
    /// defined by the start x,y coordinates (param x0, y0) and the end x,y coordinates (param
    /// x1, y1) 
    /// </summary>
    /// <param name="x0">the X coordinate of the start of the "line"</param>
    /// <param name="y0">the Y coordinate of the start of the "line"</param>
    /// <param name="x1">the X coordinate of the end of the "line"</param>
    /// <param name="y1">the Y coordinate of the end of the "line"</param>
    /// <returns>a tuple where Item1 contains the X coordinate of the unit vector and
    /// Item2 contains the Y coordinate of the unit vector</returns>
    public static (double x, double y) GetPerpendicularUnitVector(double x0, double y0, double x1, double y1)
    {
        var a = x1 - x0;
        var b = y1 - y0;
        var c = Math.Sqrt(a * a + b * b);
        // We want to return a vector that is orthogonal to the original vector "a". So we need to use
        // "b" as our new "a"
        var newA = -b;
        // And we need to use "a" as our "b"
        var newB = a;
        // (-b, a) is the direction rotated 90 degrees counterclockwise; dividing by the original
        // length keeps it unit length, and equal points give NaN.
        return (newA / c, newB / c);
    }

    #endregion Line And Geometry Helper Methods
}

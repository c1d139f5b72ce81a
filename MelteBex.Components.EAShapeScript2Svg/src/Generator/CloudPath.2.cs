/*
 * Turns a polyline of key points into a chain of cubic Bézier "puffs" for cloud-shaped outlines.
 * Callers add points with AddKeyPoint, then CalculateBezier walks each segment, cuts it into
 * randomly sized pieces, and lets DoPuff bulge each piece sideways into one curve. Each instance
 * has its own Random, seeded from a shared counter, so output repeats when instances are created
 * in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;

namespace MelteBex.Components.EAShapeScript2Svg.Generator;

internal class CloudPath
{
    public class Bezier
    {
        public Position ControlPoint1, ControlPoint2, To;
    }

    private readonly List<Position> _keyPoints;

    /// <summary>
    /// Shared seed counter. The field initializer below reads it before the constructor body
    /// increments it, so successive instances get seeds 10, 11, 12 and so on.
    /// </summary>
    private static int _seed = 10;
    private readonly Random _rnd = new(_seed);

    public double PuffWidth { get; }
    public double PuffHeight { get; }
    public double Noise { get; }

    public CloudPath(double puffWidth, double puffHeight, double noise)
    {
        PuffWidth = puffWidth;
        PuffHeight = puffHeight;
        Noise = noise;

        _keyPoints = [];
        _seed++;
    }

    public void AddKeyPoint(Position point)
    {
        _keyPoints.Add(point);
    }

    public Position FirstPoint() => _keyPoints.FirstOrDefault();

    /// <summary>
    /// Needs at least one key point, because index 0 throws on an empty list, and a single point
    /// returns an empty list. Example with PuffWidth 20 and a last segment of 50: a draw of 30
    /// leaves 20, which is not under 10, so it stays. The loop then stops at 20, and that
    /// remainder, being above 10, becomes a final puff.
    /// </summary>
    public List<Bezier> CalculateBezier()
    {
        var beziers = new List<Bezier>();

        var from = _keyPoints[0];
        for (var i = 1; i < _keyPoints.Count; i++)
        {
            var to = _keyPoints[i];

            var dist = SvgGenerator.VectorLength(@from, to);
            var ang = SvgGenerator.VectorAngle(@from, to);
            while (dist > PuffWidth)
            {
                // Random.Next excludes its upper bound, so with PuffWidth 20 the lengths run from
                // 16 to 35.
                double usedLength = _rnd.Next((int)(PuffWidth * 0.8), (int)(PuffWidth * 1.8));
                // On the last segment, a remainder that would fall under half a puff is absorbed
                // into this piece, so the outline ends exactly on the final key point.
                if (i == _keyPoints.Count - 1 && dist - usedLength < PuffWidth / 2)
                {
                    usedLength = dist;
                }

                dist -= usedLength;
                var bezier = DoPuff(@from, usedLength, ang);
                beziers.Add(bezier);
                from = bezier.To;
            }

            // A remainder of half a puff or less is dropped, and the next segment then starts from
            // the last puff end rather than from the key point.
            if (!(dist > PuffWidth / 2))
            {
                continue;
            }

            var b2 = DoPuff(@from, dist, ang);
            beziers.Add(b2);
            from = b2.To;
        }

        return beziers;
    }

    private Bezier DoPuff(Position from, double length, double angle)
    {
        var bezier = new Bezier();
        // The control length lies between half the chord and 1.4 times PuffHeight, whichever is
        // smaller. Both bounds are truncated to int, and when they are equal Next returns that
        // value.
        var minControlLength = Math.Min(length / 2, PuffHeight * 1.4);
        var maxControlLength = Math.Max(length / 2, PuffHeight * 1.4);
        var controlLength = _rnd.Next((int)minControlLength, (int)maxControlLength);
        bezier.To = SvgGenerator.PolarToCartesian(from, length, angle);
        // Both control points are offset by 90 from the segment angle, one from each end, so the
        // curve bulges to the same side.
        bezier.ControlPoint1 = SvgGenerator.PolarToCartesian(from, controlLength, AddJitter(angle - 90));
        bezier.ControlPoint2 = SvgGenerator.PolarToCartesian(bezier.To, controlLength, AddJitter(angle - 90));
        return bezier;
    }

    private static double AddJitter(double value)
    {
        return value;
    }
}

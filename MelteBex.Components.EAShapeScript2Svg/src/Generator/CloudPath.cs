/*
 * Turns a polyline of key points into a chain of cubic Bezier "puffs" that trace a cloud-shaped
 * outline. Callers add points with AddKeyPoint and then call CalculateBezier. It walks each
 * segment, cuts it into pieces of random length, and builds one curve per piece through DoPuff.
 * DoPuff places both control points to one side of the segment. A static counter seeds each
 * instance's Random, so instances created one after another draw different sequences, and the same
 * creation order repeats them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;

namespace MelteBex.Components.EAShapeScript2Svg.Generator
{
  internal class CloudPath
  {
    /// <summary>
    /// The field initializer reads this before the constructor body increments it, so the first
    /// instance is seeded with 10 and the next with 11.
    /// </summary>
    private static int _seed = 10;
    private readonly List<Position> _keyPoints;
    private readonly Random _rnd = new(_seed);
    public double PuffWidth { get; }
    public double PuffHeight { get; }
    public double Noise { get; }

    public CloudPath(double puffWidth, double puffHeight, double noise)
    {
      PuffWidth = puffWidth;
      PuffHeight = puffHeight;
      Noise = noise;
      _keyPoints = new List<Position>();
      _seed++;
    }

    public void AddKeyPoint(Position point)
    {
      _keyPoints.Add(point);
    }

    public Position FirstPoint()
    {
      return _keyPoints.FirstOrDefault();
    }

    public List<Bezier> CalculateBezier()
    {
      List<Bezier> result = new List<Bezier>();
      // Throws when no key point was added. The start then moves with each puff, so a dropped
      // remainder shifts where the next segment begins.
      Position from = _keyPoints[0];
      for (int i = 1; i < _keyPoints.Count; i++)
      {
        double length;
        Position to = _keyPoints[i];
        double distance = SvgGenerator.VectorLength(from, to);
        double secAngle = SvgGenerator.VectorAngle(from, to);
        while (distance > PuffWidth) // While the distance is too much to only have 1 puff
        {
          // The upper bound of Next is exclusive. With PuffWidth 20 the length lies between 16 and
          // 35.
          length = _rnd.Next((int)(PuffWidth * 0.8), (int)(PuffWidth * 1.8));
          // If the remaining distance is less then we change the puff width to match this
          if (i == _keyPoints.Count - 1 && (distance - length) < (PuffWidth / 2))
          {
            length = distance;
          }
          distance -= length;
          Bezier bezier = DoPuff(from, length, secAngle);
          result.Add(bezier);
          from = bezier.To;
        }
        // A remainder of at most half a puff gets no curve of its own.
        if (distance > (PuffWidth / 2))
        {
          Bezier? bezier = DoPuff(from, distance, secAngle);
          result.Add(bezier);
          from = bezier.To;
        }
      }
      return result;
    }

    private Bezier DoPuff(Position from, double length, double angle)
    {
      Bezier result = new Bezier();
      // The radius is drawn between half the piece length and 1.4 × PuffHeight, in whichever order
      // they fall.
      double min = Math.Min(length / 2, this.PuffHeight * 1.4);
      double max = Math.Max(length / 2, this.PuffHeight * 1.4);
      int radius = this._rnd.Next((int)min, (int)max);
      result.To = SvgGenerator.PolarToCartesian(from, length, angle);
      // Both control points are offset by angle − 90 with the same radius, one from the start and
      // one from the end, so each puff bulges to the same side.
      result.ControlPoint1 = SvgGenerator.PolarToCartesian(from, radius, AddJitter(angle - 90));
      result.ControlPoint2 = SvgGenerator.PolarToCartesian(result.To, radius, AddJitter(angle - 90));
      return result;
    }

    private static double AddJitter(double value)
    {
      return value;
    }

    public class Bezier
    {
      public Position ControlPoint1;
      public Position ControlPoint2;
      public Position To;
    }
  }
}

/*
 * Holds the layout and drawing state of one shape being rendered: its real size and position
 * inside its owner, pen, fill and font settings, the path being built, and the text queued by
 * print calls. Instances form a tree through OwnerShapeInfo and ShapeInfos. The public constructor
 * creates a hidden dummy owner carrying the outer width and height. Every construction asks the
 * owner's AvailableSpace to place the new shape and report its size and start position. For
 * scalable shapes, script coordinates are percentages that RelativeToReal* converts to real units,
 * except inside FixedRegion, where they are only shifted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml.Linq;

using MelteBex.Components.EAShapeScript2Svg.CodeDom;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;

using Microsoft.Extensions.Logging;

using SkiaSharp;

namespace MelteBex.Components.EAShapeScript2Svg.Generator;

internal class ShapeInformation : IDisposable
{
  /// <summary>
  /// Name of the synthetic owner. Shapes placed directly under it are not forced to be scalable.
  /// </summary>
  private const string DummyRoot = "DUMMY_ROOT";
  private readonly ShapeScriptDrawingParameters _drawingParameters;
  private readonly SKFont _font;

  /// <summary>
  /// Created on first access of AvailableSpace and then reused.
  /// </summary>
  private AvailableSpace? _availableSpace;
  private SKRect _fixedRegion;

  public AddSubShape AddInstruction { get; }
  public ShapeInformation? OwnerShapeInfo { get; }
  public List<ShapeInformation> ShapeInfos { get; }
  public Shape Shape { get; private set; }
  public List<DrawingMethod> CurrentPath { get; set; }
  public bool IsPathOpen { get; private set; }
  public CloudPath? Cloud { get; private set; }
  /// <summary>
  /// Also drops any cloud, so the segments that follow are drawn as a plain path.
  /// </summary>
  public void StartPath()
  {
    CurrentPath.Clear();
    IsPathOpen = true;
    Cloud = null;
  }
  public void StartCloudPath(double puffWidth, double puffHeight, double noise)
  {
    CurrentPath.Clear();
    IsPathOpen = true;
    Cloud = new CloudPath(puffWidth, puffHeight, noise);
  }
  public void EndPath()
  {
  }
  public void ClosePath()
  {
    IsPathOpen = false;
  }

  public Position CursorPos { get; set; }

  public SKColor FillColor { get; set; }
  public SKColor FontColor { get; set; }
  public SKColor PenColor { get; set; }
  public int PenWidth { get; set; }
  public LineStyle LineStyle { get; set; }
  public double RealWidth { get; private set; }
  public double RealHeight { get; private set; }
  public Position RealPosition { get; set; }

  public SKRect FixedRegion
  {
    get => this._fixedRegion;
    set
    {
      // The offset is computed through RelativeToRealX before the new region is stored, so it is
      // measured against the previous region. Example: scalable, RealWidth 200, no previous
      // region, Left 10 gives RelativeToRealX(10) = 20 and an offset of (20 − 10) × 1.2 = 12. Only
      // the X offset is derived here.
      FixedRegionOffsetX = (this.RelativeToRealX(value.Left) - value.Left) * 1.2;
      this._fixedRegion = value;
    }
  }

  private double FixedRegionOffsetX { get; set; }

  private double FixedRegionOffsetY { get; set; }

  public AvailableSpace AvailableSpace => this._availableSpace ??= new AvailableSpace(this);

  /// <summary>
  /// Starts as one empty line. AddPrint always appends to the last entry.
  /// </summary>
  private List<string> PrintLines { get; set; }
  private Orientations LabelOrigin { get; set; }
  private int LabelOffsetX { get; set; }
  private int LabelOffsetY { get; set; }

  public void SetDefaultColor()
  {
    FillColor = _drawingParameters.FillColor;
    FontColor = _drawingParameters.FontColor;
    PenColor = _drawingParameters.PenColor;
  }

  public void Dispose()
  {
    // The default font is not disposed by this instance. Child shapes are disposed recursively
    // after it.
    if (!_font.IsDefaultFont())
    {
      _font.Dispose();
    }
    foreach (ShapeInformation si in ShapeInfos)
    {
      si.Dispose();
    }
  }

  /// <summary>
  /// Sets the defaults shared by both public paths. The colours and pen width are copied from the
  /// drawing parameters.
  /// </summary>
  private ShapeInformation(
    ShapeScriptDrawingParameters drawingParameters)
  {
    RealPosition = new Position();
    this.CursorPos = new Position();
    LabelOrigin = Orientations.Undefined;
    this.LabelOffsetX = 0;
    this.LabelOffsetY = 0;
    this.ShapeInfos = [];
    this.CurrentPath = [];
    Cloud = null;
    this.PrintLines = [""];
    LineStyle = LineStyle.Solid;

    _drawingParameters = drawingParameters;
    this.PenWidth = _drawingParameters.PenWidth;
    SetDefaultColor();
    // This font is the one WrapText measures with.
    this._font = _drawingParameters.FontFamily.GetSKFont(_drawingParameters.FontSize);
  }

  /// <summary>
  /// Entry point for a top-level shape. The dummy owner only supplies the outer width and height,
  /// and its own placement area hosts this shape.
  /// </summary>
  public ShapeInformation(ILoggerFactory loggerFactory, Shape shape, double ownerWidth, double ownerHeight, ShapeScriptDrawingParameters drawingParameters)
      : this(shape,
          new ShapeInformation(drawingParameters)
          {
            Shape = new Shape(loggerFactory, DummyRoot, "shape"),
            RealWidth = ownerWidth,
            RealHeight = ownerHeight
          },
          new AddSubShape(loggerFactory, shape.Name),
        drawingParameters)
  {

  }

  public ShapeInformation(Shape shape, ShapeInformation ownerShapeInfo, AddSubShape addInstruction, ShapeScriptDrawingParameters drawingParameters) : this(drawingParameters)
  {
    // Any shape nested under a real shape is made scalable, so its script coordinates are read as
    // percentages.
    if (ownerShapeInfo.Shape.Name != DummyRoot)
    {
      shape.Scalable = true;
    }
    // Shape must be set before PlaceShape, which receives this instance. Its outputs then
    // overwrite the defaults from the private constructor.
    Shape = shape;
    OwnerShapeInfo = ownerShapeInfo;
    AddInstruction = addInstruction;
    OwnerShapeInfo.AvailableSpace.PlaceShape(this, out var realWidth, out var realHeight, out var startPosition, out var realPosition);
    RealWidth = realWidth;
    RealHeight = realHeight;
    this.CursorPos = new Position(startPosition);
    RealPosition = new Position(realPosition);
    if (Debugger.IsAttached)
    {
      StringBuilder builder = new StringBuilder();
      builder.Append(Shape.Name).Append(": RealPosition=").Append(RealPosition)
          .Append(" RealWidth=").Append(RealWidth)
          .Append(" RealHeight=").Append(RealHeight)
          .AppendLine();
    }
  }



  /// <summary>
  /// For decorations with an origin, the shape itself is moved. The position uses the decoration's
  /// own size and padding 3, measured against the owner. Example: NE, owner width 100, decoration
  /// width 16, xOffset −5 gives x = 100 − 16 − 3 − 5 = 76.
  /// </summary>
  public void SetOrigin(Orientations relativeTo, int xOffset, int yOffset)
  {
    // For shapes that are not decorations, the origin and offsets are only stored.
    // PrintedTextToSvg later applies them to the label text.
    this.LabelOrigin = relativeTo;
    this.LabelOffsetX = xOffset;
    this.LabelOffsetY = yOffset;
    if (this.Shape.ShapeType == ShapeType.Decoration && relativeTo != Orientations.Undefined)
    {
      double x = 0.0;
      double y = 0.0;
      this.OrientationToShift(this.LabelOrigin, ref x, ref y, this.RealWidth, this.RealHeight, 3);
      x += xOffset;
      y += yOffset;
      this.RealPosition.X = x;
      this.RealPosition.Y = y;
    }
  }

  public void AddPrint(string textToAdd, bool addNewline, bool wrap = false)
  {
    // New text joins the last queued line. With wrapping, the combined line is split again: the
    // first piece replaces the last line and the rest are appended. Example: last line "ab", then
    // AddPrint("cd", true) gives "abcd" followed by an empty line, where the next print starts.
    string newText = this.PrintLines[this.PrintLines.Count - 1] + textToAdd;
    List<string> lines = wrap ? this.WrapText(newText) : [newText];
    this.PrintLines[this.PrintLines.Count - 1] = lines[0];
    for (int i = 1; i < lines.Count; i++)
    {
      this.PrintLines.Add(lines[i]!);
    }
    if (addNewline)
    {
      this.PrintLines.Add(string.Empty);
    }
  }

  public void PrintedTextToSvg(XElement xOwner)
  {
    string textAnchor = "start";
    double stringX = 0f;
    double stringY = 0f;
    // Each line takes FontSize + 0.49 × FontSize. With size 10 that is 14.9, so three lines need
    // 44.7, and centring in a height of 100 gives a top of 27.65.
    double linespace = 0.49 * _drawingParameters.FontSize;
    // A single queued line is wrapped to RealWidth here. Several lines are kept as they were split
    // by AddPrint.
    if (PrintLines.Count == 1)
    {
      PrintLines = WrapText(PrintLines[0]);
    }
    double totalTextHeight = PrintLines.Count * (_drawingParameters.FontSize + linespace);

    switch (this.Shape.V_Align)
    {
      case VerticalAlignments.Top:
        stringY += 0;
        break;
      case VerticalAlignments.Center:
        stringY += (this.RealHeight - totalTextHeight) / 2.0;
        break;
      case VerticalAlignments.Bottom:
        stringY += this.RealHeight - totalTextHeight;
        break;
    }
    switch (this.Shape.H_Align)
    {
      case HorizontalAlignments.Left:
        textAnchor = "start";
        stringX = 0;
        break;
      case HorizontalAlignments.Center:
        textAnchor = "middle";
        stringX = this.RealWidth / 2.0;
        break;
      case HorizontalAlignments.Right:
        textAnchor = "end";
        stringX = this.RealWidth;
        break;
    }
    double fontSize = _drawingParameters.FontSize;
    string fontWeight = "normal";
    if (this.Shape.Bold)
    {
      fontWeight = "bold";
      // Bold text is drawn an eighth smaller, so 10 becomes 8.75.
      fontSize -= fontSize / 8;
    }

    if (this.LabelOrigin != Orientations.Undefined)
    {
      // The shift uses a zero size, so the anchor lands on the owner's edge or centre. For NW, W
      // and SW the aligned x is kept and padded. For the other orientations the value is replaced.
      this.OrientationToShift(this.LabelOrigin, ref stringX, ref stringY, 0.0, 0.0);
      stringX += this.LabelOffsetX;
      stringY += this.LabelOffsetY;
    }

    var style = $"font-size:{fontSize.ToValidSvgDecimal()}px; font-family:{_drawingParameters.FontFamily}; fill:{this.FontColor.ToStringHex()}; {(_drawingParameters.AvoidTextBackground ? "stroke-width:0" : "")}";
    // SVG y is the baseline, so the first line sits one font size below the block top.
    double textOffsetY = stringY + _drawingParameters.FontSize;
    foreach (string line in PrintLines)
    {
      // Empty lines produce no element but still advance the baseline, which keeps blank lines as
      // gaps.
      if (!string.IsNullOrEmpty(line))
      {
        XElement xElement = new XElement("text"
            , new XAttribute("style", style)
            , new XAttribute("text-anchor", textAnchor)
            , new XAttribute("font-weight", fontWeight)
            , new XAttribute("x", stringX)
            , new XAttribute("y", textOffsetY.ToValidSvgDecimal())
        );
        xElement.SetValue(line);
        xOwner.Add(xElement);
      }
      textOffsetY += _drawingParameters.FontSize + linespace;
    }
  }

  /// <summary>
  /// Non-scalable shapes pass coordinates through unchanged. Inside the fixed region values are
  /// only shifted. Otherwise x is a percentage of RealWidth, so 50 with width 200 gives 100.
  /// </summary>
  public double RelativeToRealX(double x)
  {
    if (!Shape.Scalable)
    {
      return x;
    }
    if (!this.FixedRegion.IsEmpty && this.FixedRegion.Left <= x && x <= this.FixedRegion.Right)
    {
      return x + this.FixedRegionOffsetX;
    }
    return this.RealWidth / 100.0 * x;
  }

  public double RelativeToRealY(double y)
  {
    if (!Shape.Scalable)
    {
      return y;
    }
    if (!this.FixedRegion.IsEmpty && this.FixedRegion.Top <= y && y <= this.FixedRegion.Bottom)
    {
      return y + this.FixedRegionOffsetY;
    }
    return this.RealHeight / 100.0 * y;
  }

  public Position RelativeToReal(Position point)
  {
    return new Position(this.RelativeToRealX(point.X), this.RelativeToRealY(point.Y));
  }

  /// <summary>
  /// This is the inverse of the percentage mapping only and ignores the fixed region. A RealWidth
  /// of 0 yields infinity or NaN.
  /// </summary>
  public double RealToRelativeX(double x)
  {
    if (!Shape.Scalable)
    {
      return x;
    }
    return x * 100.0 / this.RealWidth;
  }

  public double RealToRelativeY(double y)
  {
    if (!Shape.Scalable)
    {
      return y;
    }
    return y * 100.0 / this.RealHeight;
  }

  public List<string> WrapText(string text)
  {
    return text.Wrap(this.RealWidth, this._font);
  }

  /// <summary>
  /// Adjusts x and y in place relative to the owner's size. NW, Undefined and the padded sides add
  /// to the incoming values, and the other cases overwrite them. Every case except NW and Undefined
  /// reads OwnerShapeInfo, and unknown values throw.
  /// </summary>
  private void OrientationToShift(Orientations orientation, ref double x, ref double y, double currentWidth, double currentHeight, int padding = 0)
  {
    switch (orientation)
    {
      case Orientations.NW:
      case Orientations.Undefined:
        x += padding;
        y += padding;
        break;
      case Orientations.N:
        x = (this.OwnerShapeInfo!.RealWidth - currentWidth) / 2.0;
        y += padding;
        break;
      case Orientations.NE:
        x = this.OwnerShapeInfo!.RealWidth - currentWidth;
        x -= padding;
        y += padding;
        break;
      case Orientations.E:
        x = this.OwnerShapeInfo!.RealWidth - currentWidth;
        y = (this.OwnerShapeInfo.RealHeight - currentHeight) / 2.0;
        x -= padding;
        break;
      case Orientations.SE:
        x = this.OwnerShapeInfo!.RealWidth - currentWidth;
        y = this.OwnerShapeInfo.RealHeight - currentHeight;
        x -= padding;
        y -= padding;
        break;
      case Orientations.S:
        x = (this.OwnerShapeInfo!.RealWidth - currentWidth) / 2.0;
        y = this.OwnerShapeInfo.RealHeight - currentHeight;
        y -= padding;
        break;
      case Orientations.SW:
        y = this.OwnerShapeInfo!.RealHeight - currentHeight;
        x += padding;
        y -= padding;
        break;
      case Orientations.W:
        y = (this.OwnerShapeInfo!.RealHeight - currentHeight) / 2.0;
        x += padding;
        break;
      case Orientations.Center:
        x = (this.OwnerShapeInfo!.RealWidth - currentWidth) / 2.0;
        y = (OwnerShapeInfo.RealHeight - currentHeight) / 2.0;
        break;
      default:
        throw new ArgumentOutOfRangeException(nameof(orientation));
    }
  }
}

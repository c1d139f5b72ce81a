/*
 * Holds the drawing state of one shape instance and maps its percentage-based relative coordinates
 * to pixels. Instances form a tree: the public root constructor wraps the shape in a dummy owner
 * sized to the target area, and each shape is sized and positioned by its owner's AvailableSpace
 * during construction. Text is gathered line by line through AddPrint and emitted as SVG text
 * elements by PrintedTextToSvg, which places it using the Shape's alignment and an optional label
 * origin set by SetOrigin. Dispose walks the child list recursively.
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

/// <summary>
/// Store the information and the method to draw a ShapeScript
/// </summary>
internal class ShapeInformation : IDisposable
{
    private readonly ShapeScriptDrawingParameters _drawingParameters;
    private AvailableSpace _availableSpace;
    public AddSubShape AddInstruction { get; }
    public ShapeInformation OwnerShapeInfo { get; }
    public List<ShapeInformation> ShapeInfos { get; }
    public Shape Shape { get; private set; }
    /// <summary>
    /// Holds the drawing methods collected for the path in progress. StartPath and StartCloudPath
    /// empty it, while ClosePath leaves its contents.
    /// </summary>
    public List<DrawingMethod> CurrentPath { get; set; }

    public bool IsPathOpen { get; private set; }

    public CloudPath Cloud { get; private set; }

    public void StartPath()
    {
        // Begin a path
        CurrentPath.Clear();
        IsPathOpen = true;
        Cloud = null;
    }

    /// <summary>
    /// Same as StartPath, but also creates a fresh CloudPath, whose constructor bumps the shared
    /// seed, so each cloud gets a different random sequence.
    /// </summary>
    public void StartCloudPath(double puffWidth, double puffHeight, double noise)
    {
        // Begin a path
        CurrentPath.Clear();
        IsPathOpen = true;
        Cloud = new CloudPath(puffWidth, puffHeight, noise);
    }

    public void EndPath()
    {
    }

    /// <summary>
    /// Only marks the path closed; CurrentPath and Cloud remain for whoever renders them.
    /// </summary>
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
    private SKRect _fixedRegion;
    private const string DummyRoot = "DUMMY_ROOT";
    private readonly SKFont _font;

    public SKRect FixedRegion
    {
        get => _fixedRegion;
        // The X offset is computed through RelativeToRealX while the previous region is still in
        // place, then scaled by 1.2. Example: a scalable shape 200 wide with no prior region and
        // Left 10 gives 20 - 10 = 10, times 1.2 = 12, so points inside the region later map to x +
        // 12. The Y offset is not touched here.
        set
        {
            FixedRegionOffsetX = RelativeToRealX(value.Left) - value.Left;
            FixedRegionOffsetX *= 1.2;
            _fixedRegion = value;
        }
    }

    private double FixedRegionOffsetX { get; set; }
    private double FixedRegionOffsetY { get; set; }
    private List<string> PrintLines { get; set; }
    private Orientations LabelOrigin { get; set; }
    private int LabelOffsetX { get; set; }
    private int LabelOffsetY { get; set; }

    /// <summary>
    /// Created on first access. Every child placed into this shape goes through this one instance.
    /// </summary>
    public AvailableSpace AvailableSpace => _availableSpace ??= new AvailableSpace(this);

    public void SetDefaultColor()
    {
        FillColor = _drawingParameters.FillColor;
        FontColor = _drawingParameters.FontColor;
        PenColor = _drawingParameters.PenColor;
    }

    /// <summary>
    /// Recurses through the child shapes. The font is released only when IsDefaultFont reports
    /// false.
    /// </summary>
    public void Dispose()
    {
        if (!_font.IsDefaultFont())
        {
            _font.Dispose();
        }

        foreach (var shapeInfo in ShapeInfos)
        {
            shapeInfo.Dispose();
        }
    }

    /// <summary>
    /// Shared defaults: PrintLines starts with one empty entry so AddPrint can always append to its
    /// last line. Pen width, colours and font come from the drawing parameters.
    /// </summary>
    private ShapeInformation(ShapeScriptDrawingParameters drawingParameters)
    {
        RealPosition = new Position();
        CursorPos = new Position();
        LabelOrigin = Orientations.Undefined;
        LabelOffsetX = 0;
        LabelOffsetY = 0;
        ShapeInfos = [];
        CurrentPath = [];
        Cloud = null;
        PrintLines = [string.Empty];
        LineStyle = LineStyle.Solid;

        _drawingParameters = drawingParameters;
        PenWidth = _drawingParameters.PenWidth;
        SetDefaultColor();
        _font = _drawingParameters.FontFamily.GetSKFont(_drawingParameters.FontSize);
    }

    /// <summary>
    /// Entry point for a top-level shape. It builds a dummy owner whose size is the given owner
    /// area, plus a sub-shape instruction naming only this shape, then chains to the placing
    /// constructor.
    /// </summary>
    public ShapeInformation(ILoggerFactory loggerFactory, Shape shape, double ownerWidth,
        double ownerHeight, ShapeScriptDrawingParameters drawingParameters)
        : this(shape,
            new ShapeInformation(drawingParameters)
            {
                Shape = new Shape(loggerFactory, DummyRoot, @"shape"),
                RealWidth = ownerWidth,
                RealHeight = ownerHeight,
            },
            new AddSubShape(loggerFactory, [shape.Name]), drawingParameters) { }

    public ShapeInformation(Shape shape, ShapeInformation ownerShapeInfo, AddSubShape addInstruction,
        ShapeScriptDrawingParameters drawingParameters)
        : this(drawingParameters)
    {
        // Shapes nested under a real owner are forced scalable; a top-level shape keeps its own
        // setting.
        if (ownerShapeInfo.Shape.Name != DummyRoot)
        {
            shape.Scalable = true;
        }

        Shape = shape;
        OwnerShapeInfo = ownerShapeInfo;
        AddInstruction = addInstruction;
        // Placement happens here, so the owner's size must already be set. The returned position
        // and cursor are wrapped in new Position instances.
        OwnerShapeInfo.AvailableSpace.PlaceShape(this, out var realWidth, out var realHeight,
            out var cursorPos, out var realPosition);
        RealWidth = realWidth;
        RealHeight = realHeight;
        CursorPos = new Position(cursorPos);
        RealPosition = new Position(realPosition);

        if (Debugger.IsAttached)
        {
            var txt = new StringBuilder();
            txt.Append(Shape.Name)
                .Append(@": RealPosition=")
                .Append(RealPosition)
                .Append(@" RealWidth=")
                .Append(RealWidth)
                .Append(@" RealHeight=")
                .Append(RealHeight)
                .AppendLine();
        }
    }

    /// <summary>
    /// Always records the label origin and offsets that PrintedTextToSvg uses later. Only a
    /// Decoration with a defined origin is also moved: in a 100x60 owner, a 20x10 decoration at SE
    /// lands at (77, 47) after the padding of 3, and then the offsets are added.
    /// </summary>
    public void SetOrigin(Orientations relativeTo, int xOffset, int yOffset)
    {
        LabelOrigin = relativeTo;
        LabelOffsetX = xOffset;
        LabelOffsetY = yOffset;
        if (!(Shape.ShapeType == ShapeType.Decoration && relativeTo != Orientations.Undefined))
        {
            return;
        }

        double x = 0;
        double y = 0;
        OrientationToShift(LabelOrigin, ref x, ref y, RealWidth, RealHeight, 3);
        x += xOffset;
        y += yOffset;
        RealPosition.X = x;
        RealPosition.Y = y;
    }

    /// <summary>
    /// Text joins the current last line. Example: PrintLines ["Hello "] with AddPrint("World",
    /// true) gives ["Hello World", ""]. With wrap, the first wrapped piece replaces the last line
    /// and the rest follow, so WrapText must return at least one line.
    /// </summary>
    public void AddPrint(string textToAdd, bool addNewline, bool wrap = false)
    {
        var text = PrintLines[^1] + textToAdd;
        var newTexts = wrap ? WrapText(text) : [text];

        PrintLines[^1] = newTexts[0];
        for (var i = 1; i < newTexts.Count; i++)
        {
            PrintLines.Add(newTexts[i]);
        }

        if (addNewline)
        {
            PrintLines.Add(string.Empty);
        }
    }

    /// <summary>
    /// Lines are stacked at FontSize plus 0.49 of it. With FontSize 10, three lines take 3 × 14.9 =
    /// 44.7; centred in a height of 100 they start at y 27.65, and the first baseline lands at
    /// 37.65 after one font size is added.
    /// </summary>
    public void PrintedTextToSvg(XElement xOwner)
    {
        var anchor = @"start";
        double x = 0;
        double y = 0;
        var lineSpacing = 0.49 * _drawingParameters.FontSize;
        // A single accumulated line is wrapped to the shape width at render time. Text that
        // already spans several lines is left as is.
        if (PrintLines.Count == 1)
        {
            PrintLines = WrapText(PrintLines[0]);
        }

        var heightText = PrintLines.Count * (_drawingParameters.FontSize + lineSpacing);
        switch (Shape.V_Align)
        {
            case VerticalAlignments.Top:
                y += 0;
                break;
            case VerticalAlignments.Center:
                y += (RealHeight - heightText) / 2;
                break;
            case VerticalAlignments.Bottom:
                y += RealHeight - heightText;
                break;
        }

        switch (Shape.H_Align)
        {
            case HorizontalAlignments.Left:
                anchor = "start";
                x = 0;
                break;
            case HorizontalAlignments.Center:
                anchor = @"middle";
                x = RealWidth / 2;
                break;
            case HorizontalAlignments.Right:
                anchor = "end";
                x = RealWidth;
                break;
        }

        var fs = _drawingParameters.FontSize;
        var fw = "normal";
        if (Shape.Bold)
        {
            fw = "bold";
            // Bold text is drawn one eighth smaller, e.g. 10 becomes 8.75, while the block height
            // and line advance still use the unreduced size.
            fs -= fs / 8;
        }
        if (LabelOrigin != Orientations.Undefined)
        {
            // Shifts relative to the owner's size, with zero text size and no padding. NW keeps
            // the alignment position; other origins overwrite x, y or both before the offsets are
            // added.
            OrientationToShift(LabelOrigin, ref x, ref y, 0, 0, 0);
            x += LabelOffsetX;
            y += LabelOffsetY;
        }
        var style = string.Format("font-size:{0}px; font-family:{1}; fill:{2}; {3}",
            Utils.ToValidSvgDecimal(fs), _drawingParameters.FontFamily, FontColor.ToStringHex(),
            _drawingParameters.AvoidTextBackground ? "stroke-width:0" : "");

        var delta = _drawingParameters.FontSize;
        // SVG y is the text baseline, so one font size is added to keep the first line inside the
        // top edge.
        y += delta;
        foreach (var line in PrintLines)
        {
            // Empty lines emit no element but still advance y, which keeps blank lines as gaps.
            if (!string.IsNullOrEmpty(line))
            {
                var summaryElement = new XElement("text",
                    new XAttribute("style", style),
                    new XAttribute("text-anchor", anchor),
                    new XAttribute("font-weight", fw),
                    new XAttribute("x", x),
                    new XAttribute("y", Utils.ToValidSvgDecimal(y)));
                summaryElement.SetValue(line);
                xOwner.Add(summaryElement);
            }

            y += _drawingParameters.FontSize + lineSpacing;
        }
    }

    /// <summary>
    /// Convert a x from relative to the real value in the picture
    /// </summary>
    /// <example> A shape of 40px width yields RelativeToRealX(80) = 32px</example>
    public double RelativeToRealX(double x)
    {
        if (Shape.Scalable)
        {
            // Outside a non-empty fixed region, coordinates scale as a percentage of the width.
            // Inside it they keep their size and are only shifted by the stored offset.
            if (FixedRegion.IsEmpty || FixedRegion.Left > x || x > FixedRegion.Right)
            {
                return RealWidth / 100 * x;
            }

            return x + FixedRegionOffsetX;
        }

        return x;
    }

    /// <summary>
    /// Convert a y from relative to the real value in the picture
    /// </summary>
    /// <example> A shape of 40px height yields RelativeToRealY(80) = 32px</example>
    public double RelativeToRealY(double y)
    {
        if (Shape.Scalable)
        {
            // Same rule as the X conversion, using the region's top and bottom and
            // FixedRegionOffsetY.
            if (FixedRegion.IsEmpty || FixedRegion.Top > y || y > FixedRegion.Bottom)
            {
                return RealHeight / 100 * y;
            }

            return y + FixedRegionOffsetY;
        }

        return y;
    }

    /// <summary>
    /// Convert a Position from relative to the real value in the picture
    /// </summary>
    /// <example> A shape of (40x40) yields RelativeToReal((80,80)) = (32px, 32px)</example>
    public Position RelativeToReal(Position point)
        => new(RelativeToRealX(point.X), RelativeToRealY(point.Y));

    /// <summary>
    /// Convert a x from the real size in the picture to a relative value
    /// </summary>
    /// <example> A shape of 40px width yields RealToRelativeX(32px) = 80</example>
    public double RealToRelativeX(double x)
    {
        if (!Shape.Scalable)
        {
            return x;
        }

        // A zero RealWidth yields infinity or NaN in double arithmetic rather than an exception.
        return x * 100 / RealWidth;
    }

    /// <summary>
    /// Convert a y from the real size in the picture to a relative value
    /// </summary>
    /// <example> A shape of 40px height yields RealToRelativeY(32px) = 80</example>
    public double RealToRelativeY(double y)
    {
        if (!Shape.Scalable)
        {
            return y;
        }

        return y * 100 / RealHeight;
    }

    /// <summary>
    /// Wrap (split) the text so that it fits inside the shape size
    /// </summary>
    public List<string> WrapText(string text)
    {
        // Measures with the font built in the constructor and breaks at RealWidth.
        return text.Wrap(RealWidth, _font);
    }

    /// <summary>
    /// Moves x and y to an anchor inside the owner. currentWidth and currentHeight are the size of
    /// the thing being placed, and padding pushes it inward from the edges it touches. Coordinates
    /// an orientation does not set keep their incoming value; Center ignores padding, and an
    /// unknown value throws.
    /// </summary>
    private void OrientationToShift(Orientations orientation, ref double x, ref double y, double currentWidth,
        double currentHeight, int padding = 0)
    {
        switch (orientation)
        {
            case Orientations.Undefined:
            case Orientations.NW:
                x += padding;
                y += padding;
                break;
            case Orientations.N:
                x = (OwnerShapeInfo.RealWidth - currentWidth) / 2;
                y += padding;
                break;
            case Orientations.NE:
                x = OwnerShapeInfo.RealWidth - currentWidth;
                x -= padding;
                y += padding;
                break;
            case Orientations.E:
                x = OwnerShapeInfo.RealWidth - currentWidth;
                y = (OwnerShapeInfo.RealHeight - currentHeight) / 2;
                x -= padding;
                break;
            case Orientations.SE:
                x = OwnerShapeInfo.RealWidth - currentWidth;
                y = OwnerShapeInfo.RealHeight - currentHeight;
                x -= padding;
                y -= padding;
                break;
            case Orientations.S:
                x = (OwnerShapeInfo.RealWidth - currentWidth) / 2;
                y = OwnerShapeInfo.RealHeight - currentHeight;
                y -= padding;
                break;
            case Orientations.SW:
                y = OwnerShapeInfo.RealHeight - currentHeight;
                x += padding;
                y -= padding;
                break;
            case Orientations.W:
                y = (OwnerShapeInfo.RealHeight - currentHeight) / 2;
                x += padding;
                break;
            case Orientations.Center:
                x = (OwnerShapeInfo.RealWidth - currentWidth) / 2;
                y = (OwnerShapeInfo.RealHeight - currentHeight) / 2;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(orientation));
        }
    }
}

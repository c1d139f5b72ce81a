/*
 * Defines the two data types exchanged with callers: the drawing defaults passed in and the SVG
 * result passed back. ShapeScriptDrawingParameters supplies colours, pen width and font settings
 * that ShapeInformation copies or reads per shape. ShapeScriptSvg carries the generated element
 * plus flags and connector details, with setters limited to this assembly.
 */
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using SkiaSharp;

namespace MelteBex.Components.EAShapeScript2Svg;

public class ShapeScriptDrawingParameters
{
    public SKColor FillColor { get; set; }
    public SKColor FontColor { get; set; }
    public SKColor PenColor { get; set; }
    public int PenWidth { get; set; }
    /// <summary>
    /// When true, text styles get stroke-width:0 appended.
    /// </summary>
    public bool AvoidTextBackground { get; set; }
    public string FontFamily { get; set; }
    /// <summary>
    /// Also drives the gap between text lines, which is 0.49 times this size, and the size of the
    /// font used for wrapping.
    /// </summary>
    public double FontSize { get; set; }
    public bool FontIsBold { get; set; }
    public bool FontIsItalic { get; set; }
    public bool FontIsUnderlined { get; set; }

    public ShapeScriptDrawingParameters(
        SKColor fillColor,
        SKColor fontColor,
        SKColor penColor,
        int penWidth,
        bool avoidTextBackground,
        string fontFamily = "Arial",
        double fontSize = 10,
        bool fontIsBold = false,
        bool fontIsItalic = false,
        bool fontIsUnderlined = false)
    {
        FillColor = fillColor;
        FontColor = fontColor;
        PenColor = penColor;
        PenWidth = penWidth;
        AvoidTextBackground = avoidTextBackground;
        FontFamily = fontFamily;
        FontSize = fontSize;
        FontIsBold = fontIsBold;
        FontIsItalic = fontIsItalic;
        FontIsUnderlined = fontIsUnderlined;
    }
}

public class ShapeScriptSvg
{
    public XElement SvgElement { get; internal set; }
    public bool DrawNativeShape { get; internal set; }
    public bool DrawParentShape { get; internal set; }
    public bool DrawComposedDiagram { get; internal set; }
    public Labels HideLabel { get; internal set; }
    public Labels ShowLabel { get; internal set; }
    public SKColor NativeShapeFillColor { get; internal set; }
    public string ConnectorLineStyle { get; internal set; }
    public string ConnectorLineFilter { get; internal set; }
    public int SourceEndPointX { get; internal set; }
    public int SourceEndPointY { get; internal set; }
    public int TargetEndPointX { get; internal set; }
    public int TargetEndPointY { get; internal set; }
}

/*
 * Carries the default colours, pen width and font settings a rendering starts from.
 * ShapeInformation copies the colours and pen width when it is created and builds its measuring
 * font from FontFamily and FontSize.
 */
using SkiaSharp;

namespace MelteBex.Components.EAShapeScript2Svg
{
  public class ShapeScriptDrawingParameters
  {
    public SKColor FillColor { get; set; }
    public SKColor FontColor { get; set; }
    public SKColor PenColor { get; set; }
    public int PenWidth { get; set; }
    /// <summary>
    /// When true, the text style written to SVG gets stroke-width:0.
    /// </summary>
    public bool AvoidTextBackground { get; set; }
    public string FontFamily { get; set; }
    public double FontSize { get; set; }

    public bool FontIsBold { get; set; }
    public bool FontIsItalic { get; set; }
    public bool FontIsUnderlined { get; set; }

    /// <summary>
    /// Assigns all ten properties from the matching arguments in one tuple. The font defaults to
    /// Arial at size 10, without bold, italic or underline.
    /// </summary>
    public ShapeScriptDrawingParameters(
      SKColor fillColor,
      SKColor fontColor,
      SKColor penColor,
      int penWidth,
      bool avoidTextBackground,
      string fontFamily = "Arial",
      double fontSize = 10.0,
      bool fontIsBold = false,
      bool fontIsItalic = false,
      bool fontIsUnderlined = false) =>
      (FillColor,
        FontColor,
        PenColor,
        PenWidth,
        AvoidTextBackground,
        FontFamily,
        FontSize,
        FontIsBold,
        FontIsItalic,
        FontIsUnderlined) =
    (fillColor, fontColor, penColor, penWidth, avoidTextBackground, fontFamily, fontSize, fontIsBold, fontIsItalic,
      fontIsUnderlined);
  }
}

/*
 * Holds the result of converting one shape script: the produced SVG element plus flags and values
 * about native and parent shapes, labels, connector styling and end points. The setters are
 * internal, so only this assembly fills them in.
 */
using System.Xml.Linq;

using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;

using SkiaSharp;

namespace MelteBex.Components.EAShapeScript2Svg
{
  public class ShapeScriptSvg
  {
    /// <summary>
    /// Stays null until a conversion assigns an element.
    /// </summary>
    public XElement? SvgElement { get; internal set; }
    public bool DrawNativeShape { get; internal set; }
    public bool DrawParentShape { get; internal set; }
    public bool DrawComposedDiagram { get; internal set; }  
    public Labels HideLabel { get; internal set; }
    public Labels ShowLabel { get; internal set; }
    public SKColor NativeShapeFillColor { get; internal set; }
    public string? ConnectorLineStyle { get; internal set; }
    public string? ConnectorLineFilter { get; internal set; }
    public int SourceEndPointX { get; internal set; }
    public int SourceEndPointY { get; internal set; }
    public int TargetEndPointX { get; internal set; }
    public int TargetEndPointY { get; internal set; }
  }
}

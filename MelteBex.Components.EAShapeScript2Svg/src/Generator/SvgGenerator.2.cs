/*
 * Turns a compiled shape script into an SVG fragment for one diagram node or edge. Generate builds
 * a ShapeInformation for each top-level shape, and GenerateShape turns it into a <g> group by
 * running its instructions through GenerateInstruction. GenerateInstruction handles Return and
 * If/Else and passes every drawing instruction to GenerateDrawingMethod. While a path is open on
 * the ShapeInformation, drawing instructions are queued in CurrentPath, and PathToSvg replays them
 * when a fill or stroke instruction arrives; otherwise they become SVG elements at once. Cursor,
 * colors, pen width and line style live on the ShapeInformation and change in instruction order,
 * while end points, label and native-shape flags collect on the generator's single ShapeScriptSvg.
 */
using MelteBex.Components.EAShapeScript2Svg.CodeDom;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using MelteBex.Components.EAShapeScript2Svg.Exceptions;
using MelteBex.DataModels.MyUml.Classes;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using Microsoft.Extensions.Logging;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace MelteBex.Components.EAShapeScript2Svg.Generator
{
    /// <summary>
    /// One generator serves one UML element. The script is compiled once in the constructor, and
    /// the same ShapeScriptSvg result object is filled in and returned by Generate, so flags set by
    /// one call stay set for the next.
    /// </summary>
    public class SvgGenerator
    {
        private readonly ILogger _logger;
        protected readonly ILoggerFactory loggerFactory;
        /// <summary>
        /// Wraps the node or edge so that queries, tags, properties and text macros can be answered
        /// for it.
        /// </summary>
        private readonly ScriptUmlElement _umlElement;
        /// <summary>
        /// Result of script.Compile(); when it is null, Generate returns null instead of an SVG.
        /// </summary>
        private readonly ShapeScript _compiledShapeScript;
        /// <summary>
        /// Collects everything Generate reports beside the SVG element: end points, label
        /// visibility, connector line style and native or composed drawing flags.
        /// </summary>
        private readonly ShapeScriptSvg _shapeScriptSvg;
        private readonly ShapeScriptDrawingParameters _drawingParameters;
        /// <summary>
        /// Assigned in the public constructors' bodies, which run after the private constructor. It
        /// makes an edge's main shape get a forced size and keeps the "main-shape" class off edge
        /// groups.
        /// </summary>
        private readonly bool _isEdge;

        /// <summary>
        /// Node variant: the node is wrapped without an angle, and the element is treated as a node
        /// during generation.
        /// </summary>
        public SvgGenerator(EaShapeScript script, IMyGraphNode graphNode, ShapeScriptDrawingParameters drawingParameters, ILoggerFactory loggerFactory)
            : this(script, new ScriptUmlElement(graphNode), drawingParameters, loggerFactory)
        {
            _isEdge = false;
        }

        /// <summary>
        /// Edge variant: mainSegmentAngle is handed to the ScriptUmlElement together with the edge.
        /// </summary>
        public SvgGenerator(EaShapeScript script, IMyGraphEdge graphEdge, double mainSegmentAngle, ShapeScriptDrawingParameters drawingParameters, ILoggerFactory loggerFactory)
            : this(script, new ScriptUmlElement(graphEdge, mainSegmentAngle), drawingParameters, loggerFactory)
        {
            _isEdge = true;
        }

        /// <summary>
        /// Shared setup for both public constructors. Compile runs here, so a script that fails to
        /// compile fails when the generator is constructed, not when Generate is called.
        /// </summary>
        private SvgGenerator(EaShapeScript script, ScriptUmlElement scriptUmlElement, ShapeScriptDrawingParameters drawingParameters, ILoggerFactory loggerFactory)
        {
            _drawingParameters = drawingParameters;
            _shapeScriptSvg = new ShapeScriptSvg();
            _umlElement = scriptUmlElement;
            _compiledShapeScript = script.Compile();
            // Stays SKColors.Empty unless Generate finds a DrawNativeShape in the main shape's
            // instruction list after its first position.
            _shapeScriptSvg.NativeShapeFillColor = SKColors.Empty;
            _logger = loggerFactory.CreateLogger<SvgGenerator>();
            this.loggerFactory = loggerFactory;
        }

        /// <summary>
        /// width and height size the root &lt;svg&gt; and are given to each top-level
        /// ShapeInformation, which places the shape from them. Shapes are emitted in the order of
        /// the Shapes dictionary values, and later groups paint over earlier ones in SVG.
        /// </summary>
        public ShapeScriptSvg Generate(double width, double height)
        {
            _logger.LogTrace("Generating script for: " + _umlElement.Guid);
            // overflow="visible" lets shapes that are translated outside the width and height
            // still be painted instead of clipped.
            var svgElement = new XElement("svg",
                new XAttribute("overflow", "visible"),
                new XAttribute("width", Utils.ToValidSvgDecimal(width)),
                new XAttribute("height", Utils.ToValidSvgDecimal(height)),
                new XAttribute("class", "shape-script")
            );

            if (_compiledShapeScript != null)
            {
                ShapeInformation mainInfo = null;
                foreach (var shape in _compiledShapeScript.Shapes.Values)
                {
                    // For an edge only, the main shape's preferred size is set to -100 in both
                    // directions before its ShapeInformation is built. A node's main shape keeps
                    // the values from the script.
                    if (_isEdge && shape.ReservedShapeName == CodeDom.Types.ReservedShapeNames.Main)
                    {
                        shape.PreferredWidth = -100;
                        shape.PreferredHeight = -100;
                    }

                    // Source and target decorations get a fixed 100 by 100 preferred size, both
                    // for nodes and for edges.
                    if (shape.ReservedShapeName == CodeDom.Types.ReservedShapeNames.Source
                        || shape.ReservedShapeName == CodeDom.Types.ReservedShapeNames.Target)
                    {
                        shape.PreferredWidth = 100;
                        shape.PreferredHeight = 100;
                    }

                    // The using block disposes shapeInfo at the end of each iteration. The main
                    // shape's instance is still read later through mainInfo.
                    using (var shapeInfo = new ShapeInformation(loggerFactory, shape, width, height, _drawingParameters))
                    {
                        // The group is built first; the switch then copies the per-shape results
                        // that the ShapeScriptSvg reports alongside the SVG.
                        var s = GenerateShape(shapeInfo);
                        switch (shape.ReservedShapeName)
                        {
                            case CodeDom.Types.ReservedShapeNames.Source:
                                _shapeScriptSvg.SourceEndPointX = shape.EndPointX;
                                _shapeScriptSvg.SourceEndPointY = shape.EndPointY;
                                break;

                            case CodeDom.Types.ReservedShapeNames.Target:
                                _shapeScriptSvg.TargetEndPointX = shape.EndPointX;
                                _shapeScriptSvg.TargetEndPointY = shape.EndPointY;
                                break;

                            case CodeDom.Types.ReservedShapeNames.Main:
                                mainInfo = shapeInfo;
                                // Only the main shape's top-level instruction list is searched,
                                // and only its first SetLineStyle counts. A SetLineStyle nested
                                // inside an IfElseSection is not part of List and does not affect
                                // the connector style.
                                var setLineStyle = shape.Instructions.List.OfType<SetLineStyle>().FirstOrDefault();
                                if (setLineStyle != null)
                                {
                                    LineStyleToSvg(setLineStyle.LineStyle, out string style, out string filter);
                                    _shapeScriptSvg.ConnectorLineStyle = style;
                                    _shapeScriptSvg.ConnectorLineFilter = filter;
                                    // Only LineStyle.Double produces a filter. The style is then
                                    // replaced by a fixed width of 4, the same width
                                    // StrokeStyleToSvg uses when a filter is present.
                                    if (!string.IsNullOrEmpty(filter))
                                    {
                                        _shapeScriptSvg.ConnectorLineStyle = "stroke-width:4;";
                                    }
                                }
                                break;
                        }

                        // A 50-unit downward shift is used only when the diagram is Logical and
                        // the element is a LogicalPackage; in every other case the offset is 0.
                        int logicalComponentOffset = _umlElement.DiagramType == DiagramTypes.Logical && _umlElement.UmlType == CodeDom.Types.UmlTypeNames.LogicalPackage
                            ? 50 // Labelheight
                            : 0;
                        // Example: RealPosition (10, 20) on a logical package gives top 70 and the
                        // attribute "translate(10, 70)".
                        var top = shapeInfo.RealPosition.Y + logicalComponentOffset;
                        s.Add(new XAttribute("transform",
                            $"translate({Utils.ToValidSvgDecimal(shapeInfo.RealPosition.X)}, {Utils.ToValidSvgDecimal(top)})"));
                        svgElement.Add(s);
                    }
                }

                // The main shape is looked up again by the literal key "main", and mainInfo must
                // have been set by a shape reserved as Main.
                if (mainInfo != null
                     && _compiledShapeScript.Shapes.TryGetValue("main", out CodeDom.Shape mainShape))
                {
                    // FindIndex returns -1 when there is no DrawNativeShape. The test h > 0 also
                    // leaves out one at index 0, so the fill color is copied only when something
                    // comes before it.
                    var h = mainShape.Instructions.List.FindIndex(i => i is DrawNativeShape);
                    if (h > 0)
                    {
                        // FillColor is whatever the main shape's instructions left behind after
                        // they all ran, for example a color set by SetFillColor before the native
                        // shape.
                        var color = mainInfo.FillColor;
                        _shapeScriptSvg.NativeShapeFillColor = color;
                    }

                    mainInfo.Dispose();
                }

                // The |= keeps a true value set earlier by a DrawNativeShape instruction. It also
                // becomes true when every shape has a non-default ShapeType, which includes the
                // case where Shapes is empty, because All returns true then.
                _shapeScriptSvg.DrawNativeShape |= _compiledShapeScript.Shapes.Values.All(s => s.ShapeType != default(CodeDom.Types.ShapeType));

                _shapeScriptSvg.SvgElement = svgElement;
                return _shapeScriptSvg;
            }

            return null;
        }

        /// <summary>
        /// Builds an SVG id that is unique per element and shape name. For example, Guid "G" and
        /// shape "main" give "G__main".
        /// </summary>
        private string ShapeId(string shapeName)
        {
            return _umlElement.Guid + "__" + shapeName;
        }

        /// <summary>
        /// The null attribute produced for non-main shapes or edges is ignored by XElement, so only
        /// a node's main group gets class="main-shape". Sub-shapes reach this method recursively
        /// through AddSubShape, so their groups nest inside their parent's group.
        /// </summary>
        private XElement GenerateShape(ShapeInformation shapeInfo)
        {
            var result = new XElement("g",
                new XAttribute("id", ShapeId(shapeInfo.Shape.Name)),
                (!_isEdge && shapeInfo.Shape.Name == "main" ? new XAttribute("class", "main-shape") : null));            

            if (_logger.IsEnabled(LogLevel.Trace))
                _logger.LogTrace(shapeInfo.Shape.ToString());

            // Instructions run in script order against the shared shapeInfo. The bool returned for
            // Return is not checked at this level.
            foreach (var instruction in shapeInfo.Shape.Instructions.List)
                GenerateInstruction(instruction, shapeInfo, result);

            // Collected print text is written after all drawn elements, so in SVG paint order it
            // appears on top of the shape.
            shapeInfo.PrintedTextToSvg(result);

            return result;
        }

        /// <summary>
        /// Returns true when a Return instruction was reached. Nested IfElseSections pass that true
        /// outward so that the rest of their section's instructions are not run.
        /// </summary>
        private bool GenerateInstruction(Instruction instruction, ShapeInformation shapeInfo, XElement xOwner)
        {
            // Dispatch uses the runtime type's simple name, so only types named exactly "Return"
            // or "IfElseSection" are handled as control flow. Every other instruction goes to the
            // default branch.
            var cmd = instruction.GetType().Name;

            if (_logger.IsEnabled(LogLevel.Trace))
                _logger.LogTrace(instruction.ToString());

            switch (cmd)
            {
                case "Return":
                    return true;

                case "IfElseSection":
                    var ifElseSection = (IfElseSection)instruction;
                    // The query result must convert to bool. For a query kind with no case in
                    // EvaluateQuery, the result stays default(bool), which is false, so the else
                    // section runs.
                    if (EvaluateQuery<bool>(ifElseSection.QueryExpression, shapeInfo))
                    {
                        foreach (var innerInstruction in ifElseSection.TrueSection.List)
                            if (GenerateInstruction(innerInstruction, shapeInfo, xOwner))
                                return true;
                    }
                    else if (ifElseSection.ElseSection != null)
                    {
                        foreach (var innerInstruction in ifElseSection.ElseSection.List)
                            if (GenerateInstruction(innerInstruction, shapeInfo, xOwner))
                                return true;
                    }
                    break;

                default:
                    // Any instruction that is not a DrawingMethod throws SvgGeneratorException.
                    // Nothing catches it here, so the whole Generate call stops.
                    if (instruction is DrawingMethod drawingMethod)
                    {
                        GenerateDrawingMethod(drawingMethod, shapeInfo, xOwner);
                    }
                    else
                    {
                        var errorMessage = $"Unhandled Instruction {cmd}.";
                        var e = new SvgGeneratorException(errorMessage);
                        throw e;
                    }

                    break;
            }

            return false;
        }

        /// <summary>
        /// Maps each query kind to a drawing parameter, a value on shapeInfo or a tag or property
        /// check on the element. The boxed result is then converted to T with Convert.ChangeType,
        /// so the caller chooses SKColor, int or bool.
        /// </summary>
        private T EvaluateQuery<T>(QueryExpression queryExpression, ShapeInformation shapeInfo)
        {
            object result = default(T);
            switch (queryExpression)
            {
                case GetDefaultFillColor defaultFillColor:
                    result = _drawingParameters.FillColor;
                    break;
                case GetDefaultLineColor defaultLineColor:
                    result = _drawingParameters.PenColor;
                    break;
                // User fill color and status color both resolve to the same drawing-parameter fill
                // color.
                case GetUserFillColor userFillColor:
                case GetStatusColor statusColor:
                    result = _drawingParameters.FillColor;
                    break;
                // User border color resolves to the drawing parameters' pen color, the same value
                // as the default line color.
                case GetUserBorderColor userBorderColor:
                    result = _drawingParameters.PenColor;
                    break;
                case GetUserFontColor userFontColor:
                    // Font color and pen size come from the current shapeInfo, so they reflect any
                    // Set instructions already run in this shape.
                    result = shapeInfo.FontColor;
                    break;
                case GetUserPenSize userPenSize:
                    result = shapeInfo.PenWidth;
                    break;
                case HasTag hasTag:
                    result = _umlElement.HasTag(hasTag.TagName, hasTag.TagValue);
                    break;
                case HasProperty hasProperty:
                    result = _umlElement.HasProperty(hasProperty.PropertyName, hasProperty.PropertyValue);
                    break;
                // Unknown queries are logged rather than thrown, and result keeps default(T).
                default:
                    var errorMessage = $"Unhandled Instruction {queryExpression.GetType().Name}.";
                    _logger.LogError(errorMessage);
                    break;
            }

            if (_logger.IsEnabled(LogLevel.Trace))
                _logger.LogTrace(queryExpression.ToString() + ": QueryResult=" + result?.ToString());
            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// The checks are separate ifs, not else-ifs, so a type that matches several blocks runs
        /// each of them in turn. Examples are ArcTo, which is also an Arc; PrintLn, which is also a
        /// Print; and RoundRect, which is also a Rectangle.
        /// </summary>
        private void GenerateDrawingMethod(DrawingMethod drawingMethod, ShapeInformation shapeInfo, XElement xOwner)
        {
            if (drawingMethod is AddSubShape addSubShape)
            {
                // A sub-shape whose preferred width or height is 0 is dropped entirely: no
                // ShapeInformation is created and no SVG is produced for it.
                var subShape = shapeInfo.Shape.GetSubShape(addSubShape.ShapeName);
                if (subShape.PreferredWidth != 0 && subShape.PreferredHeight != 0)
                {
                    // The sub-shape's placement is derived from the parent and from the
                    // AddSubShape instruction. It is registered in the parent's ShapeInfos list.
                    var subShapeInfo = new ShapeInformation(subShape, shapeInfo, addSubShape, _drawingParameters);
                    shapeInfo.ShapeInfos.Add(subShapeInfo);

                    // The sub-group is translated by its own RealPosition and added inside the
                    // parent group, so in SVG the parent's translate also applies to it.
                    var svgShape = GenerateShape(subShapeInfo);
                    svgShape.Add(new XAttribute("transform",
                        $"translate({Utils.ToValidSvgDecimal(subShapeInfo.RealPosition.X)}, {Utils.ToValidSvgDecimal(subShapeInfo.RealPosition.Y)})"));
                    xOwner.Add(svgShape);
                }
            }

            if (drawingMethod is Arc arc)
                ArcToSvg(arc, shapeInfo, xOwner);

            if (drawingMethod is BezierTo bezierTo)
            {
                // While a path is open the curve is only queued for PathToSvg. Otherwise it is
                // drawn right away as its own stroked path starting at the current cursor, and the
                // cursor moves to the curve's end point.
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                {
                    BezierToSvg(bezierTo, shapeInfo, xOwner, includeStyle: true);
                    shapeInfo.CursorPos = new Position(bezierTo.EndPointX, bezierTo.EndPointY);
                }
            }

            if (drawingMethod is DrawComposedDiagram)
            {
                _shapeScriptSvg.DrawComposedDiagram = true;
                // We don't support the composed diagram at the moment
            }

            if (drawingMethod is DrawNativeShape)
            {
                _shapeScriptSvg.DrawNativeShape = true;
                // We don't support native shapes at the moment
            }

            if (drawingMethod is DrawParentShape)
                _shapeScriptSvg.DrawParentShape = true;

            // Ellipses do not move the cursor, either when queued or when drawn at once.
            if (drawingMethod is Ellipse ellipse)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                    EllipseToSvg(ellipse, shapeInfo, xOwner, includeStyle: true);
            }

            if (drawingMethod is EndPath)
                shapeInfo.EndPath();

            // The queued elements are rendered into one <g>, and the fill and stroke attributes go
            // on that group so its children inherit them. ClosePath runs first so that PathToSvg
            // works on a finished CurrentPath.
            if (drawingMethod is FillAndStrokePath)
            {
                shapeInfo.ClosePath();
                var elementWithAll = PathToSvg(shapeInfo, xOwner, tryToClose: true);
                elementWithAll.Add(StrokeStyleToSvg(shapeInfo, true));
            }

            // Only a style with a fill is added, so the stroke of the path elements is inherited
            // from the surrounding SVG.
            if (drawingMethod is FillPath)
            {
                shapeInfo.ClosePath();
                var elementWithFill = PathToSvg(shapeInfo, xOwner, tryToClose: true);
                elementWithFill.Add(new XAttribute("style", FillStyleToSvg(shapeInfo)));
            }

            if (drawingMethod is HideLabel hideLabel)
                _shapeScriptSvg.HideLabel = hideLabel.Label;

            if (drawingMethod is Image image)
                ImageToSvg(image, shapeInfo, xOwner);

            // When drawn at once, the line runs from the current cursor, and the cursor then moves
            // to its end point.
            if (drawingMethod is LineTo lineTo)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                {
                    var to = new Position(lineTo.X, lineTo.Y);
                    LineToSvg(to, shapeInfo, xOwner, includeStyle: true);
                    shapeInfo.CursorPos = to;
                }
            }

            // Outside a path a MoveTo draws nothing and only sets the cursor for the next LineTo,
            // BezierTo or arc.
            if (drawingMethod is MoveTo moveTo)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                    shapeInfo.CursorPos = new Position(moveTo.X, moveTo.Y);
            }

            if (drawingMethod is Polygon polygon)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                    PolygonToSvg(polygon, shapeInfo, xOwner, includeStyle: true);
            }

            // The choice depends only on whether the property exists. Both the true and the false
            // text go through macro replacement before they are printed.
            if (drawingMethod is PrintIfDefined printIfDefined)
            {
                shapeInfo.AddPrint(_umlElement.HasProperty(printIfDefined.PropertyName)
                    ? ReplaceTextMacros(printIfDefined.TruePart)
                    : ReplaceTextMacros(printIfDefined.FalsePart));
            }

            // PrintLn and PrintWrapped are matched as subtypes of Print; they only change the two
            // flags passed to AddPrint.
            if (drawingMethod is Print print)
                shapeInfo.AddPrint(ReplaceTextMacros(print.Text), drawingMethod is PrintLn, drawingMethod is PrintWrapped);

            if (drawingMethod is Rectangle rectangle)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                    RectangleToSvg(rectangle, shapeInfo, xOwner, includeStyle: true);
            }

            if (drawingMethod is SetDefaultColors)
                shapeInfo.SetDefaultColor();

            if (drawingMethod is SetFillColor setFillColor)
            {
                // A fixed color is used unless the instruction carries a query, in which case the
                // query is evaluated against the current state and converted to SKColor.
                shapeInfo.FillColor = setFillColor.QueryColor == null
                    ? setFillColor.Color
                    : EvaluateQuery<SKColor>(setFillColor.QueryColor, shapeInfo);
            }

            // SetFixedRegion is applied only when the element is not a graph node. Inside an open
            // path it is queued so that PathToSvg applies it in order with the other path
            // elements.
            if (drawingMethod is SetFixedRegion setFixedRegion && !_umlElement.IsGraphNode)
            {
                if (shapeInfo.IsPathOpen)
                    shapeInfo.CurrentPath.Add(drawingMethod);
                else
                    shapeInfo.FixedRegion = new SKRect(setFixedRegion.XStart, setFixedRegion.YStart,
                    setFixedRegion.XEnd, setFixedRegion.YEnd);
            }

            if (drawingMethod is SetFontColor setFontColor)
            {
                shapeInfo.FontColor = setFontColor.QueryColor == null
                    ? setFontColor.Color
                    : EvaluateQuery<SKColor>(setFontColor.QueryColor, shapeInfo);
            }

            if (drawingMethod is SetLineStyle setLineStyle)
                shapeInfo.LineStyle = setLineStyle.LineStyle;

            if (drawingMethod is SetOrigin setOrigin)
                shapeInfo.SetOrigin(setOrigin.RelativeTo, setOrigin.XOffset, setOrigin.YOffset);

            // SetPen sets both color and width, and each can come from a fixed value or a query on
            // its own. A width query is converted to int.
            if (drawingMethod is SetPen setPen)
            {
                shapeInfo.PenColor = setPen.QueryColor == null
                    ? setPen.Color
                    : EvaluateQuery<SKColor>(setPen.QueryColor, shapeInfo);
                shapeInfo.PenWidth = setPen.QueryPenWidth == null
                    ? setPen.PenWidth
                    : EvaluateQuery<int>(setPen.QueryPenWidth, shapeInfo);
            }

            if (drawingMethod is SetPenColor setPenColor)
            {
                shapeInfo.PenColor = setPenColor.QueryColor == null
                    ? setPenColor.Color
                    : EvaluateQuery<SKColor>(setPenColor.QueryColor, shapeInfo);
            }

            if (drawingMethod is SetPenWidth setPenWidth)
            {
                shapeInfo.PenWidth = setPenWidth.QueryPenWidth == null
                    ? setPenWidth.PenWidth
                    : EvaluateQuery<int>(setPenWidth.QueryPenWidth, shapeInfo);
            }

            if (drawingMethod is ShowLabel showLabel)
                _shapeScriptSvg.HideLabel = showLabel.Label;

            // Prepares shapeInfo.Cloud. PathToSvg then gathers key points from the queued elements
            // and replaces them with the cloud's bezier outline.
            if (drawingMethod is StartCloudPath startCloudPath)
                shapeInfo.StartCloudPath(startCloudPath.PuffWidth, startCloudPath.PuffHeight, startCloudPath.Noise);

            if (drawingMethod is StartPath)
                shapeInfo.StartPath();

            // The outline is drawn without fill ("fill:none"), and paths are left open because
            // tryToClose is false.
            if (drawingMethod is StrokePath)
            {
                shapeInfo.ClosePath();
                var onlyOutlineElement = PathToSvg(shapeInfo, xOwner, tryToClose: false);
                onlyOutlineElement.Add(StrokeStyleToSvg(shapeInfo, false));
            }
        }

        /// <summary>
        /// Dash lengths are in SVG user units: "7 4" means 7 drawn and 4 blank, and "2" means equal
        /// dashes and gaps of 2. Only Double produces a filter; it is referred to by id as
        /// #doubleStroke and is not defined in this class. Unknown values give empty style and
        /// filter and a warning.
        /// </summary>
        private void LineStyleToSvg(LineStyle lineStyle, out string style, out string filter)
        {
            style = "";
            filter = "";
            switch (lineStyle)
            {
                case LineStyle.Dash:
                    style = "stroke-dasharray:7 4;";
                    break;

                case LineStyle.Dot:
                    style = "stroke-dasharray:2;";
                    break;

                case LineStyle.Dashdot:
                    style = "stroke-dasharray:7 4 2 4;";
                    break;

                case LineStyle.Dashdotdot:
                    style = "stroke-dasharray:7 4 2 4 2 4;";
                    break;

                case LineStyle.Double:
                    filter = "url(#doubleStroke)";
                    break;

                case LineStyle.Solid:
                    style = ""; // no style needed
                    break;

                default:
                    _logger.LogWarning("Unsupported LineStyle value: " + lineStyle);
                    break;
            }
        }

        /// <summary>
        /// An unset (Empty) fill becomes "inherit" so the surrounding SVG decides. The trailing ";
        /// " lets the result be joined onto a longer style string.
        /// </summary>
        private static string FillStyleToSvg(ShapeInformation shapeInfo)
        {
            string fillColor = shapeInfo.FillColor == SKColors.Empty ? "inherit" : shapeInfo.FillColor.ToStringHex();
            return $"fill:{fillColor}; ";
        }

        /// <summary>
        /// Returns a list so that XElement.Add can attach both an optional filter attribute and the
        /// style attribute. Example: an Empty pen color, pen width 0, Dash style and includeFill
        /// false give "stroke:inherit; stroke-width:inherit; stroke-dasharray:7 4;  fill:none".
        /// </summary>
        private List<XAttribute> StrokeStyleToSvg(ShapeInformation shapeInfo, bool includeFill)
        {
            var penWidth = shapeInfo.PenWidth;
            LineStyleToSvg(shapeInfo.LineStyle, out string lineStyle, out string specialFilter);

            List<XAttribute> result = new();
            if (!string.IsNullOrEmpty(specialFilter))
            {
                result.Add(new XAttribute("filter", specialFilter));
                penWidth = 4; // You have to draw the line thicker in case of special filter
            }

            var strokeColor = shapeInfo.PenColor == SKColors.Empty ? "inherit" : shapeInfo.PenColor.ToStringHex();
            // A pen width of 0 or less leaves the width to the surrounding SVG.
            var strokeWidth = penWidth > 0 ? penWidth.ToString() : "inherit";

            string style = includeFill
                ? FillStyleToSvg(shapeInfo)
                : "fill:none";

            result.Add(new XAttribute("style", $"stroke:{strokeColor}; stroke-width:{strokeWidth}; {lineStyle} {style}"));
            return result;
        }

        /// <summary>
        /// Width and height are the differences of the converted corners, so scaling done by
        /// RelativeToRealX/Y applies to the size. Example: Left 10 mapping to 5 and Right 50
        /// mapping to 25 give width 20.
        /// </summary>
        private void RectangleToSvg(Rectangle rectangle, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var element = new XElement("rect",
                new XAttribute("x", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(rectangle.Left))),
                new XAttribute("y", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(rectangle.Top))),
                new XAttribute("width", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(rectangle.Right) - shapeInfo.RelativeToRealX(rectangle.Left))),
                new XAttribute("height", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(rectangle.Bottom) - shapeInfo.RelativeToRealY(rectangle.Top)))
            );

            if (rectangle is RoundRect roundRect)
            {
                // Corner radii are divided by 10 for Decoration shapes and by 3 for all others.
                // For example, AbsCornerWidth 30 gives rx 3 on a decoration and 10 otherwise.
                element.Add(
                    new XAttribute("rx", roundRect.AbsCornerWidth / (shapeInfo.Shape.ShapeType == CodeDom.Types.ShapeType.Decoration ? 10.0f : 3.0f)),
                    new XAttribute("ry", roundRect.AbsCornerHeight / (shapeInfo.Shape.ShapeType == CodeDom.Types.ShapeType.Decoration ? 10.0f : 3.0f))
                );
            }

            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, true));
            }
            xOwner.Add(element);
        }

        private void ImageToSvg(Image image, ShapeInformation shapeInfo, XElement xOwner)
        {
            
        }

        /// <summary>
        /// The radii are converted with the same RelativeToRealX/Y calls as the center coordinates.
        /// </summary>
        private void EllipseToSvg(Ellipse ellipse, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var element = new XElement("ellipse",
                new XAttribute("cx", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(ellipse.CenterX))),
                new XAttribute("cy", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(ellipse.CenterY))),
                new XAttribute("rx", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(ellipse.RadiusX))),
                new XAttribute("ry", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(ellipse.RadiusY)))
            );

            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, true));
            }
            xOwner.Add(element);
        }

        /// <summary>
        /// Vertices come from GetPolygonPoints in script coordinates and are each converted, then
        /// joined as "x,y x,y ...".
        /// </summary>
        private void PolygonToSvg(Polygon polygon, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var element = new XElement("polygon",
                new XAttribute("points", string.Join(" ", GetPolygonPoints(polygon)
                    .Select(p => Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(p.X)) + "," + Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(p.Y)))))
            );

            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, true));
            }
            xOwner.Add(element);
        }

        /// <summary>
        /// Draws a standalone cubic curve: M to the current cursor, then C with two control points
        /// and the end point, all converted to real coordinates.
        /// </summary>
        private void BezierToSvg(BezierTo bezier, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var d = $"M{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X))}," +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y))} " +
                $"C{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint1X))}," +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint1Y))} " +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint2X))}," +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint2Y))} " +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.EndPointX))}," +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.EndPointY))}";

            var element = new XElement("path", new XAttribute("d", d));
            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, false));
            }
            xOwner.Add(element);

        }

        /// <summary>
        /// The start point is the current cursor, so an earlier MoveTo or drawn segment sets where
        /// the line begins.
        /// </summary>
        private void LineToSvg(Position to, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var element = new XElement("line",
                new XAttribute("x1", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X))),
                new XAttribute("y1", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y))),
                new XAttribute("x2", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(to.X))),
                new XAttribute("y2", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(to.Y)))
            );

            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, false));
            }
            xOwner.Add(element);
        }

        /// <summary>
        /// Builds a single path with an SVG elliptical arc from the cursor to to. When
        /// lineInsteadOfMove is true the leading command is L, so the fragment joins onto the
        /// previous point when its d text is appended to a longer path. The rotation is written
        /// unconverted.
        /// </summary>
        private XElement ArcToSvgInternal(double radiusX, double radiusY, double rotation, bool largeArc, bool sweep, Position to, ShapeInformation shapeInfo, bool lineInsteadOfMove)
        {
            var d = $"{(lineInsteadOfMove ? "L" : "M")}{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X))},{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y))} " +
                $"A{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(radiusX))},{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(radiusY))} " +
                $"{rotation} {(largeArc ? "1" : "0")} {(sweep ? "1" : "0")} " +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(to.X))}," +
                $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(to.Y))}";

            var element = new XElement("path",
                new XAttribute("d", d),
                StrokeStyleToSvg(shapeInfo, false));
            return element;
        }

        /// <summary>
        /// The start and end points are projected onto the circle of arc.Radius around arc.Center,
        /// taking only the angles of the given points. Example: center (0,0), radius 10 and
        /// starting point (5,5) give angle 45 and start about (7.07, 7.07).
        /// </summary>
        private XElement ArcToSvg(Arc arc, ShapeInformation shapeInfo, XElement xOwner)
        {
            XElement result = null;
            var vectorToStart = VectorAngle(arc.Center, new Position(arc.StartingPointX, arc.StartingPointY));
            var vectorToEnd = VectorAngle(arc.Center, new Position(arc.EndingPointX, arc.EndingPointY));
            var start = PolarToCartesian(arc.Center, arc.Radius, vectorToStart);
            var end = PolarToCartesian(arc.Center, arc.Radius, vectorToEnd);

            // The cursor moves to the projected start even when the arc is only queued. Only ArcTo
            // moves it on to the end afterwards.
            shapeInfo.CursorPos = start;

            if (shapeInfo.IsPathOpen)
                shapeInfo.CurrentPath.Add(arc);
            else
            {
                // This equals vectorToStart minus vectorToEnd. For example, start 90 and end 0
                // give 90, a small arc; start 0 and end 90 give -90, which counts as a large arc.
                // The sweep flag is always 0.
                var angle = 360 - vectorToEnd - (360 - vectorToStart);
                bool largeArc = angle > 180 || angle < 0;
                bool sweep = false;

                // xOwner is null only when PathToSvg replays the path, so only an ArcTo replayed
                // there starts with L and connects to the preceding segment.
                result = ArcToSvgInternal(arc.RadiusX, arc.RadiusY, 0.0f, largeArc, sweep, end, shapeInfo, xOwner == null && (arc is ArcTo));
                xOwner?.Add(result);
            }

            if (arc is ArcTo)
                shapeInfo.CursorPos = end;

            return result;
        }

        /// <summary>
        /// Writes the accumulated d text as one path, appending " Z" when closePath is set, and
        /// gives the caller a fresh builder through ref. An empty builder adds nothing, so repeated
        /// flushes are harmless.
        /// </summary>
        private void CloseFreePath(ref StringBuilder sb, XElement xOwner, bool closePath)
        {
            if (sb.Length > 0)
            {
                if (closePath)
                    sb.Append(" Z");

                var element = new XElement("path", new XAttribute("d", sb.ToString()));
                xOwner.Add(element);
                sb = new StringBuilder();
            }
        }

        /// <summary>
        /// Replays CurrentPath in order. MoveTo, LineTo, BezierTo and ArcTo extend one shared d
        /// string, while an ellipse, polygon or rectangle first flushes that string and then
        /// becomes its own element in the group. With a cloud active, points are gathered instead,
        /// and the group is replaced by the single cloud outline. The group is added to xOwner and
        /// returned so the caller can put the style on it.
        /// </summary>
        private XElement PathToSvg(ShapeInformation shapeInfo, XElement xOwner, bool tryToClose)
        {
            StringBuilder path = new StringBuilder();
            var result = new XElement("g");
            foreach (var pathElement in shapeInfo.CurrentPath)
            {
                // A queued fixed region takes effect at this point in the replay, before the
                // elements that follow it.
                if (pathElement is SetFixedRegion)
                {
                    var fixedRegion = pathElement as SetFixedRegion;
                    shapeInfo.FixedRegion = new SKRect(fixedRegion.XStart, fixedRegion.YStart,
                        fixedRegion.XEnd, fixedRegion.YEnd);
                }
                else if (pathElement is ArcTo)
                {
                    var arcElement = ArcToSvg(pathElement as ArcTo, shapeInfo, null);

                    // ArcToSvg has already moved the cursor to the arc's end, so in cloud mode
                    // that end point becomes the key point.
                    if (shapeInfo.Cloud == null)
                        path.Append($" {arcElement.Attribute("d")?.Value}");
                    else
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                }
                else if (pathElement is BezierTo)
                {
                    var bez = pathElement as BezierTo;

                    // The cursor is updated before the cloud check, so later elements continue
                    // from this end point in both modes.
                    shapeInfo.CursorPos = new Position(bez.EndPointX, bez.EndPointY);
                    if (shapeInfo.Cloud == null)
                        path.AppendFormat(" C{0},{1} {2},{3} {4},{5}",
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bez.ControlPoint1X)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bez.ControlPoint1Y)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bez.ControlPoint2X)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bez.ControlPoint2Y)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bez.EndPointX)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bez.EndPointY)));
                    else
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                }
                else if (pathElement is Ellipse)
                {
                    CloseFreePath(ref path, result, tryToClose);
                    var ellipse = pathElement as Ellipse;
                    EllipseToSvg(ellipse, shapeInfo, result, false);
                }
                else if (pathElement is LineTo)
                {
                    var line = pathElement as LineTo;
                    shapeInfo.CursorPos = new Position(line.X, line.Y);
                    if (shapeInfo.Cloud == null)
                        path.AppendFormat(" L{0},{1}",
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(line.X)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(line.Y)));
                    else
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                }
                else if (pathElement is MoveTo)
                {
                    var move = pathElement as MoveTo;
                    shapeInfo.CursorPos = new Position(move.X, move.Y);
                    if (shapeInfo.Cloud == null)
                        path.AppendFormat(" M{0},{1}",
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(move.X)),
                            Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(move.Y)));
                    else
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                }
                else if (pathElement is Polygon polygon)
                {
                    if (shapeInfo.Cloud == null)
                    {
                        CloseFreePath(ref path, result, tryToClose);
                        PolygonToSvg(polygon, shapeInfo, result, false);
                    }
                    else
                    {
                        // Polygon vertices go in as key points in vertex order; the outline is not
                        // closed back to the first vertex here.
                        foreach (var p in GetPolygonPoints(polygon))
                        {
                            shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(p.X), shapeInfo.RelativeToRealY(p.Y)));
                        }
                    }
                }
                else if (pathElement is Rectangle rectangle)
                {
                    if (shapeInfo.Cloud == null)
                    {
                        CloseFreePath(ref path, result, tryToClose);
                        RectangleToSvg(rectangle, shapeInfo, result, false);
                    }
                    else
                    {
                        // The five points trace the rectangle clockwise and come back to the
                        // top-left corner, so the cloud outline closes around it.
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Top)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Right), shapeInfo.RelativeToRealY(rectangle.Top)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Right), shapeInfo.RelativeToRealY(rectangle.Bottom)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Bottom)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Top)));
                    }
                }
            }

            // Flushes whatever free path remains after the last element.
            CloseFreePath(ref path, result, tryToClose);

            // In cloud mode a new group replaces the one built above. Only the bezier outline is
            // output, starting at the cloud's first point, and no " Z" is appended.
            if (shapeInfo.Cloud != null)
            {
                path = new StringBuilder();
                var startPoint = shapeInfo.Cloud.FirstPoint();
                path.AppendFormat(" M{0},{1}",
                            Utils.ToValidSvgDecimal(startPoint.X),
                            Utils.ToValidSvgDecimal(startPoint.Y));

                var beziers = shapeInfo.Cloud.CalculateBezier();

                foreach (var bezier in beziers)
                {
                    path.AppendFormat(" C{0},{1} {2},{3} {4},{5}",
                            Utils.ToValidSvgDecimal(bezier.ControlPoint1.X),
                            Utils.ToValidSvgDecimal(bezier.ControlPoint1.Y),
                            Utils.ToValidSvgDecimal(bezier.ControlPoint2.X),
                            Utils.ToValidSvgDecimal(bezier.ControlPoint2.Y),
                            Utils.ToValidSvgDecimal(bezier.To.X),
                            Utils.ToValidSvgDecimal(bezier.To.Y));
                }

                result = new XElement("g");
                var element = new XElement("path", new XAttribute("d", path.ToString()));
                result.Add(element);
            }

            xOwner.Add(result);
            return result;
        }

        /// <summary>
        /// Replaces each #...# macro with a value from the element. For example, "#TAG:owner#" uses
        /// GetTagValue("owner"), and "#name#" or any other prefix such as "#X:name#" uses
        /// GetPropertyValue on the part after the prefix.
        /// </summary>
        private string ReplaceTextMacros(string text)
        {
            return _textMacros.Replace(text, (match) =>
            {
                return match.Groups[1].Value == "TAG:"
                    ? _umlElement.GetTagValue(match.Groups[2].Value)
                    : _umlElement.GetPropertyValue(match.Groups[2].Value);
            });
        }

        internal static Position PolarToCartesian(Position center, double radius, double angleInDegrees)
        {
            return PolarToCartesian(center.X, center.Y, radius, angleInDegrees);
        }

        /// <summary>
        /// The angle is in degrees, measured from +X and turning toward +Y, which points down in
        /// SVG. Example: center (0,0), radius 10 and 90 degrees give about (0, 10).
        /// </summary>
        internal static Position PolarToCartesian(double centerX, double centerY, double radius, double angleInDegrees)
        {
            double angleInRadians = (angleInDegrees) * System.Math.PI / 180.0;
            return new Position(
                 centerX + radius * System.Math.Cos(angleInRadians),
                 centerY + radius * System.Math.Sin(angleInRadians));
        }

        /// <summary>
        /// Places NumberOfSides vertices evenly around the center, starting at angle 0, to the
        /// right of the center. Four sides give angles 0, 90, 180 and 270, a diamond. Zero sides
        /// make the step infinite, but the loop does not run, so the list is empty.
        /// </summary>
        private List<Position> GetPolygonPoints(Polygon polygon)
        {
            var points = new List<Position>();
            float angle = 360f / polygon.NumberOfSides;
            for (int i=0; i<polygon.NumberOfSides; i++)
            {
                float a = angle * i;
                var point = PolarToCartesian(polygon.CenterX, polygon.CenterY, polygon.Radius, a);
                points.Add(point);
            }
            return points;
        }

        /// <summary>
        /// Euclidean distance between the two points, for example 5 between (0,0) and (3,4).
        /// </summary>
        internal static double VectorLength(Position from, Position to)
        {
            return System.Math.Pow(System.Math.Pow(from.X - to.X, 2) + System.Math.Pow(from.Y - to.Y, 2), 0.5);
        }

        /// <summary>
        /// Angle in degrees of the direction from from toward to, in the same convention as
        /// PolarToCartesian, shifted into the range 0 to 360. Example: from (0,0) to (5,5) gives
        /// atan2(-5,-5) = -135, plus 180 = 45.
        /// </summary>
        internal static double VectorAngle(Position from, Position to)
        {
            var x = from.X - to.X;
            var y = from.Y - to.Y;

            return System.Math.Atan2(y, x) * 180 / System.Math.PI + 180;
        }

        /// <summary>
        /// Group 1 is an optional word prefix ending in a colon, and group 2 is the shortest text
        /// up to the next '#'. This way "#a# and #b#" is two separate macros.
        /// </summary>
        private static readonly Regex _textMacros = new Regex(@"#(\w+:)?(.+?)#", RegexOptions.Compiled);
    }
}

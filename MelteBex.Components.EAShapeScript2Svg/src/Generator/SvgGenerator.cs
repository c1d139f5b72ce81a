/*
 * Turns a compiled shape script into an SVG fragment for one diagram node or connector. Generate
 * walks the script's top-level shapes and builds a ShapeInformation for each one. It passes that
 * to GenerateShape, which runs every instruction through GenerateInstruction. Conditionals recurse
 * there, and drawing methods go to GenerateDrawingMethod. A drawing method either writes an SVG
 * element at once or, while a path is open on the ShapeInformation, is queued in its CurrentPath
 * until a fill or stroke instruction replays the queue through PathToSvg. Flags, colours, line
 * styles and end points found on the way are written into one shared ShapeScriptSvg, which
 * Generate returns with the root svg element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.Components.EAShapeScript2Svg.CodeDom;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using MelteBex.Components.EAShapeScript2Svg.Exceptions;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.Uml2;
using SkiaSharp;
using static System.String;
using Image = MelteBex.Components.EAShapeScript2Svg.CodeDom.Image;
using Position = MelteBex.Components.EAShapeScript2Svg.CodeDom.Types.Position;
using SetLineStyle = MelteBex.Components.EAShapeScript2Svg.CodeDom.SetLineStyle;
using Shape = MelteBex.Components.EAShapeScript2Svg.CodeDom.Shape;
using Polygon = MelteBex.Components.EAShapeScript2Svg.CodeDom.Polygon;
using Types = MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.EAShapeScript2Svg.Generator
{
    /// <summary>
    /// Each instance serves one element. The script is compiled once in the constructor, and every
    /// Generate call writes into the same ShapeScriptSvg object. A second call therefore returns
    /// that object with flags from the first call still set.
    /// </summary>
    public class SvgGenerator
    {

        //-- INTERNAL STATIC ------------------------------------------------------
        #region INTERNAL STATIC -- code helper

        internal static Position PolarToCartesian(Position center, double radius, double angleInDegrees)
        {
            // Convenience overload that unpacks the center position.
            return PolarToCartesian(center.X, center.Y, radius, angleInDegrees);
        }

        internal static Position PolarToCartesian(double centerX, double centerY, double radius, double angleInDegrees)
        {
            // Angles are in degrees, with 0 pointing along +x. Because SVG y grows downward,
            // larger angles turn clockwise on screen. Example: center (10,10), radius 5, angle 90
            // gives about (10,15), straight below the center.
            double angleInRadians = (angleInDegrees - 0) * Math.PI / 180;

            return new Position(
                centerX + (radius * Math.Cos(angleInRadians))
                , centerY + (radius * Math.Sin(angleInRadians))
            );
        }

        /// <summary>
        /// Gives the polygon's vertices in script coordinates, spaced evenly on a circle around its
        /// center. The first vertex lies at angle 0, to the right of the center.
        /// </summary>
        private List<Position> GetPolygonPoints(Polygon polygon)
        {
            var points = new List<Position>();

            // Example: 4 sides, radius 10, center (50,50) gives steps of 90 degrees and points at
            // about (60,50), (50,60), (40,50), (50,40). With zero sides the loop does not run and
            // the list stays empty.
            var sideAngle = 360f / polygon.NumberOfSides;
            for (var i = 0; i < polygon.NumberOfSides; i++)
            {
                var angle = sideAngle * i;
                var vertex = PolarToCartesian(polygon.CenterX, polygon.CenterY, polygon.Radius, angle);
                points.Add(vertex);
            }

            return points;
        }

        internal static double VectorLength(Position from, Position to)
        {
            // Euclidean distance, with the 0.5 power acting as a square root; (0,0) to (3,4) gives
            // 5.
            return Math.Pow(Math.Pow(from.X - to.X, 2) + Math.Pow(from.Y - to.Y, 2), 0.5);
        }

        internal static double VectorAngle(Position from, Position to)
        {
            // The vector from-minus-to is reversed by adding 180 degrees, so the result is the
            // direction from 'from' towards 'to' in the range 0 to 360. This matches
            // PolarToCartesian. Example: from (0,0) to (0,10) gives dx 0 and dy -10, Atan2 gives
            // -90, and the result is 90.
            var dx = from.X - to.X;
            var dy = from.Y - to.Y;
            return Math.Atan2(dy, dx) * 180 / Math.PI + 180;
        }

        #endregion

        //-- Members, Constructors and Properties ---------------------------------
        #region Members, Constructors and Properties

        private readonly ILogger _logger;
        /// <summary>
        /// Kept so that each top-level ShapeInformation created in Generate can build its own
        /// logger.
        /// </summary>
        protected readonly ILoggerFactory loggerFactory;


        /// <summary>
        /// The element whose tags and properties answer queries and text macros. Its Guid prefixes
        /// every group id.
        /// </summary>
        private readonly ScriptUmlElement _umlElement;

        /// <summary>
        /// The result of compiling the script in the constructor. Generate returns null when it is
        /// null.
        /// </summary>
        private readonly ShapeScript _compiledShapeScript;

        /// <summary>
        /// The single result object that every instruction handler mutates during generation.
        /// </summary>
        private readonly ShapeScriptSvg _shapeScriptSvg;

        /// <summary>
        /// Supplies the default fill and pen colours for queries and for each ShapeInformation.
        /// </summary>
        private readonly ShapeScriptDrawingParameters _drawingParameters;

        /// <summary>
        /// True for connectors. Connectors hide the main shape and never get the main-shape class.
        /// </summary>
        private readonly bool _isEdge;

        /// <summary>
        /// Node variant: the element is wrapped without a segment angle and marked as not an edge.
        /// </summary>
        public SvgGenerator(EaShapeScript script
                            , IMyGraphNode graphNode
                            , ShapeScriptDrawingParameters drawingParameters
                            , ILoggerFactory loggerFactory)
            : this(script, new ScriptUmlElement(graphNode), drawingParameters, loggerFactory)
        {
            // Readonly fields may still be assigned in the constructor body, which runs after the
            // chained private constructor.
            _isEdge = false;
        }

        /// <summary>
        /// Connector variant: the main segment angle is handed to the ScriptUmlElement wrapper
        /// along with the edge.
        /// </summary>
        public SvgGenerator(EaShapeScript script
                            , IMyGraphEdge graphEdge
                            , double mainSegmentAngle
                            , ShapeScriptDrawingParameters drawingParameters
                            , ILoggerFactory loggerFactory)
            : this(script, new ScriptUmlElement(graphEdge, mainSegmentAngle), drawingParameters, loggerFactory)
        {
            _isEdge = true;
        }

        private SvgGenerator(EaShapeScript script
                            , ScriptUmlElement scriptUmlElement
                            , ShapeScriptDrawingParameters drawingParameters
                            , ILoggerFactory loggerFactory)
        {
            _drawingParameters = drawingParameters;
            _shapeScriptSvg = new ShapeScriptSvg();

            _umlElement = scriptUmlElement;
            // The script is compiled here once, and Generate reuses the compiled shapes on every
            // call.
            _compiledShapeScript = script.Compile();
            // Empty means no native fill colour was found. Generate replaces it only when the main
            // shape contains a DrawNativeShape instruction.
            _shapeScriptSvg.NativeShapeFillColor = SKColors.Empty;
            _logger = loggerFactory.CreateLogger<SvgGenerator>();
            this.loggerFactory = loggerFactory;
        }

        #endregion

        //-- Overall Generation ---------------------------------------------------
        #region Overall Generation -- methods

        public ShapeScriptSvg Generate(double width, double height)
        {
            _logger.LogTrace("Generating script for: " + _umlElement.Guid);
            // The root element keeps the requested size, and overflow stays visible so content
            // placed outside that box is not clipped.
            var xmlElement = new XElement("svg"
                , new XAttribute("overflow", "visible")
                , new XAttribute("width", Utils.ToValidSvgDecimal(width))
                , new XAttribute("height",  Utils.ToValidSvgDecimal(height))
                , new XAttribute("class", "shape-script"));


            // Nothing is produced when compilation gave no result, and the root element built
            // above is dropped.
            if (_compiledShapeScript == null)
            {
                return null;
            }
            ShapeInformation mainShapeInfo = null;

            // Each top-level shape becomes one translated group inside the root svg.
            foreach (var currentShape in _compiledShapeScript.Shapes.Values)
            {
                // These size changes are made on the compiled shapes themselves, so later Generate
                // calls on this instance see the altered sizes too.
                if (_isEdge && currentShape.ReservedShapeName == Types.ReservedShapeNames.Main)
                {
                    // hide the main shape since this can't be drawn for connectors.
                    // This could be better solved by enhancing the shapescript for the labels.
                    currentShape.PreferredWidth = -100;
                    currentShape.PreferredHeight = -100;
                }
                if ((currentShape.ReservedShapeName == Types.ReservedShapeNames.Source) || currentShape.ReservedShapeName == Types.ReservedShapeNames.Target)
                {
                    // set size of target and source shape to a fixed quite small value, since the final shape will be moved to the anchor
                    currentShape.PreferredWidth = 100;
                    currentShape.PreferredHeight = 100;
                }
                // The ShapeInformation carries this shape's position, colours, pen, cursor and
                // path state while its instructions run. The using block disposes it at the end of
                // the iteration.
                using (var shapeInfo = new ShapeInformation(loggerFactory, currentShape, width, height, _drawingParameters))
                {
                    // The shape is rendered first. The switch then copies connector-specific data
                    // into the result.
                    XElement shapeElement = GenerateShape(shapeInfo);
                    switch (currentShape.ReservedShapeName)
                    {
                        case Types.ReservedShapeNames.Source:
                            // The reserved source, target and main shapes are cast to Shape. Any
                            // other runtime type would raise an InvalidCastException here.
                            this._shapeScriptSvg.SourceEndPointX = ((Shape)currentShape).EndPointX;
                            this._shapeScriptSvg.SourceEndPointY = ((Shape)currentShape).EndPointY;
                            break;
                        case Types.ReservedShapeNames.Target:
                            this._shapeScriptSvg.TargetEndPointX = ((Shape)currentShape).EndPointX;
                            this._shapeScriptSvg.TargetEndPointY = ((Shape)currentShape).EndPointY;
                            break;
                        case Types.ReservedShapeNames.Main:
                            mainShapeInfo = shapeInfo;
                            // Only the first SetLineStyle in the main shape's top-level list
                            // counts. One nested inside an if/else section is not an element of
                            // this list.
                            var setLineStyle = ((Shape)currentShape).Instructions.List.OfType<SetLineStyle>().FirstOrDefault();
                            if (setLineStyle != null)
                            { 
                                this.LineStyleToSvg(setLineStyle.LineStyle, out var styleString, out var styleFilter);
                                _shapeScriptSvg.ConnectorLineStyle = styleString;
                                _shapeScriptSvg.ConnectorLineFilter = styleFilter;
                                // A filtered line style (the double style) replaces the dash style
                                // with a fixed width of 4. This matches StrokeStyleToSvg, which
                                // also forces width 4 when a filter is used.
                                if (!string.IsNullOrEmpty(styleFilter))
                                {
                                    _shapeScriptSvg.ConnectorLineStyle = "stroke-width:4;";
                                }
                            }
                            break;
                    }
                    // Interfaces on logical diagrams are shifted by 50. The value is added to the
                    // Y translation only; for example, a RealPosition.Y of 20 becomes 70.
                    var xadjust = _umlElement.DiagramType == DiagramTypes.Logical && _umlElement.UmlType == AllUmlTypes.Interface ? 50 : 0;
                    var yadjust = shapeInfo.RealPosition.Y + xadjust;
                    // The group is moved to the shape's computed real position, so its children
                    // draw relative to it.
                    shapeElement.Add(new XAttribute("transform", Format("translate({0}, {1})", Utils.ToValidSvgDecimal(shapeInfo.RealPosition.X), Utils.ToValidSvgDecimal(yadjust))));
                    xmlElement.Add(shapeElement);
                }
            }

            // find out whether a DefaultFillColor has been set in the ShapeScript
            if (mainShapeInfo != null && _compiledShapeScript.Shapes.TryGetValue("main", out var mainShapeCode))
            {
                // FindIndex searches only the main shape's top-level instructions and returns -1
                // when there is no DrawNativeShape.
                var drawNativeShape = mainShapeCode.Instructions.List.FindIndex(i => i is DrawNativeShape);
                if (drawNativeShape > 0)
                {
                    // The fill colour left on the main shape's state after its instructions ran is
                    // reported as the native shape fill.
                    var oldColor = mainShapeInfo.FillColor;
                    _shapeScriptSvg.NativeShapeFillColor = oldColor;
                }
                mainShapeInfo.Dispose();
            }

            // DrawNativeShape is also set when no shape has ShapeType.Shape, for example a script
            // made only of decorations; All is true for an empty collection as well. The |= keeps
            // a true value set earlier by a DrawNativeShape instruction.
            _shapeScriptSvg.DrawNativeShape |= _compiledShapeScript.Shapes.Values.All(s => s.ShapeType != Types.ShapeType.Shape);

            _shapeScriptSvg.SvgElement = xmlElement;
            return _shapeScriptSvg;
        }

        private string ShapeId(string shapeName)
        {
            // Example: Guid g1 and shape name main give the id g1__main.
            return _umlElement.Guid + "__" + shapeName;
        }

        private XElement GenerateShape(ShapeInformation shapeInfo)
        {
            // One group per shape. The main-shape class is added only for the shape named main on
            // nodes. A null content argument is ignored by XElement, so other groups get no class.
            var g = new XElement("g"
                                    , new XAttribute("id", ShapeId(shapeInfo.Shape.Name))
                                    , (_isEdge || shapeInfo.Shape.Name != "main") ? null : new XAttribute("class", "main-shape"));

            // The IsEnabled check avoids building the ToString text when trace logging is off.
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                _logger.LogTrace(shapeInfo.Shape.ToString());
            }
            foreach (var instruction in shapeInfo.Shape.Instructions.List)
            {
                GenerateInstruction(instruction, shapeInfo, g);
            }

            // The printed text is added after all drawing elements, so it comes later in document
            // order and SVG paints it on top.
            shapeInfo.PrintedTextToSvg(g);

            return g;
        }

        /// <summary>
        /// Returns true only when a Return instruction is reached. That stops the remaining
        /// instructions of the enclosing if/else lists up the recursion. GenerateShape ignores the
        /// return value, so its own loop carries on with the next top-level instruction.
        /// </summary>
        private bool GenerateInstruction(Instruction instruction, ShapeInformation shapeInfo, XElement xOwner)
        {
            var name = instruction.GetType().Name;
            if (_logger.IsEnabled(LogLevel.Trace))
            {
                _logger.LogTrace(instruction.ToString());
            }
            // Return and IfElseSection are matched by type name. Drawing methods are matched by a
            // type test.
            switch (name)
            {
                case "Return":
                    return true;
                case "IfElseSection":
                    {
                        var ifElseSection = (IfElseSection)instruction;
                        // The condition is evaluated against the shape state as it stands at this
                        // point, for example the current pen width.
                        if (EvaluateQuery<bool>(ifElseSection.QueryExpression, shapeInfo))
                        {
                            foreach (var i in ifElseSection.TrueSection.List)
                            {
                                if (GenerateInstruction(i, shapeInfo, xOwner))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // The else branch is optional; when the condition is false and there
                            // is no else, nothing runs.
                            if (ifElseSection.ElseSection != null)
                            {
                                foreach (var i in ifElseSection.ElseSection.List)
                                {
                                    if (GenerateInstruction(i, shapeInfo, xOwner))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // This type pattern catches every subclass of DrawingMethod.
                case var _ when (instruction is DrawingMethod drawingMethod):
                    GenerateDrawingMethod(drawingMethod, shapeInfo, xOwner);
                    break;
                // Any other instruction type throws SvgGeneratorException, which ends Generate for
                // this element.
                default:
                    var message = Format("Unhandled Instruction {0}.", name);
                    throw new SvgGeneratorException(message);
            }

            return false;
        }

        /// <summary>
        /// Resolves a script query to a value from the drawing parameters, the current shape state
        /// or the UML element, then converts it to T. A query type not listed here is logged as an
        /// error and yields default(T), for example false for a condition.
        /// </summary>
        private T EvaluateQuery<T>(QueryExpression queryExpression, ShapeInformation shapeInfo)
        {
            // Boxed default of T, so the unhandled case still has a value to convert.
            object queryResult = default(T);

            switch (queryExpression)
            {
                case GetDefaultFillColor:
                    queryResult = _drawingParameters.FillColor;
                    break;
                case GetDefaultLineColor:
                    queryResult = _drawingParameters.PenColor;
                    break;
                case GetUserFillColor:
                // A status colour query gives the same value as the user fill colour: the fill
                // colour from the drawing parameters.
                case GetStatusColor:
                    queryResult = _drawingParameters.FillColor;
                    break;
                case GetUserBorderColor:
                    queryResult = _drawingParameters.PenColor;
                    break;
                case GetUserFontColor:
                    queryResult = shapeInfo.FontColor;
                    break;
                case GetUserPenSize:
                    queryResult = shapeInfo.PenWidth;
                    break;
                case HasTag hasTag:
                    queryResult = _umlElement.HasTag(hasTag.TagName, hasTag.TagValue);
                    break;
                case HasProperty hasProperty:
                    queryResult = _umlElement.HasProperty(hasProperty.PropertyName, hasProperty.PropertyValue);
                    break;
                default:
                    string message = Format("Unhandled Instruction {0}.", queryExpression.GetType().Name);
                    _logger.LogError(message);
                    break;
            }

            if (_logger.IsEnabled(LogLevel.Trace))
            {
                _logger.LogTrace(queryExpression + ": QueryResult=" + queryResult);
            }

            // A value already of type T passes through Convert.ChangeType unchanged. Values of
            // other types must be convertible, or this throws.
            return (T)Convert.ChangeType(queryResult, typeof(T));
        }

        /// <summary>
        /// Every if below is tested in turn, so an instruction matching several types runs each
        /// matching block. An ArcTo reaches the Arc block, and a RoundRect reaches the Rectangle
        /// block.
        /// </summary>
        private void GenerateDrawingMethod(DrawingMethod drawingMethod, ShapeInformation shapeInfo, XElement xOwner)
        {
            if (drawingMethod is AddSubShape subShape)
            {
                var shape = shapeInfo.Shape.GetSubShape(subShape.ShapeName);
                // A sub-shape with zero preferred width or height is skipped entirely, text
                // included. Negative sizes are not skipped.
                if (shape.PreferredWidth != 0 && shape.PreferredHeight != 0)
                {
                    // The sub-shape's state is derived from the parent's state and recorded in the
                    // parent's ShapeInfos list.
                    var subShapeInfo = new ShapeInformation(shape, shapeInfo, subShape, _drawingParameters);
                    shapeInfo.ShapeInfos.Add(subShapeInfo);
                    // This recurses: the sub-shape's instructions build their own group, which is
                    // nested inside the owner and translated to the sub-shape's real position.
                    XElement shapeElement = GenerateShape(subShapeInfo);
                    shapeElement.Add(new XAttribute("transform", Format("translate({0}, {1})"
                                                                        , Utils.ToValidSvgDecimal(subShapeInfo.RealPosition.X)
                                                                        , Utils.ToValidSvgDecimal(subShapeInfo.RealPosition.Y))));
                    xOwner.Add(shapeElement);
                }
            }

            if (drawingMethod is Arc arc)
            {
                // ArcToSvg itself decides whether to queue the arc or draw it, depending on
                // whether a path is open.
                ArcToSvg(arc, shapeInfo, xOwner);
            }

            if (drawingMethod is BezierTo bezier)
            {
                // While a path is open, drawing methods are only queued, and PathToSvg replays
                // them later when the path is filled or stroked.
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    // A standalone curve starts at the cursor, and the cursor then moves to its
                    // end point so the next segment can continue from there.
                    BezierToSvg(bezier, shapeInfo, xOwner, true);
                    shapeInfo.CursorPos = new Position(bezier.EndPointX, bezier.EndPointY);
                }
            }

            if (drawingMethod is DrawComposedDiagram)
            {
                // The result flags here are only ever set to true; nothing in this class resets
                // them.
                this._shapeScriptSvg.DrawComposedDiagram = true;
            }

            if (drawingMethod is DrawNativeShape)
            {
                this._shapeScriptSvg.DrawNativeShape = true;
            }

            if (drawingMethod is DrawParentShape)
            {
                this._shapeScriptSvg.DrawParentShape = true;
            }

            if (drawingMethod is Ellipse ellipse)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    EllipseToSvg(ellipse, shapeInfo, xOwner, true);
                }
            }

            if (drawingMethod is EndPath)
            {
                // Ends the path state on the shape information without emitting anything.
                shapeInfo.EndPath();
            }

            if (drawingMethod is FillAndStrokePath)
            {
                // Closes the path state, replays the queued methods with closing enabled, and puts
                // a stroke and fill style on the returned group.
                shapeInfo.ClosePath();
                var svg = PathToSvg(shapeInfo, xOwner, true);
                svg.Add(StrokeStyleToSvg(shapeInfo, true));
            }

            if (drawingMethod is FillPath)
            {
                shapeInfo.ClosePath();
                var svg = PathToSvg(shapeInfo, xOwner, true);
                // Fill-only style with no stroke properties. An empty fill colour becomes inherit.
                svg.Add(new XAttribute("style", Format("fill:{0}; ", shapeInfo.FillColor == SKColors.Empty ? "inherit" : shapeInfo.FillColor.ToStringHex())));
            }

            if (drawingMethod is HideLabel hideLabel)
            {
                this._shapeScriptSvg.HideLabel = hideLabel.Label;
            }

            if (drawingMethod is Image image)
            {
                ImageToSvg(image, shapeInfo, xOwner);
            }

            if (drawingMethod is LineTo lineTo)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    // A standalone line runs from the cursor to the target. The cursor is then
                    // moved so consecutive LineTo calls form a chain.
                    var to = new Position(lineTo.X, lineTo.Y);
                    LineToSvg(to, shapeInfo, xOwner, true);
                    shapeInfo.CursorPos = to;
                }
            }

            if (drawingMethod is MoveTo moveTo)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    // Outside a path, MoveTo only moves the cursor and draws nothing.
                    shapeInfo.CursorPos = new Position(moveTo.X, moveTo.Y);
                }
            }

            if (drawingMethod is Polygon polygon)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    PolygonToSvg(polygon, shapeInfo, xOwner, true);
                }
            }

            if (drawingMethod is PrintIfDefined printIfDefined)
            {
                // If the property is defined, the true text is printed, otherwise the false text.
                // Macros are expanded either way, and neither a line break nor wrapping is
                // requested.
                var text = _umlElement.HasProperty(printIfDefined.PropertyName) ? ReplaceTextMacros(printIfDefined.TruePart) : ReplaceTextMacros(printIfDefined.FalsePart);
                shapeInfo.AddPrint(text, false, false);
            }

            if (drawingMethod is Print print)
            {
                // The line-break and wrap flags are set when the instruction is a PrintLn or
                // PrintWrapped instance.
                var replacedText = ReplaceTextMacros(print.Text);
                shapeInfo.AddPrint(replacedText, drawingMethod is PrintLn, drawingMethod is PrintWrapped);
            }

            if (drawingMethod is Rectangle rectangle)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    RectangleToSvg(rectangle, shapeInfo, xOwner, true);
                }
            }

            if (drawingMethod is SetDefaultColors)
            {
                shapeInfo.SetDefaultColor();
            }

            if (drawingMethod is SetFillColor setFillColor)
            {
                // A literal colour is used unless the instruction carries a query, in which case
                // the query result is used.
                shapeInfo.FillColor = setFillColor.QueryColor == null ? setFillColor.Color : EvaluateQuery<SKColor>(setFillColor.QueryColor, shapeInfo);
            }

            // SetFixedRegion is ignored entirely when the element is a graph node.
            if (drawingMethod is SetFixedRegion fixedRegion && !_umlElement.IsGraphNode)
            {
                if (shapeInfo.IsPathOpen)
                {
                    shapeInfo.CurrentPath.Add(drawingMethod);
                }
                else
                {
                    // SKRect takes left, top, right, bottom, so the start corner is the top-left
                    // and the end corner the bottom-right.
                    shapeInfo.FixedRegion = new SKRect(fixedRegion.XStart, fixedRegion.YStart, fixedRegion.XEnd, fixedRegion.YEnd);
                }
            }

            if (drawingMethod is SetFontColor setFontColor)
            {
                shapeInfo.FontColor = setFontColor.QueryColor == null ? setFontColor.Color : EvaluateQuery<SKColor>(setFontColor.QueryColor, shapeInfo);
            }

            if (drawingMethod is SetLineStyle setLineStyle)
            {
                shapeInfo.LineStyle = setLineStyle.LineStyle;
            }

            if (drawingMethod is SetOrigin setOrigin)
            {
                // Moves this shape's origin relative to the given reference by the offsets.
                shapeInfo.SetOrigin(setOrigin.RelativeTo, setOrigin.XOffset, setOrigin.YOffset);
            }

            if (drawingMethod is SetPen setPen)
            {
                shapeInfo.PenColor = setPen.QueryColor == null ? setPen.Color : EvaluateQuery<SKColor>(setPen.QueryColor, shapeInfo);
                // Colour and width are resolved independently, each from a literal or from its own
                // query.
                shapeInfo.PenWidth = setPen.QueryPenWidth == null ? setPen.PenWidth : EvaluateQuery<int>(setPen.QueryPenWidth, shapeInfo);
            }

            if (drawingMethod is SetPenColor setPenColor)
            {
                shapeInfo.PenColor = setPenColor.QueryColor == null ? setPenColor.Color : EvaluateQuery<SKColor>(setPenColor.QueryColor, shapeInfo);
            }

            if (drawingMethod is SetPenWidth setPenWidth)
            {
                shapeInfo.PenWidth = setPenWidth.QueryPenWidth == null ? setPenWidth.PenWidth : EvaluateQuery<int>(setPenWidth.QueryPenWidth, shapeInfo);
            }

            if (drawingMethod is ShowLabel showLabel)
            {
                _shapeScriptSvg.HideLabel = showLabel.Label;
            }

            if (drawingMethod is StartCloudPath startCloudPath)
            {
                // Starts cloud mode: while it is active, PathToSvg turns queued segments into key
                // points instead of path commands.
                shapeInfo.StartCloudPath(startCloudPath.PuffWidth, startCloudPath.PuffHeight, startCloudPath.Noise);
            }

            if (drawingMethod is StartPath)
            {
                // Opens a path, so following drawing methods are queued instead of drawn.
                shapeInfo.StartPath();
            }

            if (drawingMethod is StrokePath)
            {
                // Stroking passes false for closing, so no Z is appended, and the style uses
                // fill:none.
                shapeInfo.ClosePath();
                var svg = PathToSvg(shapeInfo, xOwner, false);
                svg.Add(StrokeStyleToSvg(shapeInfo, false));
            }
        }

        /// <summary>
        /// Maps a line style to a CSS dash pattern or to a filter reference. Dash gives
        /// stroke-dasharray:7 4, meaning 7 units drawn and 4 left blank. Double gives
        /// url(#doubleStroke), which points to an element with that id in the surrounding SVG
        /// document. Unknown values log a warning and leave both outputs empty.
        /// </summary>
        private void LineStyleToSvg(Types.LineStyle lineStyle, out string style, out string filter)
        {
            style = "";
            filter = "";
            switch (lineStyle)
            {
                case Types.LineStyle.Dash:
                    style = "stroke-dasharray:7 4;";
                    break;
                case Types.LineStyle.Dot:
                    style = "stroke-dasharray:2;";
                    break;
                case Types.LineStyle.Dashdot:
                    style = "stroke-dasharray:7 4 2 4;";
                    break;
                case Types.LineStyle.Dashdotdot:
                    style = "stroke-dasharray:7 4 2 4 2 4;";
                    break;
                case Types.LineStyle.Double:
                    filter = "url(#doubleStroke)";
                    break;
                case Types.LineStyle.Solid:
                    style = "";
                    break;
                default:
                    _logger.LogWarning("Unsupported LineStyle value: " + lineStyle);
                    break;
            }
        }

        private static string FillStyleToSvg(ShapeInformation shapeInfo)
        {
            // An empty colour becomes inherit, so the fill comes from an enclosing element.
            return Format("fill:{0}; ", shapeInfo.FillColor == SKColors.Empty ? "inherit" : shapeInfo.FillColor.ToStringHex());
        }

        /// <summary>
        /// Builds the attributes that style a stroke. The filter attribute is added only for
        /// filtered line styles, and the style attribute is always added. Example: a double line
        /// style with pen width 1 gives a filter attribute and a style with stroke-width:4.
        /// </summary>
        private List<XAttribute> StrokeStyleToSvg(ShapeInformation shapeInfo, bool includeFill)
        {
            var penWidth = shapeInfo.PenWidth;
            LineStyleToSvg(shapeInfo.LineStyle, out var lineStyle, out var filter);
            var xAttribute = new List<XAttribute>();
            if (!string.IsNullOrEmpty(filter))
            {
                xAttribute.Add(new XAttribute("filter", filter));
                penWidth = 4;
            }

            var strokeColor = shapeInfo.PenColor == SKColors.Empty ? "inherit" : shapeInfo.PenColor.ToStringHex();
            // A pen width of zero or below falls back to inherit.
            var width = penWidth > 0 ? penWidth.ToString() : "inherit";
            // Open figures such as lines, curves and arcs pass false, so they get fill:none and
            // are not filled.
            var fillStyle = includeFill ? FillStyleToSvg(shapeInfo) : "fill:none";
            xAttribute.Add(new XAttribute("style", $"stroke:{strokeColor}; stroke-width:{width}; {lineStyle} {fillStyle}"));
            return xAttribute;
        }

        private void RectangleToSvg(Rectangle rectangle, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            // Width and height are differences of converted corners, so a Right smaller than Left
            // gives a negative width.
            var rectElement = new XElement("rect"
                                            , new XAttribute("x", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(rectangle.Left)))
                                            , new XAttribute("y", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(rectangle.Top)))
                                            , new XAttribute("width", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(rectangle.Right) - shapeInfo.RelativeToRealX(rectangle.Left)))
                                            ,
                                            new XAttribute("height",
                                                Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(rectangle.Bottom) - shapeInfo.RelativeToRealY(rectangle.Top))));
            if (rectangle is RoundRect roundRect)
            {
                // Corner radii are divided by 10 for decorations and by 3 otherwise, without
                // coordinate conversion. Example: an AbsCornerWidth of 30 gives rx 3 on a
                // decoration and rx 10 elsewhere.
                rectElement.Add(new XAttribute("rx", roundRect.AbsCornerWidth / (shapeInfo.Shape.ShapeType == Types.ShapeType.Decoration ? 10f : 3f)),
                    new XAttribute("ry", roundRect.AbsCornerHeight / (shapeInfo.Shape.ShapeType == Types.ShapeType.Decoration ? 10f : 3f)));
            }

            if (includeStyle)
            {
                rectElement.Add(StrokeStyleToSvg(shapeInfo, true));
            }

            xOwner.Add(rectElement);
        }

        private void ImageToSvg(Image image, ShapeInformation shapeInfo, XElement xOwner)
        {
        }

        /// <summary>
        /// Writes an ellipse; the radii pass through the same X and Y conversions as the center.
        /// </summary>
        private void EllipseToSvg(Ellipse ellipse, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var ellipseElement = new XElement("ellipse"
                                            , new XAttribute("cx", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(ellipse.CenterX)))
                                            , new XAttribute("cy", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(ellipse.CenterY)))
                                            , new XAttribute("rx", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(ellipse.RadiusX)))
                                            , new XAttribute("ry", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(ellipse.RadiusY))));
            if (includeStyle)
            {
                ellipseElement.Add(StrokeStyleToSvg(shapeInfo, true));
            }

            xOwner.Add(ellipseElement);
        }

        private void PolygonToSvg(Polygon polygon, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            var vertexes = GetPolygonPoints(polygon);
            // SVG points format: converted x,y pairs separated by spaces.
            var points = string.Join(" ", vertexes.Select(p => $"{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(p.X))},{Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(p.Y))}"));
            var polygonElement = new XElement("polygon", new XAttribute("points", points));
            if (includeStyle)
            {
                polygonElement.Add(StrokeStyleToSvg(shapeInfo, true));
            }

            xOwner.Add(polygonElement);
        }

        /// <summary>
        /// A standalone path element has no current point, so the curve begins with a move to the
        /// cursor and is followed by one cubic Bezier command to the end point.
        /// </summary>
        private void BezierToSvg(BezierTo bezier, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            //https://developer.mozilla.org/en-US/docs/Web/SVG/Tutorial/Paths
            var stringPath = Format("M{0},{1} C{2},{3} {4},{5} {6},{7}"
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint1X))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint1Y))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint2X))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint2Y))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.EndPointX))
                                    , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.EndPointY)));
            var element = new XElement("path", new XAttribute("d", stringPath));
            if (includeStyle)
            {
                element.Add(StrokeStyleToSvg(shapeInfo, false));
            }

            xOwner.Add(element);
        }

        private void LineToSvg(Position to, ShapeInformation shapeInfo, XElement xOwner, bool includeStyle)
        {
            // The line starts at the cursor; the caller updates the cursor afterwards.
            var lineToElement = new XElement("line"
                                            , new XAttribute("x1", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X)))
                                            , new XAttribute("y1", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y)))
                                            , new XAttribute("x2", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(to.X)))
                                            , new XAttribute("y2", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(to.Y))));
            if (includeStyle)
            {
                lineToElement.Add(StrokeStyleToSvg(shapeInfo, false));
            }

            xOwner.Add(lineToElement);
        }

        /// <summary>
        /// Builds an SVG elliptical arc command, started by M or by L at the cursor. The large-arc
        /// and sweep flags are written as 0 or 1. The stroke style has no fill.
        /// </summary>
        private XElement ArcToSvgInternal(double radiusX, double radiusY, double rotation, bool largeArc, bool sweep
                                            , Position to, ShapeInformation shapeInfo, bool lineInsteadOfMove)
        {
            //https://developer.mozilla.org/en-US/docs/Web/SVG/Tutorial/Paths
            var path = Format("{9}{0},{1} A{2},{3} {4} {5} {6} {7},{8}"
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(shapeInfo.CursorPos.X))
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(shapeInfo.CursorPos.Y))
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(radiusX))
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(radiusY))
                            , rotation
                            , largeArc ? "1" : "0"
                            , sweep ? "1" : "0"
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(to.X))
                            , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(to.Y))
                            , lineInsteadOfMove ? "L" : "M");
            // The element has a stroke style without fill, even when it is later only mined for
            // its d text.
            var element = new XElement("path"
                                        , new XAttribute("d", path)
                                        , StrokeStyleToSvg(shapeInfo, false));
            return element;
        }

        /// <summary>
        /// Draws or queues an arc and returns the element it built. The result is null when the arc
        /// was queued because a path is open.
        /// </summary>
        private XElement ArcToSvg(Arc arc, ShapeInformation shapeInfo, XElement xOwner)
        {
            XElement element = null;

            // The angles of the given start and end points are measured from the center.
            var startAngle = VectorAngle(arc.Center, new Position(arc.StartingPointX, arc.StartingPointY));
            var endAngle = VectorAngle(arc.Center, new Position(arc.EndingPointX, arc.EndingPointY));

            // The start and end points are projected onto the circle of arc.Radius along those
            // angles, so the arc starts and ends on that circle.
            var startPos = PolarToCartesian(arc.Center, arc.Radius, startAngle);
            var endPos = PolarToCartesian(arc.Center, arc.Radius, endAngle);

            // The cursor is moved to the arc start before queuing or drawing, so the arc command
            // begins there.
            shapeInfo.CursorPos = startPos;
            if (shapeInfo.IsPathOpen)
            {
                shapeInfo.CurrentPath.Add(arc);
            }
            else
            {
                // This reduces to startAngle minus endAngle. Example: start 90, end 0 gives 90, a
                // small arc. Start 0, end 90 gives -90, and the negative value selects the large
                // arc.
                var angle = 360 - endAngle - (360 - startAngle);
                var largeArc = angle > 180 || angle < 0;

                // The arc command uses RadiusX and RadiusY, while the end points above come from
                // Radius. The sweep flag is fixed at 0.
                element = ArcToSvgInternal(arc.RadiusX
                                            , arc.RadiusY
                                            , 0
                                            , largeArc
                                            , false
                                            , endPos
                                            , shapeInfo
                                            , xOwner == null && arc is ArcTo);
                // Without an owner, the element is only returned, for the caller to use.
                xOwner?.Add(element);
            }

            // Only ArcTo leaves the cursor at the arc end; a plain Arc leaves it at the start.
            if (arc is ArcTo)
            {
                shapeInfo.CursorPos = endPos;
            }

            return element;
        }

        /// <summary>
        /// Flushes the accumulated path text as one path element and starts a fresh builder, which
        /// is why the builder is passed by ref. An empty builder emits nothing, and Z is appended
        /// only when closing is requested.
        /// </summary>
        private void CloseFreePath(ref StringBuilder sb, XElement xOwner, bool closePath)
        {
            if (sb.Length > 0)
            {
                if (closePath)
                {
                    sb.Append(" Z");
                }
                var xElement = new XElement("path", new XAttribute("d", sb.ToString()));
                xOwner.Add(xElement);
                sb = new StringBuilder();
            }
        }

        /// <summary>
        /// Replays the queued path methods into a new group, which is added to the owner and
        /// returned so the caller can attach the style. Segment methods build one running d string.
        /// Rectangles, ellipses and polygons flush that string and become separate elements. In
        /// cloud mode, the segments instead yield key points that are turned into a chain of Bezier
        /// curves.
        /// </summary>
        private XElement PathToSvg(ShapeInformation shapeInfo, XElement xOwner, bool tryToClose)
        {
            var stringPath = new StringBuilder();
            // Child elements carry no style of their own, so they pick up inherited properties
            // such as fill and stroke from the style the caller puts on this group.
            var xCloud = new XElement("g");

            foreach (var drawingMethod in shapeInfo.CurrentPath)
            {
                if (drawingMethod is SetFixedRegion setFixedRegion)
                {
                    // A queued fixed region is applied now, in sequence with the other replayed
                    // methods.
                    shapeInfo.FixedRegion = new SKRect(setFixedRegion.XStart, setFixedRegion.YStart, setFixedRegion.XEnd, setFixedRegion.YEnd);
                }

                if (drawingMethod is ArcTo arc)
                {
                    // This relies on the path no longer being open after ClosePath. ArcToSvg
                    // builds an element only when IsPathOpen is false.
                    var element = ArcToSvg(arc, shapeInfo, null);
                    if (shapeInfo.Cloud == null)
                    {
                        // Appends the arc's d text, which starts with L and so continues the
                        // running path.
                        stringPath.Append(" ").Append(element.Attribute("d")?.Value);
                    }
                    else
                    {
                        // In cloud mode only the arc's end point, now the cursor, becomes a key
                        // point.
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                    }
                }

                if (drawingMethod is BezierTo bezier)
                {
                    // The cursor is updated in both modes, because later arcs and cloud points
                    // depend on it.
                    shapeInfo.CursorPos = new Position(bezier.EndPointX, bezier.EndPointY);
                    if (shapeInfo.Cloud == null)
                        stringPath.AppendFormat(" C{0},{1} {2},{3} {4},{5}"
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint1X))
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint1Y))
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.ControlPoint2X))
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.ControlPoint2Y))
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(bezier.EndPointX))
                        , Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(bezier.EndPointY)));
                    else
                    {
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                    }
                }

                if (drawingMethod is Ellipse ellipse)
                {
                    // An ellipse ends the current free path, closed when tryToClose is set, and is
                    // emitted as its own element.
                    CloseFreePath(ref stringPath, xCloud, tryToClose);
                    EllipseToSvg(ellipse, shapeInfo, xCloud, false);
                }

                if (drawingMethod is LineTo lineTo)
                {
                    shapeInfo.CursorPos = new Position(lineTo.X, lineTo.Y);
                    if (shapeInfo.Cloud == null)
                        stringPath.AppendFormat(" L{0},{1}", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(lineTo.X)), Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(lineTo.Y)));
                    else
                    {
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                    }
                }

                if (drawingMethod is MoveTo moveTo)
                {
                    shapeInfo.CursorPos = new Position(moveTo.X, moveTo.Y);
                    if (shapeInfo.Cloud == null)
                        stringPath.AppendFormat(" M{0},{1}", Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealX(moveTo.X)), Utils.ToValidSvgDecimal(shapeInfo.RelativeToRealY(moveTo.Y)));
                    else
                    {
                        shapeInfo.Cloud.AddKeyPoint(shapeInfo.RelativeToReal(shapeInfo.CursorPos));
                    }
                }

                if (drawingMethod is Polygon polygon)
                {
                    if (shapeInfo.Cloud == null)
                    {
                        CloseFreePath(ref stringPath, xCloud, tryToClose);
                        PolygonToSvg(polygon, shapeInfo, xCloud, false);
                    }
                    else
                    {
                        // In cloud mode each polygon vertex becomes a key point, converted to real
                        // coordinates.
                        foreach (var vertex in GetPolygonPoints(polygon))
                        {
                            shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(vertex.X), shapeInfo.RelativeToRealY(vertex.Y)));
                        }
                    }
                }

                if (drawingMethod is Rectangle rectangle)
                {
                    if (shapeInfo.Cloud == null)
                    {
                        CloseFreePath(ref stringPath, xCloud, tryToClose);
                        RectangleToSvg(rectangle, shapeInfo, xCloud, false);
                    }
                    else
                    {
                        // The rectangle contributes its four corners and then the first corner
                        // again, so the outline returns to its start.
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Top)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Right), shapeInfo.RelativeToRealY(rectangle.Top)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Right), shapeInfo.RelativeToRealY(rectangle.Bottom)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Bottom)));
                        shapeInfo.Cloud.AddKeyPoint(new Position(shapeInfo.RelativeToRealX(rectangle.Left), shapeInfo.RelativeToRealY(rectangle.Top)));
                    }
                }
            }

            // Flushes whatever free path text remains after the last queued method.
            CloseFreePath(ref stringPath, xCloud, tryToClose);

            // In cloud mode, a new group holding only the cloud path replaces the group built so
            // far, so elements emitted into the earlier group are not kept.
            if (shapeInfo.Cloud != null)
            {
                stringPath = new StringBuilder();
                var first = shapeInfo.Cloud.FirstPoint();
                // The key points were converted when they were added, so the cloud coordinates are
                // written without further conversion.
                stringPath.AppendFormat(" M{0},{1}", Utils.ToValidSvgDecimal(first.X), Utils.ToValidSvgDecimal(first.Y));
                List<CloudPath.Bezier> beziers = shapeInfo.Cloud.CalculateBezier();
                foreach (CloudPath.Bezier bz in beziers)
                {
                    stringPath.AppendFormat(" C{0},{1} {2},{3} {4},{5}"
                                                                , Utils.ToValidSvgDecimal(bz.ControlPoint1.X)
                                                                , Utils.ToValidSvgDecimal(bz.ControlPoint1.Y)
                                                                , Utils.ToValidSvgDecimal(bz.ControlPoint2.X)
                                                                , Utils.ToValidSvgDecimal(bz.ControlPoint2.Y)
                                                                , Utils.ToValidSvgDecimal(bz.To.X)
                                                                , Utils.ToValidSvgDecimal(bz.To.Y));
                }

                xCloud = new XElement("g");
                var path = new XElement("path", new XAttribute("d", stringPath.ToString()));
                xCloud.Add(path);
            }

            // The group is attached to the owner and returned, so the caller can add the style
            // attributes.
            xOwner.Add(xCloud);
            return xCloud;
        }

        /// <summary>
        /// Expands #...# macros. With a TAG: prefix the tag value is used; any other prefix, or
        /// none, looks up a property value. Example: Owner #TAG:owner# becomes Owner followed by
        /// the owner tag's value.
        /// </summary>
        private string ReplaceTextMacros(string text)
        {
            return _textMacros.Replace(text, match => match.Groups[1].Value == "TAG:" ? _umlElement.GetTagValue(match.Groups[2].Value) : _umlElement.GetPropertyValue(match.Groups[2].Value));
        }

        /// <summary>
        /// Group 1 is an optional word prefix including its colon, and group 2 is the name up to
        /// the next #, matched lazily. So #a# and #b# are two separate matches. The compiled regex
        /// is static and shared by all instances.
        /// </summary>
        private static readonly Regex _textMacros = new Regex("#(\\w+:)?(.+?)#", RegexOptions.Compiled);
        #endregion
    }
}

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Text;
using MelteBex.Components.EAShapeScript2Svg.Exceptions;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.EAShapeScript2Svg.CodeDom
{
    internal class CodeElement
    {
        protected readonly ILogger _logger;
        protected readonly ILoggerFactory _loggerFactory;
        /// <summary>
        /// The cache is shared by every instance and every thread, and it holds null for names that
        /// did not resolve, so a failed lookup is not repeated.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Type> _typeDictionary = new ConcurrentDictionary<string, Type>();
        public CodeElement(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<CodeElement>();
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// Maps a script method name to the class of the same name in this namespace and builds it
        /// from the logger factory plus the given parameters.
        /// </summary>
        public CodeElement Create(string methodName, ParameterList parameterList)
        {
            try
            {
                // The name is appended unchanged, so it has to match a class in this namespace
                // (case aside) for the lookup to work.
                var className = "MelteBex.Components.EAShapeScript2Svg.CodeDom." + methodName;
                Type type;
                if (!_typeDictionary.TryGetValue(className, out type))
                {
                    // The lookup ignores case and returns null instead of throwing, so the null
                    // check below handles unknown names.
                    type = Type.GetType(className, false, true);
                    // TryAdd keeps whichever value gets stored first when two threads race, and
                    // both values come from the same lookup anyway.
                    _typeDictionary.TryAdd(className, type);
                }

                if (type == null)
                {
                    string message = string.Format("Handling class of the mathod {0} doesn't exist.", methodName);
                    throw new CodeDomCreationException(message);
                }

                // The logger factory always goes first, followed by the parameters in order, so
                // the target constructor has to accept exactly that sequence; a mismatch fails
                // inside CreateInstance.
                return Activator.CreateInstance(type, parameterList == null ? new object[] { _loggerFactory } : new object[] { _loggerFactory }.Concat(parameterList.Parameters).ToArray())
                            as CodeElement;
            }
            catch (Exception ex)
            {
                string message = string.Format("Create of class implementing Method failed. MethodName: {0}; ParameterList: {1};",
                        methodName, parameterList == null ? "null" : string.Join(",", parameterList.Parameters));
                CodeDomCreationException e = new CodeDomCreationException(message, ex);
                _logger.LogError(message);
                throw e;
            }
        }

        /// <summary>
        /// Builds a debug string from all public properties through reflection, so new properties
        /// show up in it automatically.
        /// </summary>
        public override string ToString()
        {
            Type type = GetType();
            var sb = new StringBuilder(type.Name);
            sb.Append(": ");
            foreach (var prop in type.GetProperties())
            {
                sb.Append(prop.Name).Append("=");
                // A null value is replaced by the text "[null]" before the type checks below, so a
                // null string property is printed as "[null]" inside quotes.
                var propVal = prop.GetValue(this) ?? ("[null]");
                var propType = prop.PropertyType;
                if (propType == typeof(string))
                {
                    string s = propVal.ToString();
                    sb.Append("\"").Append(s == "" ? "[empty]" : s).Append("\"");
                }
                else if (propType.GetInterface("IEnumerable") != null)
                {
                    sb.Append("{").Append(propType.Name).Append("}");
                }
                else if (propType.IsClass)
                {
                    sb.Append("{").Append(propVal).Append("}");
                }
                else
                {
                    sb.Append(propVal);
                }
                sb.Append(" ");
            }
            return sb.ToString();
        }
    }

    internal class Instruction : CodeElement
    {
        public Instruction(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    #region Classes and structs
    #region ShapeScript support types

    // Control structures (not /Enterprise Architect/ API methods)
    internal class IfElseSection : Instruction
    {
        public IfElseSection(ILoggerFactory loggerFactory) : base(loggerFactory) { }
        internal QueryExpression QueryExpression { get; set; }
        internal InstructionList TrueSection { get; set; }
        internal InstructionList ElseSection { get; set; }
    }

    // Return to managed code (host agent)
    internal class Return : Instruction
    {
        public Return(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    // Sequence of instructions (IfElseSection, Return &!RETURN because it is reserved word.
    internal class InstructionList : CodeElement
    {
        public InstructionList(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            List = new System.Collections.Generic.List<Instruction>();
        }
        /// <summary>
        /// The list passed in is kept rather than copied, so later changes to it are visible
        /// through List.
        /// </summary>
        public InstructionList(ILoggerFactory loggerFactory, System.Collections.Generic.List<Instruction> instructions) : base(loggerFactory)
        {
            List = instructions;
        }
        public System.Collections.Generic.List<Instruction> List { get; }
    }
    // Parameters of a method.
    internal class ParameterList : CodeElement
    {
        public ParameterList(ILoggerFactory loggerFactory, System.Collections.Generic.List<object> list) : base(loggerFactory)
        {
            _list = list;
        }
        /// <summary>
        /// Non-string entries and null entries come back as an empty string rather than throwing;
        /// an index out of range still throws.
        /// </summary>
        public string this[int index]
        {
            get { return _list[index] as string ?? ""; }
        }
        /// <summary>
        /// Returns a new array on every call, so writes to it do not reach the list.
        /// </summary>
        public object[] Parameters
        {
            get { return _list.ToArray(); }
        }

        private readonly System.Collections.Generic.List<object> _list;
    }
    #endregion ShapeScript support types

    #region DrawingMethod

    internal class DrawingMethod : Instruction
    {
        public DrawingMethod(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }
    #region Classes

    internal class AddSubShape : DrawingMethod
    {
        /// <summary>
        /// The first parameter is always the shape name. With three or more parameters the second
        /// and third are width and height, and with five or more the fourth and fifth are offsets.
        /// With exactly two parameters the second is an orientation instead.
        /// </summary>
        public AddSubShape(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.ShapeName = parameters[0];
            this.XOffset = 0;
            this.YOffset = 0;
            this.Width = 100;
            this.Height = 100;
            this.Orientation = CodeDom.Types.Orientations.Undefined;
            // The offsets are only read when width and height are present too, because the length
            // check below passes for any count above 2.
            if (parameters.Length > 4)
            {
                this.XOffset = int.Parse(parameters[3]);
                this.YOffset = int.Parse(parameters[4]);
            }
            if (parameters.Length > 2)
            {
                this.Width = int.Parse(parameters[1]);
                this.Height = int.Parse(parameters[2]);
            }
            else if (parameters.Length > 1)
            {
                this.Orientation = (CodeDom.Types.Orientations)Enum.Parse(typeof(CodeDom.Types.Orientations), parameters[1], true);
            }
        }

        public string ShapeName { get; }
        public int Width { get; }

        public int Height { get; }

        public CodeDom.Types.Orientations Orientation { get; }

        public int XOffset { get; }

        public int YOffset { get; }
    }

    /// <summary>
    /// AppendCompartmentTextLit StringExpression - Sets the text of the compartment.
    /// </summary>
    internal class AppendCompartmentText : DrawingMethod
    {
        public AppendCompartmentText(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Text = parameters[0];
        }

        public string Text { get; }
    }

    /// <summary>
    /// Draws an arc, the arc being part of an ellipse bounded by the specified rectangle.
    /// The arc sweeps clockwise.
    /// </summary>
    internal class Arc : DrawingMethod
    {
        public Arc(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Left = int.Parse(parameters[0]);
            this.Top = int.Parse(parameters[1]);
            this.Right = int.Parse(parameters[2]);
            this.Bottom = int.Parse(parameters[3]);
            this.StartingPointX = int.Parse(parameters[4]);
            this.StartingPointY = int.Parse(parameters[5]);
            this.EndingPointX = int.Parse(parameters[6]);
            this.EndingPointY = int.Parse(parameters[7]);
        }
        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }

        public int StartingPointX { get; }

        public int StartingPointY { get; }

        public int EndingPointX { get; }

        public int EndingPointY { get; }

        /// <summary>
        /// Width and Height are not normalised, so a right edge left of the left edge gives a
        /// negative width and negative radii.
        /// </summary>
        public int Width { get { return Right - Left; } }
        public int Height { get { return Bottom - Top; } }
        /// <summary>
        /// The centre is computed in floating point so odd spans keep their half unit, e.g. left 0
        /// and right 5 give a centre x of 2.5.
        /// </summary>
        public CodeDom.Types.Position Center { get { return new CodeDom.Types.Position((Left + Right) / 2.0, (Top + Bottom) / 2.0); } }
        public double RadiusX { get { return Width / 2.0; } }
        public double RadiusY { get { return Height / 2.0; } }
        /// <summary>
        /// Uses the larger of the two radii, e.g. a 100 by 40 box gives radius 50.
        /// </summary>
        public double Radius { get { return Math.Max(RadiusX, RadiusY); } }



    }

    /// <summary>
    ///  Draws an arc and moves the current point to the ending point of the arc.
    /// </summary>
    internal class ArcTo : Arc
    {
        public ArcTo(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory, parameters)
        {

        }
    }

    /// <summary>
    /// Draws a Bezier curve using the specified control points and end point.
    /// </summary>
    internal class BezierTo : DrawingMethod
    {
        public BezierTo(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.ControlPoint1X = int.Parse(parameters[0]);
            this.ControlPoint1Y = int.Parse(parameters[1]);
            this.ControlPoint2X = int.Parse(parameters[2]);
            this.ControlPoint2Y = int.Parse(parameters[3]);
            this.EndPointX = int.Parse(parameters[4]);
            this.EndPointY = int.Parse(parameters[5]);
        }

        public int ControlPoint1X { get; }

        public int ControlPoint1Y { get; }

        public int ControlPoint2X { get; }

        public int ControlPoint2Y { get; }

        public int EndPointX { get; }

        public int EndPointY { get; }
    }

    /// <summary>
    /// Draws Bezier curves segment
    /// </summary>
    internal class PolyBezierTo : BezierTo
    {
        public PolyBezierTo(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory, parameters)
        {
        }
    }

    // Sets the width and height of the shape to a fixed size
    internal class DefSize : DrawingMethod
    {
        public DefSize(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Width = int.Parse(parameters[0]);
            this.Height = int.Parse(parameters[1]);
        }

        public int Width { get; }

        public int Height { get; }
    }

    // Draws the native /Enterprise Architect/ render of the shape
    internal class DrawNativeShape : DrawingMethod
    {
        public DrawNativeShape(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    // Draws the native /Enterprise Architect/ render of the parent composite diagram
    internal class DrawParentShape : DrawingMethod
    {
        public DrawParentShape(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    // Draws the native /Enterprise Architect/ render of the parent composite diagram
    internal class DrawComposedDiagram : DrawingMethod
    {
        public DrawComposedDiagram(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    /// <summary>
    /// Command Ellipse Draws an ellipse bounded by the specified rectangle.
    /// </summary>
    internal class Ellipse : DrawingMethod
    {
        public Ellipse(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Left = int.Parse(parameters[0]);
            this.Top = int.Parse(parameters[1]);
            this.Right = int.Parse(parameters[2]);
            this.Bottom = int.Parse(parameters[3]);
            // Swaps the edges so that left is never greater than right and top never greater than
            // bottom, which keeps the radii below from going negative.
            if (this.Left > this.Right)
            {
                var tmp = this.Left;
                this.Left = this.Right;
                this.Right = tmp;
            }
            if (this.Top > this.Bottom)
            {
                var tmp = this.Top;
                this.Top = this.Bottom;
                this.Bottom = tmp;
            }
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }

        public double RadiusX { get { return (this.Right - this.Left) / 2.0; } }
        public double RadiusY { get { return (this.Bottom - this.Top) / 2.0; } }
        /// <summary>
        /// For left 10 and right 30, RadiusX is 10 and CenterX is 20.
        /// </summary>
        public double CenterX { get { return this.Left + this.RadiusX; } }
        public double CenterY { get { return this.Top + this.RadiusY; } }
    }

    /// <summary>
    /// Closes the figure begun by the most recent StartPath (p. 109) called since the last
    /// EndPath (p. 109) (this is a start/end pair). Connect the ending point of the path to its
    /// starting point.
    /// </summary>
    internal class EndPath : DrawingMethod
    {
        public EndPath(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    /// <summary>
    /// Fill and draw the outline of the current path with the current brushes using the
    /// current pen.
    /// </summary>
    internal class FillAndStrokePath : DrawingMethod
    {
        public FillAndStrokePath(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    /// <summary>
    /// FillPath Fills the interior of the current path with the current fill brush. The
    /// path remains active and its state is unchanged.
    /// </summary>
    internal class FillPath : DrawingMethod
    {
        public FillPath(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    /// <summary>
    /// Hides the specified label for this feature. Labels include Element Name, Element
    /// Stereotype, Port Name and Constraint Name.
    /// This command is useful when a Shape Script does not define an Alternative Draw
    /// For. There is at present no way in /Enterprise Architect/ to suppress a default label.
    /// This command does not suppress stereotypes drawn in compartments such as drawn
    /// features and compartment text.
    /// </summary>
    internal class HideLabel : DrawingMethod
    {
        public HideLabel(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Label = (CodeDom.Types.Labels)Enum.Parse(typeof(CodeDom.Types.Labels), parameters[0], true);
        }

        public CodeDom.Types.Labels Label { get; }
    }

    /// <summary>
    /// Draws the image identified by the Image ID expression in the rectangle as defined by
    /// the coordinate parameters. Image ID is a Tagged Value on the shape that has been set
    /// up in the [PROFILE] section of the script; you can also use compartment text for the
    /// Image ID as shown in the second example.
    /// </summary>
    internal class Image : DrawingMethod
    {
        public Image(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.ImageId = parameters[0];
            this.Left = int.Parse(parameters[1]);
            this.Top = int.Parse(parameters[2]);
            this.Right = int.Parse(parameters[3]);
            this.Bottom = int.Parse(parameters[4]);
        }

        public string ImageId { get; }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }

    /// <summary>
    /// Draws a line from the current position to the specified point
    /// </summary>
    internal class LineTo : DrawingMethod
    {
        public LineTo(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.X = int.Parse(parameters[0]);
            this.Y = int.Parse(parameters[1]);
        }

        public int X { get; }

        public int Y { get; }
    }

    /// <summary>
    /// Moves the current position to the specified point
    /// </summary>
    internal class MoveTo : DrawingMethod
    {
        public MoveTo(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.X = int.Parse(parameters[0]);
            this.Y = int.Parse(parameters[1]);
        }

        public int X { get; }

        public int Y { get; }
    }


    /// <summary>
    /// Draws a regular polygon, which is, a geometric figure, which has a number of equal
    /// sides.
    /// </summary>
    internal class Polygon : DrawingMethod
    {
        public Polygon(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.CenterX = int.Parse(parameters[0]);
            this.CenterY = int.Parse(parameters[1]);
            this.NumberOfSides = int.Parse(parameters[2]);
            this.Radius = int.Parse(parameters[3]);
            // Only the rotation may have a fractional part; the other parameters parse as whole
            // numbers and throw on decimals.
            this.Rotation = double.Parse(parameters[4]);
        }

        public int CenterX { get; }

        public int CenterY { get; }

        public int NumberOfSides { get; }

        public int Radius { get; }

        public double Rotation { get; }
    }

    /// <summary>
    /// Print StringExpression - Displays the string text in a view box. The text is
    /// not wrapped if the line is too long.
    /// </summary>
    internal class Print : DrawingMethod
    {
        public Print(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Text = parameters[0];
        }
        public string Text { get; }
    }

    /// <summary>
    /// PrintIfDefined BooleanExpression,StringExpression "ON", StringExpression "OFF" - Displays the string expressions in a view box.
    /// </summary>
    internal class PrintIfDefined : DrawingMethod
    {
        public PrintIfDefined(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.PropertyName = parameters[0];
            this.TruePart = parameters[1];
            // The text for the false case is optional and defaults to an empty string.
            this.FalsePart = parameters.Length > 2 ? parameters[2] : "";
        }

        public string PropertyName { get; }

        public string TruePart { get; }

        public string FalsePart { get; }

    }

    /// <summary>
    /// PrintLn StringExpression - Displays the string text in a view box. The text is
    /// not wrapped even if the line is too long.
    /// </summary>
    internal class PrintLn : Print
    {
        public PrintLn(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory, parameters)
        {

        }
    }

    /// <summary>
    /// PrintWrapped StringExpression - Displays the string text in a view box. The text is
    /// wrapped if the line is too long.
    /// </summary>
    internal class PrintWrapped : Print
    {
        public PrintWrapped(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory, parameters)
        {

        }
    }

    /// <summary>
    /// Draws a rectangle.
    /// </summary>
    internal class Rectangle : DrawingMethod
    {
        public Rectangle(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Left = int.Parse(parameters[0]);
            this.Top = int.Parse(parameters[1]);
            this.Right = int.Parse(parameters[2]);
            this.Bottom = int.Parse(parameters[3]);
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }

    /// <summary>
    /// Draws a rounded rectangle.
    /// </summary>
    internal class RoundRect : Rectangle
    {
        public RoundRect(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory, parameters)
        {
            // The first four parameters are already taken by the Rectangle constructor; the corner
            // sizes come fifth and sixth.
            this.AbsCornerWidth = int.Parse(parameters[4]);
            this.AbsCornerHeight = int.Parse(parameters[5]);
        }

        public int AbsCornerWidth { get; }

        public int AbsCornerHeight { get; }
    }

    /// <summary>
    /// SetCompartmentName StringExpression - Changes the compartment name to the literal string
    /// specified.
    /// </summary>
    internal class SetCompartmentName : DrawingMethod
    {
        public SetCompartmentName(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.CompartmentName = parameters[0];
        }

        public string CompartmentName { get; }
    }

    /// <summary>
    /// Sets the current pen and brush to the user defined default colours.
    /// </summary>
    internal class SetDefaultColors : DrawingMethod
    {
        public SetDefaultColors(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// SetFillColor IntLiteral,IntLiteral,IntLiteral - Sets the brush to the RGB color
    /// defined by the three integers.
    /// or
    /// SetFillColor QueryColor
    /// </summary>
    internal class SetFillColor : DrawingMethod
    {
        /// <summary>
        /// Each channel has to fit a byte, 0 to 255; any value outside that range makes byte.Parse
        /// throw.
        /// </summary>
        public SetFillColor(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
        }

        /// <summary>
        /// With a query colour, Color stays at its default value, so renderers have to check
        /// QueryColor first.
        /// </summary>
        public SetFillColor(ILoggerFactory loggerFactory, QueryExpression queryColor) : base(loggerFactory)
        {
            this.QueryColor = queryColor;
        }

        public SkiaSharp.SKColor Color { get; }

        public QueryExpression QueryColor { get; }
    }

    /// <summary>
    /// SetFixedRegion IntLiteral,IntLiteral,IntLiteral,IntLiteral - The SetFixedRegion
    /// command is intended to be used at the start of the Shape Script. It specifies
    /// a rectangle within which the drawing must fit. The parameters are left, top,
    /// right, bottom (see Figure 6-1 'The bounds of a Shape Script Element'). It is
    /// important to set this command otherwise the drawn feature may cover other features.
    /// Common SVG Validation Issue: There may be an issue in the generated SVG when drawing
    /// Images. It's a case where the image calculation in the script create negative coordinates.
    /// </summary>
    internal class SetFixedRegion : DrawingMethod
    {
        public SetFixedRegion(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.XStart = int.Parse(parameters[0]);
            this.YStart = int.Parse(parameters[1]);
            this.XEnd = int.Parse(parameters[2]);
            this.YEnd = int.Parse(parameters[3]);
        }

        public int XStart { get; }

        public int YStart { get; }

        public int XEnd { get; }

        public int YEnd { get; }
    }

    /// <summary>
    /// SetFontColor IntLiteral,IntLiteral,IntLiteral - Sets the brush to the RGB color
    /// defined by the three integers.
    /// or
    /// SetFontColor QueryColor
    /// </summary>
    internal class SetFontColor : DrawingMethod
    {
        public SetFontColor(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
        }

        public SetFontColor(ILoggerFactory loggerFactory, QueryExpression queryColor) : base(loggerFactory)
        {
            this.QueryColor = queryColor;
        }

        public SkiaSharp.SKColor Color { get; }

        public QueryExpression QueryColor { get; }
    }

    /// <summary>
    /// SetLineStyle LineStyle - Sets the line style.
    /// Current LineStyle values:
    /// NORMAL Normal (default) line display.
    /// DOTS Dotted line display.
    /// </summary>
    internal class SetLineStyle : DrawingMethod
    {
        public SetLineStyle(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.LineStyle = (CodeDom.Types.LineStyle)Enum.Parse(typeof(CodeDom.Types.LineStyle), parameters[0], true);
        }

        public CodeDom.Types.LineStyle LineStyle { get; }
    }

    /// <summary>
    /// SetOrigin Orientation,IntLiteral,IntLiteral - Defines a point that is the newly
    /// calculated origin point for the shape.
    /// </summary>
    internal class SetOrigin : DrawingMethod
    {
        public SetOrigin(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.RelativeTo = (CodeDom.Types.Orientations)Enum.Parse(typeof(CodeDom.Types.Orientations), parameters[0], true);
            this.XOffset = int.Parse(parameters[1]);
            this.YOffset = int.Parse(parameters[2]);
        }
        public CodeDom.Types.Orientations RelativeTo { get; }

        public int XOffset { get; }

        public int YOffset { get; }
    }

    /// <summary>
    /// SetPen IntLiteral,IntLiteral,IntLiteral[,IntLiteral] - Using four parameters,
    /// these define the red-green-blue (RGB) color and the pen thickness. Using three
    /// parameters, this defines the color as RGB and the pen thickness defaults to 1.
    /// or
    /// SetPen QueryColor,IntLiteral - Using two parameters, define the query color
    /// and the pen thickness.
    /// or
    /// SetPen IntLiteral,IntLiteral,IntLiteral,QueryPenWidth - Using four parameters,
    /// RGB color and the QueryPenWidth.
    /// or
    /// SetPen QueryColor,QueryPenWidth - Using two parameters, the QueryColor and the
    /// QueryPenWidth.
    /// </summary>
    internal class SetPen : DrawingMethod
    {
        /// <summary>
        /// Takes an already built colour, unlike the other overloads, which parse their text.
        /// </summary>
        public SetPen(ILoggerFactory loggerFactory, SkiaSharp.SKColor color, int penWidth) : base(loggerFactory)
        {
            this.Color = color;
            this.PenWidth = penWidth;
        }

        public SetPen(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
            // Three parameters mean the pen width falls back to 1.
            this.PenWidth = 1;
        }

        public SetPen(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr, string penWidthStr) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
            this.PenWidth = int.Parse(penWidthStr);
        }

        public SetPen(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr, QueryExpression queryPenWidth) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
            // PenWidth stays at 0 here; the width comes from the query.
            this.QueryPenWidth = queryPenWidth;
        }

        /// <summary>
        /// Color stays at its default value here; the colour comes from the query.
        /// </summary>
        public SetPen(ILoggerFactory loggerFactory, QueryExpression queryColor, string penWidthStr) : base(loggerFactory)
        {
            this.QueryColor = queryColor;
            this.PenWidth = int.Parse(penWidthStr);
        }

        public SetPen(ILoggerFactory loggerFactory, QueryExpression queryColor, QueryExpression queryPenWidth) : base(loggerFactory)
        {
            this.QueryColor = queryColor;
            this.QueryPenWidth = queryPenWidth;
        }

        public SkiaSharp.SKColor Color { get; }

        public int PenWidth { get; }

        public QueryExpression QueryColor { get; }

        public QueryExpression QueryPenWidth { get; }
    }

    /// <summary>
    /// SetPenColor IntLiteral,IntLiteral,IntLiteral - Sees the pen to the RGB color
    /// defined by the three integers.
    /// or
    /// SetPenColor QueryColor
    /// </summary>
    internal class SetPenColor : DrawingMethod
    {
        public SetPenColor(ILoggerFactory loggerFactory, string redStr, string greenStr, string blueStr) : base(loggerFactory)
        {
            byte red = byte.Parse(redStr);
            byte green = byte.Parse(greenStr);
            byte blue = byte.Parse(blueStr);

            this.Color = new SkiaSharp.SKColor(red, green, blue);
        }

        public SetPenColor(ILoggerFactory loggerFactory, QueryExpression queryColor) : base(loggerFactory)
        {
            this.QueryColor = queryColor;
        }

        public SkiaSharp.SKColor Color { get; }

        public QueryExpression QueryColor { get; }
    }

    /// <summary>
    /// SetPenWidth IntLiteral - Sets the pen widthand or style for all line drawing
    /// routines. Thisis measured inpixels.
    /// or
    /// SetPenWidth QueryPenWidth Sets the pen width using a system query.
    /// Example matching QueryPenWidth output: SetPenWidth GetUserPenSize
    /// As an example of how this works, the query GetUserPenSize returns the pen size
    /// selected for the feature. This method can change the default line drawing method
    /// for the feature.
    /// </summary>
    internal class SetPenWidth : DrawingMethod
    {
        public SetPenWidth(ILoggerFactory loggerFactory, string penWidthStr) : base(loggerFactory)
        {
            this.PenWidth = int.Parse(penWidthStr);
        }

        /// <summary>
        /// PenWidth stays at 0 when a query supplies the width.
        /// </summary>
        public SetPenWidth(ILoggerFactory loggerFactory, QueryExpression queryPenWidth) : base(loggerFactory)
        {
            this.QueryPenWidth = queryPenWidth;
        }

        public int PenWidth { get; }

        public QueryExpression QueryPenWidth { get; }
    }

    /// <summary>
    /// ShowLabel LabelType - Shows the specified label for this feature. Labels include
    /// Element Name, Element Stereotype, Port Name and Constraint Name.
    /// </summary>
    internal class ShowLabel : DrawingMethod
    {
        public ShowLabel(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.Label = (CodeDom.Types.Labels)Enum.Parse(typeof(CodeDom.Types.Labels), parameters[0], true);
        }

        public CodeDom.Types.Labels Label { get; }
    }

    /// <summary>
    /// Starts a new figure for the current path, with the puffiness specified by puffWidth,
    /// puffHeight and noise (erraticness of shape consistency).
    /// </summary>
    internal class StartCloudPath : DrawingMethod
    {
        public StartCloudPath(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            // Any trailing parameter that is missing takes its default: width 30, height 15, noise
            // 1.
            this.PuffWidth = parameters.Length > 0 ? double.Parse(parameters[0]) : 30;
            this.PuffHeight = parameters.Length > 1 ? double.Parse(parameters[1]) : 15;
            this.Noise = parameters.Length > 2 ? double.Parse(parameters[2]) : 1;
        }

        public double PuffWidth { get; }

        public double PuffHeight { get; }

        public double Noise { get; }
    }

    /// <summary>
    /// Starts a new figure for the current path. The path defines the shape of the feature.
    /// </summary>
    internal class StartPath : DrawingMethod
    {
        public StartPath(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }

    /// <summary>
    /// Outlines the current path with the current pen.
    /// </summary>
    internal class StrokePath : DrawingMethod
    {
        public StrokePath(ILoggerFactory loggerFactory) : base(loggerFactory) { }
    }
    #endregion DrawingMethod
    #endregion Classes and structs
    #region QueryExpression
    // system colors may vary! Use of these is not desirable

    internal class QueryExpression : CodeElement
    {
        public QueryExpression(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetDefaultFillColor is a function that returns the default fill colour from the current Shape Script.
    /// </summary>
    internal class GetDefaultFillColor : QueryExpression
    {
        public GetDefaultFillColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetDefaultLineColor is a function that returns the default border colour from the current Shape Script.
    /// </summary>
    internal class GetDefaultLineColor : QueryExpression
    {
        public GetDefaultLineColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetUserFillColor returns the Default fill colour as specified in Project
    /// Management | Options | Browse/Diagram Colors/Fill (New Elements), even if the
    /// user has overridden this setting at design time.
    /// </summary>
    internal class GetUserFillColor : QueryExpression
    {
        public GetUserFillColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetUserBorderColor returns the Default border colour as specified in Project
    /// Management Options | Browse/Diagram Colors/Border (New Elements), even if the
    /// user has overridden this setting at design time.
    /// </summary>
    internal class GetUserBorderColor : QueryExpression
    {
        public GetUserBorderColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetUserFontColor returns the Default font colour as specified in Project
    /// Management | Options | Diagram Colors/Fonts (New Elements), even if the user
    /// has overridden this setting at design time.
    /// </summary>
    internal class GetUserFontColor : QueryExpression
    {
        public GetUserFontColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// GetUserPenSize returns the Pen size specified in Project Management |
    /// Options|Browse/Diagram Colors/Border (New Elements), even if the user has overridden
    /// this setting at design time.
    /// </summary>
    internal class GetUserPenSize : QueryExpression
    {
        public GetUserPenSize(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// Returns the Backgrounds colour of a ImplementationStatus element. If this is an element
    /// that is not supported, SstatusColor will default to black.
    /// </summary>
    internal class GetStatusColor : QueryExpression
    {
        public GetStatusColor(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
        }
    }

    /// <summary>
    /// HasTag BooleanLiteral,StringLiteral - Compares the current element with the
    /// boolean literal defined. If the (Boolean) status is true then the expression
    /// compares this artifacts stereotype value with the stereotype string literal value
    /// specified. If these two values match then the first part of the if statement
    /// is processed, else if the artifacts stereotype value is not part of the list
    /// the second section of the if statement is executed.
    /// A typical vote Shape Script shape might be coded so: If Has Tag False, “A_Vote”.
    /// This will compare the stereotype “A_Vote” with the stereotype value of this element.
    /// If a match is found the statements between the If and the Else statements are
    /// executed. If no match is found the statements between the Else and the End If
    /// statements are executed. Use of the Boolean true compares the last stereotype
    /// of a comma delimited series of stereotypes. Use this value if you want to check
    /// the most specialised stereotype of the artifact. Thisisthedefault.
    /// </summary>
    internal class HasTag : QueryExpression
    {
        public HasTag(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.TagName = parameters[0];
            // TagValue is null rather than empty when only the name is given, so callers can tell
            // the two cases apart.
            this.TagValue = parameters.Length > 1 ? parameters[1] : null;
        }

        public string TagName { get; }

        public string TagValue { get; }
    }

    /// <summary>
    /// HasProperty limitation:
    /// Complex-Types (EA-Enums or 'Enumeration') are not working yet!
    /// HasProperty PropertyName,StringLiteral - Match true if this element has a value
    /// for the supplied property which has a value string containing the supplied
    /// StringLiteral.
    /// </summary>
    internal class HasProperty : QueryExpression
    {
        public HasProperty(ILoggerFactory loggerFactory, params String[] parameters) : base(loggerFactory)
        {
            this.PropertyName = parameters[0];
            // PropertyValue is null when only the property name is given.
            this.PropertyValue = parameters.Length > 1 ? parameters[1] : null;
        }

        public string PropertyName { get; }

        public string PropertyValue { get; }
    }

    #endregion QueryExpression
    #endregion Classes and structs
}

/*
 * Models a parsed shape script as named shapes, each with an instruction list, nested sub-shapes
 * and a set of drawing attributes. A Shape takes its type and reserved-name role from strings when
 * it is built, then starts with fixed attribute defaults. Sub-shapes are keyed by name ignoring
 * case, and a lookup climbs through the owning shapes when a name is not found locally.
 * SetShapeAttribute uses a reflection table, built once, to find a marked property by name and
 * convert the script's string parameters into that property's type. ShapeScript holds the
 * top-level shapes by name, also ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MelteBex.Components.EAShapeScript2Svg.CodeDom.Types;
using Size = System.Drawing.Size;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.EAShapeScript2Svg.CodeDom
{
    internal class Shape : CodeElement
    {
        public Shape(ILoggerFactory loggerFactory, string name, string shapeType) : base(loggerFactory)
        {
            this.Name = name;
            // Enum.Parse ignores case here but throws when shapeType names no ShapeType member, so
            // an unknown type makes construction fail.
            this.ShapeType = (ShapeType) Enum.Parse(typeof (ShapeType), shapeType, true);
            ReservedShapeNames result;
            // Enum.TryParse also accepts numeric strings, so a shape named "3" becomes
            // ChildElement; any other name that matches no member becomes None.
            this.ReservedShapeName = Enum.TryParse(this.Name, true, out result) ? result : ReservedShapeNames.None;
            this.Instructions = new InstructionList(loggerFactory);
            this.SubShapes = new Dictionary<string, Shape>(StringComparer.InvariantCultureIgnoreCase);

            #region Default attributes

            // These defaults are in place before any SetShapeAttribute call; Dockable,
            // EditableField and Bold are not set here and keep their type defaults (null, Alias,
            // false).
            this.BottomAnchorOffset = new Size(0, 0);
            this.EndPointX = 0;
            this.EndPointY = 0;
            this.FixedAspectRatio = false;
            this.H_Align = HorizontalAlignments.Left;
            this.LayoutType = LayoutTypes.Border;
            this.LeftAnchorOffset = new Size(0, 0);
            this.NoShadow = false;
            this.Orientation = Orientations.Undefined;
            this.PreferredHeight = -100;
            this.PreferredWidth = -100;
            this.RightAnchorOffset = new Size(0, 0);
            this.Rotatable = true;
            this.Scalable = true;
            this.TopAnchorOffset = new Size(0, 0);
            this.V_Align = VerticalAlignments.Top;
            this.NoClip = false;

            #endregion
        }

        public string Name { get; }
        public ReservedShapeNames ReservedShapeName { get; }
        public ShapeType ShapeType { get; }
        public InstructionList Instructions { get; set; }
        public Shape OwningShape { get; set; }
        private Dictionary<string, Shape> SubShapes { get; }

        public void AddSubShape(Shape shapeToAdd)
        {
            // The owner is assigned before the duplicate check, so a rejected shape still reports
            // this shape as its OwningShape.
            shapeToAdd.OwningShape = this;

            // Names compare ignoring case, so "Foo" and "foo" collide; the first one is kept, and
            // the second is logged and dropped.
            if (this.SubShapes.ContainsKey(shapeToAdd.Name))
            {
                this._logger.LogError("Shape with name {0} already exists in SubShapes of {1}", shapeToAdd.Name, this.Name);
                return;
            }

            this.SubShapes.Add(shapeToAdd.Name, shapeToAdd);
        }

        public Shape GetSubShape(string shapeName)
        {
            Shape shape;
            // When the name is missing here, the owner is searched, then its owner, and so on; at
            // the root a miss returns null, because TryGetValue leaves shape at its default.
            if (this.SubShapes.TryGetValue(shapeName, out shape) == false && this.OwningShape != null)
                return this.OwningShape.GetSubShape(shapeName);

            return shape;
        }

        #region Available Shape Attributes
        /// <summary>
        /// Marker only: SetShapeAttribute can reach a property only if it carries this attribute.
        /// </summary>
        private class ShapeAttributePropertyAttribute : Attribute
        {
        }

        [ShapeAttributeProperty]
        public Size BottomAnchorOffset { get; set; }

        [ShapeAttributeProperty]
        public string Dockable { get; set; }

        [ShapeAttributeProperty]
        public EditableFields EditableField { get; set; }

        [ShapeAttributeProperty]
        public int EndPointX { get; set; }

        [ShapeAttributeProperty]
        public int EndPointY { get; set; }

        [ShapeAttributeProperty]
        public bool FixedAspectRatio { get; set; }

        [ShapeAttributeProperty]
        public HorizontalAlignments H_Align { get; set; }

        [ShapeAttributeProperty]
        public LayoutTypes LayoutType { get; set; }

        [ShapeAttributeProperty]
        public Size LeftAnchorOffset { get; set; }

        [ShapeAttributeProperty]
        public bool NoShadow { get; set; }

        [ShapeAttributeProperty]
        public Orientations Orientation { get; set; }

        [ShapeAttributeProperty]
        public int PreferredHeight { get; set; }

        [ShapeAttributeProperty]
        public int PreferredWidth { get; set; }

        [ShapeAttributeProperty]
        public Size RightAnchorOffset { get; set; }

        [ShapeAttributeProperty]
        public bool Rotatable { get; set; }

        [ShapeAttributeProperty]
        public bool Scalable { get; set; }

        [ShapeAttributeProperty]
        public Size TopAnchorOffset { get; set; }

        [ShapeAttributeProperty]
        public VerticalAlignments V_Align { get; set; }

        [ShapeAttributeProperty]
        public bool NoClip { get; set; }

        [ShapeAttributeProperty]
        public bool Bold { get; set; }
        #endregion

        /// <summary>
        /// Built once for the type, this maps each marked public property name to its PropertyInfo,
        /// ignoring case, so "h_align" finds H_Align.
        /// </summary>
        private static readonly Dictionary<string, PropertyInfo> _shapeAttributes = (typeof (Shape).GetProperties().Where(p => p.GetCustomAttributes(typeof (ShapeAttributePropertyAttribute), true).Any()).ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase));

        public void SetShapeAttribute(string name, ParameterList parameterList)
        {
            PropertyInfo property;
            // An unknown attribute name is logged and ignored rather than thrown.
            if (_shapeAttributes.TryGetValue(name, out property) == false)
            {
                var message = string.Format("Property not found. ShapeName: {0}; Property: {1}; Value: {2};", this.Name, name, String.Join(",", parameterList.Parameters));
                this._logger.LogError(message);

                return;
            }

            try
            {
                object value;

                // Size attributes take two integer parameters, e.g. ("3","-2") gives Size(3,-2);
                // every other type reads only the first parameter.
                if (property.PropertyType == typeof (Size))
                {
                    int x = int.Parse(parameterList[0]);
                    int y = int.Parse(parameterList[1]);
                    value = new Size(x, y);
                }
                else
                {
                    var stringValue = parameterList[0];
                    // Enums are parsed by name ignoring case; other types go through
                    // Convert.ChangeType, so "true" becomes a bool and "120" an int.
                    value = property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, stringValue, true) : Convert.ChangeType(stringValue, property.PropertyType);
                }

                property.SetValue(this, value, null);
            }
            catch (Exception ex)
            {
                // Any parse, index or conversion failure lands here before SetValue runs, so the
                // property keeps its previous value and only the error is logged.
                var msg = string.Format("{3}. ShapeName: {0}; Property: {1}; Value: {2};", this.Name, name, String.Join(",", parameterList.Parameters), ex.Message);

                this._logger.LogError(ex, msg);
            }
        }
    }

    internal class ShapeScript : CodeElement
    {
        public ShapeScript(ILoggerFactory loggerFactory) : base(loggerFactory)
        {
            this.Shapes = new Dictionary<string, Shape>(StringComparer.InvariantCultureIgnoreCase);
        }

        public Dictionary<string, Shape> Shapes { get; }
    }
}

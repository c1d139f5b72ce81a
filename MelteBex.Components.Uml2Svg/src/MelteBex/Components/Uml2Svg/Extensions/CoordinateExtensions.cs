/*
 * Converts diagram-model geometry into the numbers and strings used to draw UML diagrams as SVG.
 * Decimals are written with a dot and three places, and node bounds are read with the vertical
 * axis negated. For sequence diagrams it places lifeline tops and bottoms from tick tagged values
 * on connectors that carry create or delete messages, and ports and properties fall back to fixed
 * heights. Label offsets, containment and side checks are built on these helpers.
 */
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static class CoordinateExtensions
    {
        /// <summary>
        /// Fixed heights for lifeline heads: ordinary elements use 50, ports 24, and each stacked
        /// property level adds 24.
        /// </summary>
        public const int LIFE_LINE_ELEMENT_HEIGHT = 50;
        public const int LIFE_LINE_PORT_HEIGHT = 24;
        public const int LIFE_LINE_PROPERTY_HEIGHT = 24;

        /// <summary>
        /// A dot separator makes the output independent of the current culture, so values such as
        /// 1.5 never come out as "1,5".
        /// </summary>
        private static readonly NumberFormatInfo numbersFormat = new NumberFormatInfo() { NumberDecimalSeparator = "." };

        /// <summary>
        /// Rounds to three places before formatting, so 12.34567 becomes "12.346".
        /// </summary>
        public static string ToValidSvgDecimal(this double number)
        {
            return Math.Round(number, 3).ToString(numbersFormat);
        }

        /// <summary>
        /// A null input yields a null string rather than an empty one.
        /// </summary>
        public static string ToValidSvgDecimal(this double? number)
        {
            if (number != null)
            {
                return Math.Round((double)number, 3).ToString(numbersFormat);
            }
            return default;
        }

        public static string ToValidSvgDecimal(this float number)
        {
            return Math.Round((double)number, 3).ToString(numbersFormat);
        }

        public static string ToValidSvgDecimal(this float? number)
        {
            if (number != null)
            {
                return Math.Round((double)number, 3).ToString(numbersFormat);
            }
            return default;
        }

        public static long Left(this IMyGraphNode graphNode)
        {
            return graphNode.Left;
        }

        /// <summary>
        /// Negated, so a model Top of 300 gives -300 and a Bottom of 200 gives -200: Top() is
        /// smaller than Bottom(), as SVG y grows downward.
        /// </summary>
        public static long Top(this IMyGraphNode graphNode)
        {
            return -graphNode.Top;
        }

        public static long Right(this IMyGraphNode graphNode)
        {
            return graphNode.Right;
        }

        public static long Bottom(this IMyGraphNode graphNode)
        {
            return -graphNode.Bottom;
        }

        public static long Width(this IMyGraphNode graphNode)
        {
            return graphNode.Right - graphNode.Left;
        }

        /// <summary>
        /// Uses the raw, unnegated values, so the example above has a height of 300 - 200 = 100.
        /// </summary>
        public static long Height(this IMyGraphNode graphNode)
        {
            return graphNode.Top - graphNode.Bottom;
        }

        public static int LifeLineElementHeight(this IMyGraphNode graphNode)
        {
            switch (graphNode.Element.UmlType)
            {
                case AllUmlTypes.Port:
                case AllUmlTypes.Property:
                    {
                        return LIFE_LINE_PORT_HEIGHT;
                    }
                default:
                    {
                        return LIFE_LINE_ELEMENT_HEIGHT;
                    }
            }
        }

        /// <summary>
        /// Walks up the ownership chain of properties that appear on the diagram, adding 24 for
        /// each level and 50 for the head that ends the chain. A property owned by a class gives 24
        /// + 50 = 74. A property nested in a shown property gives 24 + 24 + 50 = 98. A
        /// non-property, or a property with no node on the diagram, contributes only 50.
        /// </summary>
        private static int LifeLineTopOffset(this IMyUmlElement element, IMyDiagram diagram, int offset = 0)
        {
            if (element is IMyProperty)
            {
                if (diagram.GraphNodes.Any(n => n.Element.Identifier.Id == element.Identifier.Id))
                {
                    offset += LIFE_LINE_PROPERTY_HEIGHT;
                    var owner = element.Owner;
                    offset = owner == null ? offset + LIFE_LINE_ELEMENT_HEIGHT : LifeLineTopOffset(owner, diagram, offset);
                    return offset;
                }
            }
            return offset + LIFE_LINE_ELEMENT_HEIGHT;
        }

        public static long LifeLineTop(this IMyGraphNode graphNode)
        {
            var yCoordinate = 0L;
            switch (graphNode.Element.UmlType)
            {
                case AllUmlTypes.Port:
                case AllUmlTypes.Property:
                    {
                        // Subtracting one port height makes the direct property in the example
                        // start at 74 - 24 = 50, just below its owner's head.
                        yCoordinate = LifeLineTopOffset(graphNode.Element, graphNode.Owner as IMyDiagram) - LIFE_LINE_PORT_HEIGHT;
                        break;
                    }
            }

            var diagram = graphNode.Owner as IMyDiagram;
            // On sequence diagrams a created lifeline overrides the port/property value. It is
            // placed at its creation tick, not at the top.
            if (diagram != null && diagram.DiagramType == DiagramTypes.Sequence)
            {
                // Only the first incoming connector that owns a CreateMessage is used.
                var lifeline = graphNode.Element.Incomings.OfType<IMyConnector>().FirstOrDefault(n => n.OwnedElements.OfType<IMyMessage>().FirstOrDefault(m => m.MessageSort == MessageSorts.CreateMessage) != null);
                if (lifeline != null)
                {
                    var lifelineEndpoint = lifeline.OwnedElements
                        .OfType<IMyMessage>()
                        .FirstOrDefault(m => m.MessageSort == MessageSorts.CreateMessage);
                    if (lifelineEndpoint != null)
                    {
                        var tickNumberTv = lifeline.GetTaggedValueByName("TICK_NUMBER").Select(tv => tv.Value).FirstOrDefault();

                        // The tick is negated to match the flipped axis. Without a TICK_NUMBER it
                        // counts as 0, and a non-numeric value makes long.Parse throw.
                        var tickNumber = tickNumberTv == null ? 0L : -long.Parse(tickNumberTv);
                        var labelBoxOffsetY = diagram.GetPropertyValue("LabelBoxOffsetY", 0);
                        // With TICK_NUMBER "200", LabelBoxOffsetY 10 and an element height of 50:
                        // -200 - 10 - 25 = -235.
                        yCoordinate = tickNumber - labelBoxOffsetY - graphNode.LifeLineElementHeight()/2;
                    }
                }
            }
            return yCoordinate;
        }

        /// <summary>
        /// Returns defaultValue unless the node is on a sequence diagram and has an incoming
        /// connector carrying a create or delete message.
        /// </summary>
        public static long LifeLineBottom(this IMyGraphNode graphNode, long defaultValue)
        {
            var xCoordinate = defaultValue;
            var diagram = graphNode.Owner as IMyDiagram;
            if (diagram != null && diagram.DiagramType == DiagramTypes.Sequence)
            {
                MelteBex.DataModels.MyUml.Uml2.ICommonalities.IConnectable connectable = graphNode.Element;
                if (connectable != null)
                {
                    var lifeline = connectable.Incomings.OfType<IMyConnector>().FirstOrDefault(c => c.OwnedElements.OfType<IMyMessage>().Any(m => m.MessageSort == MessageSorts.CreateMessage || m.MessageSort == MessageSorts.DeleteMessage));
                    if (lifeline != null)
                    {
                        // Picks the connection with the highest ORDER_KEY. Connectors without that
                        // tagged value get a null key and sort after every numbered one.
                        var lifelineEnd = connectable.Connections
                            .OfType<IMyConnector>()
                            .OrderByDescending(c => c.GetTaggedValueByName("ORDER_KEY").Select(tv => (long?)long.Parse(tv.Value)).FirstOrDefault())
                            .FirstOrDefault();

                        var tickNumberTv = default(string);
                        if (lifelineEnd != null)
                        {
                            tickNumberTv = lifelineEnd.GetTaggedValueByName("TICK_END").Select(tv => tv.Value).FirstOrDefault();
                        }

                        // With TICK_END "400" and a width of 100: -400 - 50 + 15 = -435. A missing
                        // TICK_END gives -50 + 15 = -35.
                        var tickNumber = tickNumberTv == null ? 0L : -long.Parse(tickNumberTv);
                        xCoordinate = tickNumber - (graphNode.Width() / 2) + 15;
                    }
                }
            }

            return xCoordinate;
        }

        /// <summary>
        /// Adds half the node width to the optional LabelOffsetX entry. Integer division drops the
        /// remainder: "5" with width 101 gives 5 + 50 = 55.
        /// </summary>
        public static long LabelOffsetX(this IMyGraphNode graphNode, Dictionary<string, string> labelProperties)
        {
            var offset = 0L;
            if (labelProperties.ContainsKey("LabelOffsetX"))
            {
                offset = long.Parse(labelProperties["LabelOffsetX"]);
            }

            offset += graphNode.Width() / 2;

            return offset;
        }

        public static long LabelOffsetY(this IMyGraphNode graphNode, Dictionary<string, string> labelProperties)
        {
            var offset = 0L;
            if (labelProperties.ContainsKey("LabelOffsetY"))
            {
                offset = long.Parse(labelProperties["LabelOffsetY"]);
            }

            var diagram = graphNode.Owner as IMyDiagram;
            if (diagram != null && diagram.DiagramType == DiagramTypes.Sequence)
            {
                // Sequence-diagram labels are shifted by the lifeline top computed above, so the
                // stored offset is relative to the lifeline head.
                offset += graphNode.LifeLineTop();
            }

            return offset;
        }

        /// <summary>
        /// Returns true only when the source lies strictly within the target on all four sides.
        /// Every guard that matches, including a shared edge, leaves the result false. For example,
        /// a source whose Left() equals the target's Left() is not inside.
        /// </summary>
        public static bool IsInside(this IMyGraphNode sourceGraphNode, IMyGraphNode targetGraphNode)
        {
            bool inside = false;
            switch (true)
            {
                case true when sourceGraphNode.Left() <= targetGraphNode.Left():
                case true when sourceGraphNode.Right() >= targetGraphNode.Right():
                case true when sourceGraphNode.Top() <= targetGraphNode.Top():
                case true when sourceGraphNode.Bottom() >= targetGraphNode.Bottom():
                    {
                        break;
                    }

                default:
                    {
                        inside = true;
                        break;
                    }
            }
            return inside;
        }

        /// <summary>
        /// Null or empty text measures 0 without calling the measuring routine.
        /// </summary>
        public static float GetWidthInPixels(this string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return ContextExtensions.GetWidthInPixels(text, null);
            }
            return default;
        }

        /// <summary>
        /// Compares the node with the diagram node of its element's owner. A taller-than-wide node
        /// is classed by raw Top: one with Top 150 under an owner with Top 300 gives Edge,
        /// otherwise End. A wider node compares Left to choose Start or Center.
        /// </summary>
        internal static GeometryHelpers.Side GetNodeSide(this IMyGraphNode graphNode)
        {
            var diagram = graphNode.Owner as IMyDiagram;
            if (diagram != null)
            {
                var topLevel = diagram.GraphNodes.FirstOrDefault(n => n.Element.Identifier.Id == graphNode.Element.Owner.Identifier.Id);
                if (topLevel != null)
                {
                    if (graphNode.Height() > graphNode.Width())
                    {
                        return graphNode.Top < topLevel.Top ? GeometryHelpers.Side.Edge : GeometryHelpers.Side.End;
                    }
                    else
                    {
                        return graphNode.Left < topLevel.Left ? GeometryHelpers.Side.Start : GeometryHelpers.Side.Center;
                    }
                }
            }

            // Also the result when the node has no owning diagram or the owner has no node on it.
            return GeometryHelpers.Side.Edge;
        }
    }
}

/*
 * Formats numbers for SVG output and turns diagram graph nodes from model coordinates into drawing
 * positions, negating y so values grow downward. Lifeline tops and bottoms on sequence diagrams
 * come from incoming connectors that carry create or delete messages, read through their tagged
 * values and diagram properties. LabelOffsetY builds on LifeLineTop, which calls
 * LifeLineElementHeight and the recursive GetLifeLineTopOffset. IsInside and GetAnchorSide compare
 * a node's edges with another node's, the latter with the node of its element's owner.
 */
using System.Globalization;
using MelteBex.Components.EAShapeScript2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Interactions;

namespace MelteBex.Components.Uml2Svg.Extensions;

/// <summary>
///     Extensions for <see cref="IMyGraphNode" />.
/// </summary>
public static class CoordinateExtensions
{
    public const int LIFE_LINE_ELEMENT_HEIGHT = 50;
    public const int LIFE_LINE_PORT_HEIGHT = 24;
    public const int LIFE_LINE_PROPERTY_HEIGHT = 24;
    
    /// <summary>
    /// Fixing the separator keeps the output the same whatever the current culture is.
    /// </summary>
    private static readonly NumberFormatInfo numberFormatInfo = new()
    {
        NumberDecimalSeparator = "."
    };

    /// <summary>
    ///     Rounds a double and converts it to a string (using decimal separator ".")
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string ToValidSvgDecimal(this double number)
    {
        // Rounds to three places before formatting, so 12.34567 becomes "12.346".
        return Math.Round(number, 3).ToString(numberFormatInfo);
    }

    /// <summary>
    ///     Rounds a nullable double and converts it to a string (using decimal separator ".")
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string ToValidSvgDecimal(this double? number)
    {
        // A null input gives the literal text "null", not a null reference.
        return number.HasValue ? Math.Round(number.Value, 3).ToString(numberFormatInfo) : "null";
    }

    /// <summary>
    ///     Rounds a float and converts it to a string (using decimal separator ".")
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string ToValidSvgDecimal(this float number)
    {
        // Math.Round has no float overload, so the float widens to double first and the rounding
        // trims the extra binary digits, e.g. 0.1f gives "0.1".
        return Math.Round(number, 3).ToString(numberFormatInfo);
    }

    /// <summary>
    ///     Rounds a nullable float and converts it to a string (using decimal separator ".")
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string ToValidSvgDecimal(this float? number)
    {
        return number.HasValue ? Math.Round(number.Value, 3).ToString(numberFormatInfo) : "null";
    }

    #region IMyGraphNode

    public static long Left(this IMyGraphNode graphNode) => graphNode.Left;

    /// <summary>
    /// Only y is negated, so Top() and Bottom() grow downward. For model Top 50 and Bottom -150,
    /// Top() is -50, Bottom() is 150 and Height is 200.
    /// </summary>
    public static long Top(this IMyGraphNode graphNode) => - graphNode.Top;

    public static long Right(this IMyGraphNode graphNode) => graphNode.Right;

    public static long Bottom(this IMyGraphNode graphNode) => - graphNode.Bottom;
    
    /// <summary>
    /// Width and Height use the raw model values, so they stay positive while Right is past Left
    /// and Top above Bottom.
    /// </summary>
    public static long Width(this IMyGraphNode graphNode) => graphNode.Right - graphNode.Left;

    public static long Height(this IMyGraphNode graphNode) => graphNode.Top - graphNode.Bottom;

    #region Helpers

    /// <summary>
    /// Defines the height of a LifeLine.
    /// Ports and Properties use a smaller height than all other elements.
    /// </summary>
    /// <param name="graphNode"></param>
    /// <returns></returns>
    public static int LifeLineElementHeight(this IMyGraphNode graphNode)
    {
        var returnValue = 0;
        // The explicit cast throws if the element does not implement IMyNamedElementExt.
        var elementType = ((IMyNamedElementExt)graphNode.Element).UmlType;
        switch (elementType)
        {
            case AllUmlTypes.Port:
            case AllUmlTypes.Property:
                returnValue = LIFE_LINE_PROPERTY_HEIGHT;
                break;
            default:
                returnValue = LIFE_LINE_ELEMENT_HEIGHT;
                break;
        }
        return returnValue;
    }
    
    /// <summary>
    /// Recursive. Adds 24 for each property that has a node on the diagram, matched by Guid, and
    /// ends with 50. A shown property inside another shown property inside a class gives 24 + 24 +
    /// 50 = 98. The context must be non-null whenever a property is reached.
    /// </summary>
    private static int GetLifeLineTopOffset(this IMyNamedElement element, IMyDiagram context, int value = 0)
    {
        if (element is IMyProperty && context.GraphNodes.Any(w => w.Element.Guid == element.Guid))
        {
            value += LIFE_LINE_PROPERTY_HEIGHT;
            if (element.Owner is {} owner)
                value = owner.GetLifeLineTopOffset(context, value);
            else
                value += LIFE_LINE_ELEMENT_HEIGHT;
        }
        else
        {
            value += LIFE_LINE_ELEMENT_HEIGHT;
        }

        return value;
    }

    #endregion

    #region LifeLine

    /// <summary>
    ///     Calculates the Top position for a LifeLine using the message defining it's position
    /// </summary>
    /// <param name="graphNode"></param>
    public static long LifeLineTop(this IMyGraphNode graphNode)
    {
        long returnValue = default;

        var graphNodeType = graphNode.Element;
        switch (((IMyNamedElementExt)graphNodeType).UmlType)
        {
            case AllUmlTypes.Port:
            case AllUmlTypes.Property:
                // Owner is passed as IMyDiagram, so it is null if the owner is not a diagram. A
                // shown property in a class gives 74 - 24 = 50. An element that does not match
                // IMyProperty gets 50 - 24 = 26.
                returnValue = graphNodeType.GetLifeLineTopOffset(((IMyNamedElement)graphNode).Owner as IMyDiagram, 0) - LIFE_LINE_PROPERTY_HEIGHT;
                break;
        }

        if (((IMyNamedElement)graphNode).Owner is IMyDiagram { DiagramType: DiagramTypes.Sequence } diagram)
        {
            // Finds the first incoming connector owning a create message. The cast throws if the
            // element does not implement IConnectable.
            var connector = ((IConnectable)graphNodeType).Incomings
                .OfType<IMyConnector>().FirstOrDefault(f => f.OwnedElements.OfType<IMyMessage>().FirstOrDefault(m => m.MessageSort == MessageSorts.CreateMessage) != null);

            var message = connector?.OwnedElements.OfType<IMyMessage>().FirstOrDefault(f =>
                f.MessageSort == MessageSorts.CreateMessage);
            // Without a create message, the port or property value from the switch, or 0, is kept.
            if (message == null)
                return returnValue;

            var xmipositionstr = connector!.GetTaggedValueByName("LL_edge_source_y").Select(s => s.Value).FirstOrDefault();
            // Negated to match the flipped y axis. long.Parse throws on non-numeric text.
            var xmiposition = xmipositionstr == null ? 0 : -long.Parse(xmipositionstr);

            var heightOffset = diagram.GetPropertyValue<int>("LL_yoffset", 0);
            // Replaces any earlier value. LL_edge_source_y "120", LL_yoffset 5 and element height
            // 50 give -120 - 5 - 25 = -150.
            returnValue = xmiposition - heightOffset - graphNode.LifeLineElementHeight() / 2;
        }
        return returnValue;
    }
    
    
    /// <summary>
    ///     Calculates the bottom position for a LifeLine using the message defining it's Height
    /// </summary>
    /// <param name="graphNode"></param>
    /// <param name="defaultValue"></param>
    public static long LifeLineBottom(this IMyGraphNode graphNode, long defaultValue)
    {
        var returnValue = defaultValue;
        
        if (graphNode.Owner is IMyDiagram { DiagramType: DiagramTypes.Sequence })
        {
            if (graphNode.Element is IConnectable { } connectable)
            {
                // This connector only decides whether the bottom is computed; its own tags are not
                // read.
                var connector = connectable.Incomings.OfType<IMyConnector>().FirstOrDefault(f => f.OwnedElements.OfType<IMyMessage>()
                    .FirstOrDefault(m => m.MessageSort == MessageSorts.CreateMessage || m.MessageSort == MessageSorts.DeleteMessage) != null);
                if (connector == null)
                    return returnValue;

                // Picks from all connections, not just incoming ones, the one with the largest
                // LL_edge_target. A connector without that tag sorts as null, which comes last in
                // descending order. A non-numeric tag throws.
                var message = connectable.Connections
                    .OfType<IMyConnector>().OrderByDescending(c => c.GetTaggedValueByName("LL_edge_target").Select(s => (long?)long.Parse(s.Value)).FirstOrDefault())
                    .FirstOrDefault();

                string? xmipositionstr = null;
                if (message != null)
                {
                    xmipositionstr = message.GetTaggedValueByName("LL_edge_target_y").Select(s => s.Value).FirstOrDefault();
                }

                var xmiposition = xmipositionstr == null ? 0 : -long.Parse(xmipositionstr);

                // LL_edge_target_y "300" and width 80 give -300 - 40 + 15 = -325. With no tag the
                // tick is 0.
                returnValue = xmiposition - graphNode.Width() / 2 + 15;
            }
        }

        return returnValue;
    }
    
    public static long LabelOffsetX(this IMyGraphNode graphNode, Dictionary<string, string> labelProperties)
    {
        var returnValue = 0L;
        if (labelProperties.ContainsKey("LL_label_x"))
        {
            // long.Parse throws if the stored text is not a whole number.
            returnValue = long.Parse(labelProperties["LL_label_x"]);
        }

        // Integer division drops odd halves. LL_label_x "10" and width 121 give 10 + 60 = 70.
        returnValue += graphNode.Width() / 2;

        return returnValue;
    }
    
    public static long LabelOffsetY(this IMyGraphNode graphNode, Dictionary<string, string> labelProperties)
    {
        var returnValue = 0L;
        if (labelProperties.ContainsKey("LL_label_y"))
        {
            returnValue = long.Parse(labelProperties["LL_label_y"]);
        }
        if (graphNode.Owner is IMyDiagram { DiagramType: DiagramTypes.Sequence })
        {
            // On sequence diagrams the label follows the lifeline top computed above.
            returnValue += graphNode.LifeLineTop();
        }
        return returnValue;
    }

    #endregion

    #region Intersection

    /// <summary>
    ///     Checks whether <paramref name="sourceGraphNode"/> lies strictly inside <paramref name="targetGraphNode"/>.
    /// </summary>
    /// <param name="sourceGraphNode"></param>
    /// <param name="targetGraphNode"></param>
    /// <returns></returns>
    public static bool IsInside(this IMyGraphNode sourceGraphNode, IMyGraphNode targetGraphNode)
    {
        // Top
        if (sourceGraphNode.Top() <= targetGraphNode.Top())
            return false;
        // Left
        if (sourceGraphNode.Left() <= targetGraphNode.Left())
            return false;
        // Bottom
        if (sourceGraphNode.Bottom() >= targetGraphNode.Bottom())
            return false;
        // Right
        if (sourceGraphNode.Right() >= targetGraphNode.Right())
            return false;

        // Shared edges count as outside. A target spanning Left 0 to Right 100 and a source
        // starting at Left 0 give false.
        return true;
    }
    
    #endregion

    #endregion

    public static float GetWidthInPixels(this string text)
    {
        // Null or empty text gives 0 without calling the measuring code.
        return string.IsNullOrEmpty(text) ? 0 : ContextExtensions.GetWidthInPixels(text, null);
    }

    internal static GeometryHelpers.Side GetAnchorSide(this IMyGraphNode graphNode)
    {
        var returnValue = GeometryHelpers.Side.Left;
        // Left is the result when the owner is not a diagram or no node for the owner element
        // exists.
        if (graphNode.Owner is not IMyDiagram diagram)
            return returnValue;

        // The parent is the diagram node whose element's Guid equals that of this node's element
        // owner.
        var parentNode = diagram.GraphNodes.FirstOrDefault(f => f.Element.Guid == graphNode.Element.Owner.Guid);
        if (parentNode == null)
            return returnValue;

        // Raw model Top and Left are compared, not the negated values. A node taller than wide is
        // sorted into Top or Bottom, and any other node, including a square one, into Left or
        // Right. Top 100 under a parent Top of 200 gives Bottom.
        if (graphNode.Height() > graphNode.Width())
            returnValue = graphNode.Top < parentNode.Top ? GeometryHelpers.Side.Bottom : GeometryHelpers.Side.Top;
        else 
            returnValue = graphNode.Left < parentNode.Left ? GeometryHelpers.Side.Left : GeometryHelpers.Side.Right;

        return returnValue;
    }
}

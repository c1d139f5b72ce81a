/*
 * Enumerations for shape-script values; Shape resolves attribute values and reserved shape names
 * against these member names ignoring case, so scripts must match the member spellings.
 */
using System;

namespace MelteBex.Components.EAShapeScript2Svg.CodeDom.Types
{
    internal enum EditableFields
    {
        Alias = 0,
        Name,
        Note,
        Stereotype
    }

    internal enum HorizontalAlignments
    {
        Left = 0,
        Center,
        Right,
    }

    /// <summary>
    /// Labels is the flags enum here: each member is a distinct power of two, so labels combine,
    /// e.g. LeftTopLabel | RightBottomLabel = 36.
    /// </summary>
    [Flags]
    public enum Labels
    {
        None = 0,
        MiddleTopLabel = 1,
        MiddleBottomLabel = 2,
        LeftTopLabel = 4,
        LeftBottomLabel = 8,
        RightTopLabel = 16,
        RightBottomLabel = 32,
    }

    internal enum LayoutTypes
    {
        LeftRight = 0,
        TopDown,
        Border
    }

    internal enum LineStyle
    {
        Solid = 0,
        Dash,
        Dot,
        Dashdot,
        Dashdotdot,
        Double,
    }

    internal enum Orientations
    {
        NW = 0,
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        Center,
        Undefined
    }

    /// <summary>
    /// None is the value a Shape gets when its name matches no other member.
    /// </summary>
    internal enum ReservedShapeNames
    {
        None = 0,
        Main,
        Label,
        ChildElement,
        RelatedElement,
        Source,
        Target,
        LeftTopLabel,
        MiddleTopLabel,
        RightTopLabel,
        LeftBottomLabel,
        MiddleBottomLabel,
        RightBottomLabel
    }

    internal enum ShapeType
    {
        Shape = 0,
        Decoration,
        Label,
        Text
    }

    internal enum VerticalAlignments
    {
        Top = 0,
        Center,
        Bottom,
    }
}

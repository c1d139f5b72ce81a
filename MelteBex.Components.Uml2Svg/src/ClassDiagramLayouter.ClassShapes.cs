/*
 * Builds up to two SVG-namespace elements for the current diagram from its property values and its
 * owned class elements, and reports the points they cover to the shared BoundsTracker.
 * CreateClassShape places the selected classes one after another along a single axis as sized
 * bands with optional text, and takes the container's style string from BuildClassLabel.
 * CreateCompartmentShape turns other selected classes into DiagramStyleSettings and draws a grid,
 * using AddLine for the lines and AddMemberText for up to three text lines per column or row. Each
 * method returns null when the diagram's switch property does not match or no element passes its
 * filters. Both read CurrentDiagram and call BoundsTracker.UpdateBounds, so calling them changes
 * the bounds that later code sees.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.Uml2.Classes;

#pragma warning disable CS8618, CS8625, CA1861, CS0168, CS0219, CA1416, CA2201, CS8602, CA1829
internal partial class ClassDiagramLayouter : DiagramConverterBase
{

    internal XElement CreateClassShape()
    {
        XElement rectElement = null;
        Dictionary<string, string> propertyValues = CurrentDiagram.GetPropertyValues(ResourceStrings.GetResourceString(8148));
        // The && short-circuits, so the group is only used when the switch matches, and an empty
        // property group also leaves the result null.
        if (CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(8158), ResourceStrings.GetResourceString(7223)) == ResourceStrings.GetResourceString(7217) && propertyValues.Count > 0)
        {
            // OrderBy is a stable sort, so classes with equal ParseTaggedInteger keys keep their
            // OwnedElements order, which is also the order in which the bands are stacked.
            IMyClass[] relevantElements = CurrentDiagram.OwnedElements.OfType<IMyClass>()
                .Where(DelegateCache.Instance.IsNamedClass)
                .OrderBy(DelegateCache.Instance.ParseTaggedInteger)
                .ToArray();
            if (relevantElements.Length > 0)
            {
                // Evaluated once. It decides whether each band's extent across the stacking axis
                // is a fixed resource value or the tracked content width or height, and whether
                // the diagram's Cx and Cy are reported at the end.
                bool hasNoGraphNodes = !CurrentDiagram.GraphNodes.Any();
                bool horizontal = propertyValues.GetValue(ResourceStrings.GetResourceString(7219), "") == ResourceStrings.GetResourceString(7217);
                // The origin is reported first, then a point 6 units short of the canvas edge:
                // with a canvas width of 800 in horizontal mode the point is (794, 0), and in
                // vertical mode it is (0, CanvasHeight - 6).
                BoundsTracker.UpdateBounds(0L, 0L);
                if (horizontal)
                {
                    BoundsTracker.UpdateBounds(BoundsTracker.CanvasWidth - 6L, 0L);
                }
                else
                {
                    BoundsTracker.UpdateBounds(0L, BoundsTracker.CanvasHeight - 6L);
                }
                // A missing value gives 0 + 1 = 1. The offset and the hex color are formatted once
                // into stylePrefix, which every band shares and then extends with its own color.
                var classOffset = propertyValues.GetValueInt(ResourceStrings.GetResourceString(7175), 0) + 1;
                int colorValue = propertyValues.GetValueInt(ResourceStrings.GetResourceString(7184), 0);
                string color = colorValue.DecimalColorToHex();
                bool hideLabels = propertyValues.GetValue(ResourceStrings.GetResourceString(7181), "") == ResourceStrings.GetResourceString(7179);
                string stylePrefix = string.Format(ResourceStrings.GetResourceString(7198), classOffset, color);
                string label = BuildClassLabel(propertyValues, horizontal);
                // The container's id is the diagram identifier plus a fixed suffix. Children are
                // appended in sorted class order, so each band comes before its own label.
                rectElement = new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(7293),
                    new XAttribute(ResourceStrings.GetResourceString(7295), CurrentDiagram.Identifier.Id + ResourceStrings.GetResourceString(7290)),
                    new XAttribute(ResourceStrings.GetResourceString(7245), label));
                // Running offset along the stacking axis; each band starts where the previous one
                // ended. Sizes 100 and 40 put the bands at 0 and 100, and position ends at 140.
                var position = 0;
                for (var currentIndex = 0; currentIndex < relevantElements.Length; currentIndex++)
                {
                    IMyClass relevantElement = relevantElements[currentIndex];
                    // Null when the class has no such tagged value; XElement ignores null content,
                    // so the label element is then emitted empty.
                    string tagLabel = relevantElement.GetTaggedValueByName(ResourceStrings.GetResourceString(7243), null)
                        .Select(DelegateCache.Instance.TagValueRelay)
                        .FirstOrDefault();
                    Dictionary<string, string> elementValues = relevantElement.GetPropertyValues(ResourceStrings.GetResourceString(7338));
                    // A class without this property gets a band 100 units long. colorValue is
                    // reused here and no longer holds the diagram-level color.
                    int size = elementValues.GetValueInt(ResourceStrings.GetResourceString(7299), 100);
                    colorValue = elementValues.GetValueInt(ResourceStrings.GetResourceString(7302), 0);
                    string elementColor = colorValue.DecimalColorToHex();
                    // Horizontal and vertical layouts mirror each other: horizontal writes the
                    // offset and size into the second pair of attributes and takes the cross
                    // extent from ContentWidth, while vertical swaps the pairs and uses
                    // ContentHeight.
                    if (horizontal)
                    {
                        rectElement.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(7310),
                            new XAttribute(ResourceStrings.GetResourceString(7307), ResourceStrings.GetResourceString(7223)),
                            new XAttribute(ResourceStrings.GetResourceString(7317), position),
                            new XAttribute(ResourceStrings.GetResourceString(7175), hasNoGraphNodes ? ResourceStrings.GetResourceString(7319) : BoundsTracker.ContentWidth.ToString()),
                            new XAttribute(ResourceStrings.GetResourceString(7324), size),
                            new XAttribute(ResourceStrings.GetResourceString(7245), stylePrefix + ResourceStrings.GetResourceString(7323) + elementColor)));
                        if (!hideLabels)
                        {
                            // The label sits 15 units past the band's start, on the same attribute
                            // as the band offset.
                            rectElement.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(7393),
                                new XAttribute(ResourceStrings.GetResourceString(7307), ResourceStrings.GetResourceString(7406)),
                                new XAttribute(ResourceStrings.GetResourceString(7317), position + 15),
                                tagLabel));
                        }
                    }
                    else
                    {
                        rectElement.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(7310),
                            new XAttribute(ResourceStrings.GetResourceString(7307), position),
                            new XAttribute(ResourceStrings.GetResourceString(7317), ResourceStrings.GetResourceString(7223)),
                            new XAttribute(ResourceStrings.GetResourceString(7175), size),
                            new XAttribute(ResourceStrings.GetResourceString(7324), hasNoGraphNodes ? ResourceStrings.GetResourceString(7319) : BoundsTracker.ContentHeight.ToString()),
                            new XAttribute(ResourceStrings.GetResourceString(7245), stylePrefix + ResourceStrings.GetResourceString(7323) + elementColor)));
                        if (!hideLabels)
                        {
                            // The label is centred on the band using integer division: a band at
                            // 100 with size 45 puts the text at 122.
                            rectElement.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(7393),
                                new XAttribute(ResourceStrings.GetResourceString(7307), position + size / 2),
                                new XAttribute(ResourceStrings.GetResourceString(7317), ResourceStrings.GetResourceString(7400)),
                                tagLabel));
                        }
                    }
                    position += size;
                }
                // The total stacked length is reported on the stacking axis, for example (0, 140)
                // in horizontal mode after bands of 100 and 40.
                if (horizontal)
                {
                    BoundsTracker.UpdateBounds(0L, position);
                }
                else
                {
                    BoundsTracker.UpdateBounds(position, 0L);
                }
                // The Length check ensures at least one band was added, so HasElements holds here
                // and the branch in effect depends on hasNoGraphNodes.
                if (rectElement.HasElements && hasNoGraphNodes)
                {
                    BoundsTracker.UpdateBounds(CurrentDiagram.Cx, CurrentDiagram.Cy);
                }
            }
        }
        return rectElement;
    }

    /// <summary>
    /// Fills a format resource with six values: an orientation string, the hex color, the font and
    /// three style strings. Each of these starts from a resource default and is replaced only when
    /// its option matches.
    /// </summary>
    private static string BuildClassLabel(Dictionary<string, string> values, bool horizontal)
    {
        int colorValue = values.GetValueInt(ResourceStrings.GetResourceString(7403), 0);
        string color = colorValue.DecimalColorToHex();
        string primaryStyle = ResourceStrings.GetResourceString(7408);
        string secondaryStyle = ResourceStrings.GetResourceString(7408);
        string fontName = ResourceStrings.GetResourceString(7374);
        string tertiaryStyle = ResourceStrings.GetResourceString(7361);
        if (values.GetValue(ResourceStrings.GetResourceString(7423), "") == ResourceStrings.GetResourceString(7364))
        {
            primaryStyle = ResourceStrings.GetResourceString(7423);
        }
        string text = values.GetValue(ResourceStrings.GetResourceString(7380), "");
        // NamePattern matches in the free text become key/value pairs taken from the first two
        // groups. ToDictionary throws ArgumentException if the same key appears twice, and text
        // with no matches gives an empty dictionary, so every default stays.
        Dictionary<string, string> options = NamePattern.Matches(text)
            .Cast<Match>()
            .ToDictionary(DelegateCache.Instance.FirstGroupValue, DelegateCache.Instance.SecondGroupValue);
        if (options.GetValue(ResourceStrings.GetResourceString(7385), "") == ResourceStrings.GetResourceString(7461))
        {
            secondaryStyle = ResourceStrings.GetResourceString(7463);
        }
        if (options.GetValue(ResourceStrings.GetResourceString(7470), "") == ResourceStrings.GetResourceString(7461))
        {
            tertiaryStyle = ResourceStrings.GetResourceString(7466);
        }
        string customFont = options.GetValue(ResourceStrings.GetResourceString(7484), "");
        // An empty or absent custom font keeps the resource default font.
        if (!string.IsNullOrEmpty(customFont))
        {
            fontName = customFont;
        }
        return string.Format(ResourceStrings.GetResourceString(7483),
            horizontal ? ResourceStrings.GetResourceString(7573) : ResourceStrings.GetResourceString(7566),
            color,
            fontName,
            primaryStyle,
            secondaryStyle,
            tertiaryStyle);
    }

    internal XElement CreateCompartmentShape()
    {
        XElement rectElement = null;
        // Like the class bands, the grid is built only when the diagram's switch property equals
        // the expected resource value; otherwise the result is null.
        if (CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(7571), ResourceStrings.GetResourceString(7657)) == ResourceStrings.GetResourceString(7659))
        {
            // Sorting happens before each class is turned into DiagramStyleSettings, and the
            // IsWithinLimit filter afterwards keeps that order, which then fixes the left-to-right
            // column and top-to-bottom row order.
            DiagramStyleSettings[] settings = CurrentDiagram.OwnedElements.OfType<IMyClass>()
                .Where(DelegateCache.Instance.IsOtherNamedClass)
                .OrderBy(DelegateCache.Instance.ParseOtherTaggedInteger)
                .Select(DelegateCache.Instance.ReadTagValueList)
                .Where(DelegateCache.Instance.IsWithinLimit)
                .ToArray();
            if (settings.Length > 0)
            {
                BoundsTracker.UpdateBounds(0L, 0L);
                // A value that does not parse as an integer falls back to a width of 1 and a color
                // of 0, so the stroke format always receives numbers.
                int widthValue = int.TryParse(CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(7669), ResourceStrings.GetResourceString(7659)), out var parsedWidth) ? parsedWidth : 1;
                int colorValue = int.TryParse(CurrentDiagram.GetPropertyValue(ResourceStrings.GetResourceString(7630), ResourceStrings.GetResourceString(7657)), out var parsedColor) ? parsedColor : 0;
                string color = colorValue.DecimalColorToHex();
                rectElement = new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(4645),
                    new XAttribute(ResourceStrings.GetResourceString(4647), CurrentDiagram.Identifier.Id + ResourceStrings.GetResourceString(4642)),
                    new XAttribute(ResourceStrings.GetResourceString(4650), string.Format(ResourceStrings.GetResourceString(4656), widthValue, color)));
                // The grid lines span these sums, while the loops below advance by LineWeight and
                // TextSize; the two sets of quantities are computed separately.
                int totalWidth = settings.Where(DelegateCache.Instance.MatchesFirstKind).Sum(DelegateCache.Instance.GetSortRank);
                int totalHeight = settings.Where(DelegateCache.Instance.MatchesSecondKind).Sum(DelegateCache.Instance.GetSortIndex);
                int columnX = 0;
                // The left edge is drawn before the columns, so each column adds only its right
                // edge and n columns give n + 1 vertical lines. Weights 80 and 120 put text at 40
                // and 140 and lines at 0, 80 and 200.
                AddLine(rectElement, 0, 0, 0, totalHeight);
                foreach (DiagramStyleSettings column in settings.Where(DelegateCache.Instance.MatchesThirdKind))
                {
                    // The text x is the column's centre, using integer division.
                    AddMemberText(rectElement, columnX + column.LineWeight / 2, 0, column);
                    columnX += column.LineWeight;
                    AddLine(rectElement, columnX, 0, columnX, totalHeight);
                }
                int rowY = 0;
                // The top edge is drawn first and each row adds its bottom edge: TextSize values
                // 30 and 50 give lines at 0, 30 and 80. Row text x is LineWeight / 2 from the left
                // edge and is not offset by any column.
                AddLine(rectElement, 0, 0, totalWidth, 0);
                foreach (DiagramStyleSettings row in settings.Where(DelegateCache.Instance.MatchesFourthKind))
                {
                    AddMemberText(rectElement, row.LineWeight / 2, rowY, row);
                    rowY += row.TextSize;
                    AddLine(rectElement, 0, rowY, totalWidth, rowY);
                }
                // The reported extent comes from the summed totals, not from the final columnX or
                // rowY.
                BoundsTracker.UpdateBounds(totalWidth, totalHeight);
            }
        }
        return rectElement;
    }

    /// <summary>
    /// Appends one line element under the given parent, with the four coordinates written in x1,
    /// y1, x2, y2 order under resource-named attributes.
    /// </summary>
    private static void AddLine(XElement parent, int x1, int y1, int x2, int y2)
    {
        parent.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(4628),
            new XAttribute(ResourceStrings.GetResourceString(4625), x1),
            new XAttribute(ResourceStrings.GetResourceString(4636), y1),
            new XAttribute(ResourceStrings.GetResourceString(4639), x2),
            new XAttribute(ResourceStrings.GetResourceString(4634), y2)));
    }

    /// <summary>
    /// Reads index 0 to 2 of each settings array, so every array needs at least three entries. line
    /// starts at 1 and grows only when text is emitted, so visible entries sit 20 units apart
    /// without gaps: if entry 0 is skipped, entry 1 lands at y + 20.
    /// </summary>
    private static void AddMemberText(XElement parent, int x, int y, DiagramStyleSettings settings)
    {
        int line = 1;
        for (int index = 0; index < 3; index++)
        {
            // Entries with an empty prefix or with their italic flag set produce no text and use
            // no line slot.
            if (string.IsNullOrEmpty(settings.Prefixes[index]) || settings.ItalicFlags[index])
            {
                continue;
            }
            // The decoration keeps its resource default unless a shadow or hidden flag is set; it
            // is then rebuilt from only the flags that are set, and both strings are joined when
            // both flags are true.
            string decoration = ResourceStrings.GetResourceString(4709);
            if (settings.ShadowFlags[index] || settings.HiddenFlags[index])
            {
                decoration = settings.ShadowFlags[index] ? ResourceStrings.GetResourceString(4706) : string.Empty;
                decoration += settings.HiddenFlags[index] ? ResourceStrings.GetResourceString(4724) : string.Empty;
            }
            // Six values go into the style format in this order: color, name, bold choice,
            // underline choice, decoration and body postfix. Bold and underline fall back to the
            // same resource string when their flag is off.
            string style = string.Format(ResourceStrings.GetResourceString(4730),
                settings.Colors[index],
                settings.Names[index],
                settings.BoldFlags[index] ? ResourceStrings.GetResourceString(4816) : ResourceStrings.GetResourceString(4809),
                settings.UnderlineFlags[index] ? ResourceStrings.GetResourceString(4829) : ResourceStrings.GetResourceString(4809),
                decoration,
                settings.BodyPostFixes[index]);
            parent.Add(new XElement(DiagramGenerator.SvgNs + ResourceStrings.GetResourceString(4900),
                new XAttribute(ResourceStrings.GetResourceString(4897), x),
                new XAttribute(ResourceStrings.GetResourceString(4899), y + line * 20),
                new XAttribute(ResourceStrings.GetResourceString(4909), style),
                settings.Prefixes[index]));
            line++;
        }
    }
}

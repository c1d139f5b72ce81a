/*
 * Lays out a logical diagram for a UML package by turning each owned named element, other than
 * diagrams, into a sized box and creating a graph node for each. CreateLogical first sizes every
 * element with CalculateSize, then SortBoxesByHeight gives interface boxes a grid of equally sized
 * signal compartments, and MakeAllElementsSubclassesSameWidth packs all boxes into a strip tallest
 * first. Text widths are measured against one shared Graphics and font, and that measurement
 * drives line wrapping and box widths. Positions are kept as X/Y with Y growing downward, and
 * CreateGraphNode negates them when writing node bounds.
 */
using System.Diagnostics;
using System.Drawing;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml;

public static class DiagramGenerator
{
    /// <summary>
    /// A layout rectangle for one element; X and Y are relative to its container until
    /// CreateLogical turns nested compartments into diagram coordinates.
    /// </summary>
    [DebuggerDisplay("X={X}, Y={Y}, Width={Width}, Height={Height}, Level={Level}, Element={Element.Id}, NestedCompartments={NestedCompartments}")]
    public class Box
    {
        /// <summary>
        /// Width and Height start at -1 and stay so until a size calculation or the packer assigns
        /// them.
        /// </summary>
        public int X, Y, Width = -1, Height = -1;
        public int Level;
        public IMyNamedElement Element;
        public List<Box> NestedCompartments;
        public Box OwnerBox;
    }
    /// <summary>
    /// Used only to measure text, so box widths follow the rendered string widths in pixels.
    /// </summary>
    private static readonly Font Font = new Font("DejaVu Sans", 10, GraphicsUnit.Pixel);
    /// <summary>
    /// A 1x1 bitmap is enough because the Graphics is used only for MeasureString and never draws.
    /// </summary>
    private static readonly Graphics Graphics = Graphics.FromImage(new Bitmap(1, 1));
    private const int InitialHorizontalGap = 20;
    private const int LineHeight = 13;
    /// <summary>
    /// Gap between NestedCompartments
    /// </summary>
    private const int NestedCompartmentVerticalGap = 10;
    /// <summary>
    /// Gap between two boxes
    /// </summary>
    private const int NestedCompartmentHorizontalGap = 10;
    
    public static IMyDiagram CreateLogical(IMyPackage package, bool includeNotes = true, int width = 340)
    {
        // Generate the diagram from the package
        string id = GuidGenerator.GetGuid((string)package.Identifier, package.Name);
        var diagram = package.OwningFacade.CreateNewModelObject<IMyDiagram>(package.Identifier, id);
        diagram.Name = package.Name;
        diagram.DiagramType = DiagramTypes.Logical;
        // The validation setting is written only when notes are included; the package-label tag is
        // always set to "0".
        if (includeNotes) diagram.AddOrUpdateTaggedValue(DiagramGeneratorHelper.kEYHIDEVALIDATIONSETTINGS, "applicationType=SOLUTION_DESCRIPTION;");
        diagram.AddOrUpdateTaggedValue(DiagramGeneratorHelper.kEYUPSHOWPACKAGELABEL, "0");
        diagram.ShowDetails = false;
        // Diagrams owned by the package are excluded so they don't get boxes of their own.
        var namedElements = package.OwnedElements.OfType<IMyNamedElement>().Where(p => !(p is IMyDiagram)).ToList();
        var boxes = namedElements.Select(element => CalculateSize(element, width, includeNotes, level: 0)).ToList();
        SortBoxesByHeight(boxes);
        MakeAllElementsSubclassesSameWidth(boxes);
        foreach (var box in boxes)
        {
            // Top-level nodes are inset by InitialHorizontalGap and take z-order 1; nested signals
            // below use z-order 2 so they sit above their owner.
            CreateGraphNode(box, diagram, InitialHorizontalGap, 1);
            if (box.NestedCompartments != null)
            {
                // Span of the signal grid from its first row's top to its last row's bottom;
                // Arrange gives all signals one height, so this equals rows times row height.
                var height = box.NestedCompartments.Last().Y - box.NestedCompartments[0].Y + box.NestedCompartments[0].Height;
                foreach (var nested in box.NestedCompartments)
                {
                    nested.X += box.X + InitialHorizontalGap;
                    // Moves the grid so its last row ends NestedCompartmentVerticalGap above the
                    // owner's bottom, inside the height SortBoxesByHeight added. Example: owner Y
                    // 0, Height 300, grid span 192 gives a first row at Y 98 and a bottom at 290.
                    nested.Y += box.Y + box.Height - height - NestedCompartmentVerticalGap;
                    CreateGraphNode(nested, diagram, gap: NestedCompartmentVerticalGap, zorder: 2);
                }
            }
        }
        return diagram;
    }

    public static IMyGraphNode CreateGraphNode(Box box, IMyDiagram diagram, int gap, int zorder)
    {
        // The node id is built from the "NODE" prefix plus the diagram and element identifiers.
        string id = GuidGenerator.GetGuid("NODE", (string)diagram.Identifier, (string)box.Element.Identifier);
        var node = box.Element.OwningFacade.CreateNewModelObject<IMyGraphNode>(string.Empty, id);
        node.Owner = diagram;
        node.Element = box.Element;
        // The gap is applied only on the left and top, so it acts as spacing between neighbours
        // while Right and Bottom keep the full box extent.
        node.Left = box.X + gap;
        node.Right = box.X + box.Width;
        // Top and Bottom are negated, so a box further down the layout gets more negative values.
        node.Top = -(box.Y + gap);
        node.Bottom = -(box.Y + box.Height);
        node.ZOrder = zorder;
        return node;
    }

    private static void SortBoxesByHeight(List<Box> boxes)
    {
        foreach (var box in boxes)
        {
            // Only interfaces get nested signal compartments; other boxes keep the size
            // CalculateSize gave them.
            if (!(box.Element is IMyInterface)) continue;

            var signals = box.Element.OwnedElements.OfType<IMySignal>().Select(signal => CalculateSignalSize(signal)).ToList();
            // we need signals with same size for the diagrams to be visually appealing
            if (signals.Count == 0) continue;
            int width = 0, height = 0;
            foreach (var signal in signals)
            {
                width = Math.Max(width, signal.Width);
                height = Math.Max(height, signal.Height);
            }
            foreach (var signal in signals)
            {
                signal.Width = width;
                signal.Height = height;
            }

            // The signals list is non-empty here, which Arrange needs because it reads the first
            // box's size.
            Arrange(signals, box.Width - InitialHorizontalGap);
            var last = signals.Last();
            box.NestedCompartments = signals;
            // The owner grows by the full grid height plus one vertical gap, making room for the
            // placement done in CreateLogical.
            box.Height += last.Y + last.Height + NestedCompartmentVerticalGap;
        }
    }

    private static Box CalculateSignalSize(IMyNamedElement element)
    {
        // Non-package elements get a fixed 47-pixel header instead of the 20-pixel one.
        int header = element is IMyPackage ? InitialHorizontalGap : 47;
        var properties = element.OwnedElements.OfType<IMyProperty>().ToList();
        // DefaultIfEmpty keeps Max from throwing when there are no properties, leaving the width
        // at 30.
        int width = 30 + properties.Select(p => (int)(Width(p.Name) + Width(p.Type?.Name))).DefaultIfEmpty(0).Max(); // widest attribute
        int lines = properties.Count;
        lines += lines > 0 ? 1 : 0; // separator plus attributes
        // Example: two properties whose widest name plus type measures 100 give Width 140, 3 lines
        // and Height 10 + 47 + 39 = 96.
        return new Box
        {
            Element = element,
            Width = 10 + width,
            Height = 10 + header + lines * LineHeight
        };
    }

    public static Box CalculateSize(IMyNamedElement element, int minWidth, bool includeNotes, int gap = InitialHorizontalGap, int level = 0)
    {
        int header = InitialHorizontalGap;
        int signals = 0;
        int classes = 0;
        if (element is IMyPackage)
        {
            classes = element.OwnedElements.OfType<IMyClass>().Count();
            classes += classes > 0 ? 1 : 0; // separator plus classes
            signals = element.OwnedElements.OfType<IMySignal>().Count();
            signals += signals > 0 ? 1 : 0; // separator plus signals
        }
        else
        {
            // Packages keep the fixed header; other elements get one line per wrapped name line
            // plus two, with at least three lines.
            var nameLines = Wrap(element.Name, minWidth);
            header = Math.Max(nameLines.Count + 2, 3) * LineHeight;
        }

        int packages = element.OwnedElements.OfType<IMyPackage>().Count();
        packages += packages > 0 ? 1 : 0;
        int interfaces = element.OwnedElements.OfType<IMyInterface>().Count();
        interfaces += interfaces > 0 ? 1 : 0;
        int operations = element.OwnedElements.OfType<IMyOperation>().Count(); // operations
        operations += operations > 0 ? 1 : 0;
        int properties = element.OwnedElements.OfType<IMyProperty>().Count(); // attributes
        properties += properties > 0 ? 1 : 0;

        // Tagged values whose names start with "{MetaClass}" or "_diagram_" don't count as visible
        // rows.
        int tags = element.OwnedTaggedValues.Count(p => !p.Name.StartsWith("{MetaClass}") && !p.Name.StartsWith("_diagram_")); // filter out some tagged values
        if (tags > 0) tags += 2; // Add two empty lines
        int doc = 0;
        if (includeNotes && !string.IsNullOrEmpty(element.Documentation))
        {
            // Each documentation line is wrapped at the box width, and blank resulting lines
            // aren't counted.
            doc = element.Documentation.Split('\n').SelectMany(content).ToList().Count(p => !string.IsNullOrEmpty(p));
            if (doc > 0) doc += 2; // Add two empty lines
        }
        // Text rows take LineHeight pixels and compartment rows take 16. Example: a class with a
        // one-line name, 3 properties and 2 counted tags gives 20 + 39 + (4 + 4) * 13 = 163.
        return new Box    // Set the box height and width
        {
            Element = element,
            Level = level,
            Width = gap + minWidth,
            Height = gap + header + (operations + properties + tags + doc) * LineHeight + (signals + packages + classes + interfaces) * 16
        };

        IEnumerable<string> content(string s) => Wrap(s, minWidth);
    }

    private static float Width(string text)
    {
        // The lock stops concurrent callers from measuring on the shared Graphics at the same
        // time.
        lock (Graphics)
        {
            return Graphics.MeasureString(text, Font).Width;
        }
    }

    private static List<string> Wrap(string original, int maxWidth)
    {
        var result = new List<string>();
        var words = original.Split(' ');
        // Each pass removes the words just emitted, so the loop ends when every word is on some
        // line.
        for (int wordCount; words.Length > 0; words = words.Skip(wordCount).ToArray())
        {
            for (wordCount = 1; wordCount <= words.Length; wordCount++)
            {
                // Finds the longest prefix that fits within maxWidth - 2. If every word fits,
                // wordCount ends one past the array length, and Take and Skip then clamp to all
                // words.
                if (Width(string.Join(' ', words.Take(wordCount))) > maxWidth - 2)
                {
                    // A single word wider than the limit still gets its own line, so wrapping
                    // always makes progress.
                    wordCount = wordCount > 1 ? wordCount - 1 : 1;
                    break;
                }
            }
            // An empty input splits into one empty word, so the result is then a single empty
            // line.
            result.Add(string.Join(' ', words.Take(wordCount)));
        }

        return result;
    }

    /// <summary>
    /// Arrange boxes in rows, each row centred in the available width
    /// Assumes that all boxes are the same size
    /// </summary>
    private static void Arrange(List<Box> boxes, int maxWidth)
    {
        // The horizontal gap is taken off once up front, so columns and centring use the reduced
        // width.
        maxWidth -= NestedCompartmentHorizontalGap;
        
        int offset = 0;
        int top = 0;
        var width = boxes[0].Width;
        var rowHeight = boxes[0].Height;
        // Boxes per row, capped at the count. With 5 boxes of width 80 and maxWidth 300: columns = 3,
        // areaWidth = 30, rows = 2, remainder = 2, x = 70.
        var columns = Math.Max(1, Math.Min(maxWidth / width, boxes.Count));
        var areaWidth = (maxWidth - columns * width) / 2;

        var rows = (int)Math.Ceiling((float)(boxes.Count) / columns);
        var remainder = boxes.Count % columns;
        // The last row is centred on its own box count, while full rows use areaWidth.
        var x = remainder == 0 ? areaWidth : (maxWidth - remainder * width) / 2;
        var index = 0;
        for (var j = 0; j < rows; j++)
        {
            for (var i = 0; i < columns && index < boxes.Count; i++)
            {
                var box = boxes[index];
                // Only the final row uses the separately centred start x.
                box.X = offset + (j + 1 == rows ? x : areaWidth);
                box.Y = top;
                offset += width;
                index++;
            }

            offset = 0;
            top += rowHeight;
        }
    }
    
    /// <summary>
    /// This method packs the boxes, tallest first, into an area
    /// about 1.33 times as wide as it is high
    /// </summary>
    private static void MakeAllElementsSubclassesSameWidth(List<Box> boxes)
    {
        long totalArea = 0;
        int maxWidth = 0;
        foreach (var t in boxes)
        {
            totalArea += (long)t.Width * t.Height;
            maxWidth = Math.Max(maxWidth, t.Width);
        }
        
        // Sorting tallest first lets each box split the free area it lands in with less wasted
        // height.
        boxes.Sort((a, b) => b.Height - a.Height);

        // Targets an area about 1.33 times as wide as high, allowing 5% slack, but never narrower
        // than the widest box. Example: two 100x100 boxes give 1.33 * sqrt(20000 / 0.95), about
        // 193.
        int width = (int)Math.Max(Math.Ceiling(1.33 * Math.Sqrt(totalArea / 0.95f)), maxWidth);
        // The one starting free area is unbounded in height, so a box can always be placed there.
        var freeAreas = new List<Box> { new Box { Width = width, Height = int.MaxValue } };
        foreach (var box in boxes)
        {
            // Free areas are scanned newest first, so gaps opened beside earlier boxes are filled
            // before falling back to the area below.
            for (int i = freeAreas.Count - 1; i >= 0; i--)
            {
                var freeArea = freeAreas[i];
                if (box.Height > freeArea.Height) continue;
                if (box.Width > freeArea.Width) continue;
                box.X = freeArea.X;
                box.Y = freeArea.Y;
                if (box.Width == freeArea.Width && box.Height == freeArea.Height)
                {
                    var last = freeAreas.Last();
                    freeAreas.RemoveAt(freeAreas.Count - 1);
                    // Exact fit: the last free area replaces the used one, which removes it from
                    // the list in constant time.
                    if (i < freeAreas.Count) freeAreas[i] = last;
                    break;
                }

                if (box.Width == freeArea.Width)
                {
                    freeArea.Y += box.Height;
                    freeArea.Height -= box.Height;
                    break;
                }

                if (box.Height == freeArea.Height)
                {
                    freeArea.X += box.Width;
                    freeArea.Width -= box.Width;
                    break;
                }

                // Otherwise the area is split: the strip to the right of the box, at the box's
                // height, becomes a new free area and the original shrinks to the space below.
                // With the two 100x100 boxes, the second one does not fit the 93-wide strip and
                // lands at (0, 100).
                freeAreas.Add(new Box
                {
                    X = freeArea.X + box.Width,
                    Y = freeArea.Y,
                    Width = freeArea.Width - box.Width,
                    Height = box.Height
                });
                freeArea.Height -= box.Height;
                freeArea.Y += box.Height;
                break;
            }
        }
    }
}

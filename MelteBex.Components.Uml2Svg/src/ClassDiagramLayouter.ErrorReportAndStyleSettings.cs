/*
 * Builds an SVG error summary and parses per-diagram style settings from a split field array.
 * BuildErrorReport merges the errors collected here with those gathered by the bounds tracker's
 * element converter and turns each error into one XHTML row. It wraps the rows in a foreignObject
 * inside an svg element sized to the tracked canvas and shifted by the negated origin.
 * DiagramStyleSettings keeps three parallel slots of styling per array. Its field constructor
 * applies the defaults first and then overwrites them from fixed array positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.Components.EAShapeScript2Svg.Exceptions;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;
using MelteBex.DataModels.MyUml.Uml2.Classes;

internal partial class ClassDiagramLayouter : DiagramConverterBase
{
    public static readonly string DefaultLabel = ResourceStrings.GetResourceString(5001);
    private static readonly Regex ValuePattern = new Regex(ResourceStrings.GetResourceString(5022), RegexOptions.Compiled);
    /// <summary>
    /// Number of values declared in the VisibilityKinds enum, taken once when the class is
    /// initialised.
    /// </summary>
    internal static readonly int FlagCount = Enum.GetValues(typeof(VisibilityKinds)).Length;
    private static readonly Regex NamePattern = new Regex(ResourceStrings.GetResourceString(5092), RegexOptions.Compiled);

    /// <summary>
    /// Creates the XHTML summary of the collected errors, or null when there are none.
    /// </summary>
    internal XElement BuildErrorReport()
    {
        List<XElement> errorBodyList = new List<XElement>();
        XElement summary = null;
        // Both error sources are checked, so errors from either one alone are enough to produce a
        // summary.
        if (errorEntries.Count > 0 || BoundsTracker.ElementConverter.ErrorsByName.Count > 0)
        {
            // Union yields each distinct entry of the two sources once, so an entry present
            // identically in both is listed a single time.
            foreach (var item in errorEntries.Union(BoundsTracker.ElementConverter.ErrorsByName))
            {
                string key = item.Key;
                foreach (var error in item.Value)
                {
                    errorBodyList.Add(new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(4907),
                        new XElement(DiagramGenerator.XHtmlNs + "kbd", key),
                        new XElement(DiagramGenerator.XHtmlNs + "kbd",
                            $"{(error.Exception is ShapeScriptReadException ? "" : ResourceStrings.GetResourceString(4913))}{error.Exception.Message}")));
                    // Only the first row of a group shows its key. For example, key "A" with three
                    // errors gives first cells "A", "", "".
                    key = "";
                }
            }

            // Negating the tracked origin moves the summary back onto the canvas. For example,
            // OriginX 20 and OriginY -5 give translate(-20,5).
            string transX = (-BoundsTracker.OriginX).ToValidSvgDecimal();
            string transY = (-BoundsTracker.OriginY).ToValidSvgDecimal();
            summary = new XElement(XNamespace.None + "svg",
                new XAttribute(ResourceStrings.GetResourceString(4875), BoundsTracker.CanvasWidth),
                new XAttribute(ResourceStrings.GetResourceString(4881), BoundsTracker.CanvasHeight),
                new XAttribute("transform", $"translate({transX},{transY})"),
                new XElement(DiagramGenerator.XHtmlNs + "foreignObject",
                    new XAttribute(ResourceStrings.GetResourceString(4989), "Summary"),
                    new XElement(DiagramGenerator.XHtmlNs + ResourceStrings.GetResourceString(4931),
                        new XAttribute(ResourceStrings.GetResourceString(4989), "errorBody"),
                        new XElement(DiagramGenerator.XHtmlNs + "h1", "Collected Errors"),
                        errorBodyList)
                ));
        }
        // Stays null when neither source holds any errors.
        return summary;
    }

    /// <summary>
    /// Each array holds three entries, and the same index across arrays describes one styled slot.
    /// </summary>
    private class DiagramStyleSettings
    {
        public readonly string Caption;
        public readonly bool IsEnabled;
        public readonly string[] Prefixes;
        public readonly bool[] ItalicFlags;
        public readonly string[] Names;
        public readonly string[] Colors;
        public readonly string[] BodyPostFixes;
        public readonly bool[] UnderlineFlags;
        public readonly bool[] BoldFlags;
        public readonly bool[] HiddenFlags;
        public readonly bool[] ShadowFlags;
        public readonly int LineWeight;
        public readonly int TextSize;
        /// <summary>
        /// Defaults to an empty caption and a disabled state, with all flags false, the same
        /// resource colour and postfix in every slot, slot names "body", and weight and size 10.
        /// </summary>
        public DiagramStyleSettings()
        {
            Caption = string.Empty;
            IsEnabled = false;
            Prefixes = new string[] { string.Empty, string.Empty, string.Empty };
            ItalicFlags = new bool[] { false, false, false };
            Colors = new string[] { ResourceStrings.GetResourceString(20606), ResourceStrings.GetResourceString(20606), ResourceStrings.GetResourceString(20606) };
            Names = new string[] { "body", "body", "body" };
            BodyPostFixes = new string[] { ResourceStrings.GetResourceString(20593), ResourceStrings.GetResourceString(20593), ResourceStrings.GetResourceString(20593) };
            BoldFlags = new bool[] { false, false, false };
            ShadowFlags = new bool[] { false, false, false };
            UnderlineFlags = new bool[] { false, false, false };
            HiddenFlags = new bool[] { false, false, false };
            LineWeight = 10;
            TextSize = 10;
        }
        /// <summary>
        /// The array needs at least 32 entries; index 11 is never read. Chaining to the default
        /// constructor creates the arrays before they are filled. A flag is true only for exactly
        /// "1". A non-numeric colour field throws from Convert.ToInt32.
        /// </summary>
        public DiagramStyleSettings(string[] fields) : this()
        {
            Caption = fields[0];
            Prefixes[0] = fields[1];
            Prefixes[1] = fields[2];
            Prefixes[2] = fields[3];
            ItalicFlags[0] = (fields[4] == "1");
            ItalicFlags[1] = (fields[5] == "1");
            ItalicFlags[2] = (fields[6] == "1");
            IsEnabled = (fields[7] == "1");
            // Each colour arrives as a decimal integer and is stored in the hex form produced by
            // DecimalColorToHex.
            Colors[0] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(fields[8]));
            Colors[1] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(fields[9]));
            Colors[2] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(fields[10]));
            Names[0] = fields[12];
            Names[1] = fields[13];
            Names[2] = fields[14];
            BodyPostFixes[0] = fields[15];
            BodyPostFixes[1] = fields[16];
            BodyPostFixes[2] = fields[17];
            BoldFlags[0] = (fields[18] == "1");
            BoldFlags[1] = (fields[19] == "1");
            BoldFlags[2] = (fields[20] == "1");

            UnderlineFlags[0] = (fields[21] == "1");
            UnderlineFlags[1] = (fields[22] == "1");
            UnderlineFlags[2] = (fields[23] == "1");

            ShadowFlags[0] = (fields[24] == "1");
            ShadowFlags[1] = (fields[25] == "1");
            ShadowFlags[2] = (fields[26] == "1");

            HiddenFlags[0] = (fields[27] == "1");
            HiddenFlags[1] = (fields[28] == "1");
            HiddenFlags[2] = (fields[29] == "1");

            // Convert.ToInt16 throws for text outside the short range even though the fields are
            // ints, so larger weights or sizes fail here.
            LineWeight = Convert.ToInt16(fields[30]);
            TextSize = Convert.ToInt16(fields[31]);
        }
    }
}

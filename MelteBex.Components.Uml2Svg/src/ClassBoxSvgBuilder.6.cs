/*
 * Merges the per-id errors collected here with those from the edge renderer into XHTML rows inside
 * one SVG foreignObject, so that generation failures show up in the drawing itself. Every error
 * gets a row; the id appears only on the first row of its group. MemberRow turns one flat string
 * array of member formatting settings into parallel three-slot arrays, starting from fixed
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.Components.EAShapeScript2Svg.EaShapeScript;
using MelteBex.Components.Uml2Svg;
using MelteBex.Components.Uml2Svg.Extensions;

internal partial class ClassBoxSvgBuilder : DiagramComponentBase
{
    public static readonly string DefaultText = "umldiagrams.generation";
    /// <summary>
    /// The value of DiagramGenerator.Guid is inserted into the pattern as is and captured as group
    /// 1. The lazy .*? stops at the first closing underline tag, so adjacent note links are matched
    /// one at a time.
    /// </summary>
    private static readonly Regex NumberPattern = new($@"<a href=\""uc://({DiagramGenerator.Guid})\""><u>Note:.*?</u></a>", RegexOptions.Compiled);
    /// <summary>
    /// Set once, when the type is initialised, to the number of members declared in
    /// VisibilityKinds.
    /// </summary>
    internal static readonly int MaxErrorCount = Enum.GetValues(typeof(VisibilityKinds)).Length;
    private static readonly Regex TokenPattern = new("", RegexOptions.Compiled);

    /// <summary>
    /// Maps an id to every error recorded for it. BuildErrorReport reads these entries together
    /// with the edge renderer's ErrorsPerId.
    /// </summary>
    private readonly Dictionary<string, List<ErrorEntry>> errorEntries;

    /// <summary>
    /// Returns null when neither collection holds any entry, so callers must handle a missing
    /// report.
    /// </summary>
    internal XElement BuildErrorReport()
    {
        XElement compartments = null;
        if (errorEntries.Count > 0 || DiagramGenerator.EdgeRenderer.ErrorsPerId.Count > 0)
        {
            var rows = new List<XElement>();
            // Union compares whole key/value pairs by their default equality, which for the list
            // value is by reference. An id present in both dictionaries therefore produces two
            // separate row groups.
            foreach (var item in errorEntries.Union(DiagramGenerator.EdgeRenderer.ErrorsPerId))
            {
                var key = item.Key;
                foreach (var error in item.Value)
                {
                    rows.Add(new XElement(DiagramGenerator.XHtmlNs + "tr",
                                    new XElement(DiagramGenerator.XHtmlNs + "td", key),
                                    new XElement(DiagramGenerator.XHtmlNs + "td", (error.Exception is MelteBex.Components.EAShapeScript2Svg.Exceptions.ShapeScriptReadException ? "" : "") + error.Exception.Message)));
                    key = ""; // only first time the key should be added
                }
            }
            // The origins are negated so the translate undoes the diagram's origin shift and the
            // report starts at the visible top-left. For example, an OriginX of 15 gives an x
            // offset of -15.
            var lEft = (-DiagramGenerator.OriginX).ToValidSvgDecimal();
            var top = (-DiagramGenerator.OriginY).ToValidSvgDecimal();
            // Width and height come from the full SVG size, so the report spans the whole image.
            compartments = new XElement("foreignObject",
                            new XAttribute("width", DiagramGenerator.SvgWidth),
                            new XAttribute("height", DiagramGenerator.SvgHeight),
                            new XAttribute("transform", $"translate({lEft}px {top}px)"),
                            new XElement(DiagramGenerator.XHtmlNs + "div", new XAttribute("style", "padding:0;margin:0"),
                                new XElement(DiagramGenerator.XHtmlNs + "div", new XAttribute("style", "padding-left:4px"),
                                    new XElement(DiagramGenerator.XHtmlNs + "p", "See Scripting Console for more information."),
                                    rows)));
        }
        return compartments;
    }

    /// <summary>
    /// Holds formatting for a member row in three parallel slots: names, visibility, colours,
    /// values, texts, and the underline, italic, bold and strike flags.
    /// </summary>
    private class MemberRow
    {
        public readonly string Key;
        public readonly bool Enabled;
        public readonly string[] Names;
        public readonly bool[] VisibleFlags;
        public readonly string[] Values;
        public readonly string[] Colors;
        public readonly string[] Texts;
        public readonly bool[] UnderlineFlags;
        public readonly bool[] BoldFlags;
        public readonly bool[] ItalicFlags;
        public readonly bool[] StrikeFlags;
        public readonly int LineSpacing;
        public readonly int FontSize;

        /// <summary>
        /// The defaults are black colours, values and sizes of 10, empty texts, every flag false
        /// and the row disabled.
        /// </summary>
        public MemberRow()
        {
            Key = string.Empty;
            Values = new string[] { "10", "10", "10" };
            Colors = new string[] { "#000000", "#000000", "#000000" };
            Texts = new string[] { string.Empty, string.Empty, string.Empty };
            UnderlineFlags = new bool[3];
            BoldFlags = new bool[3];
            ItalicFlags = new bool[3];
            Names = new string[] { string.Empty, string.Empty, string.Empty };
            VisibleFlags = new bool[3];
            Enabled = false;
            StrikeFlags = new bool[3];
            LineSpacing = 10;
            FontSize = 10;
        }

        /// <summary>
        /// Expects at least 32 entries; a shorter array throws IndexOutOfRangeException. Index 11
        /// is not read. A flag is true only for the exact text "1", so "true" or " 1" count as
        /// false.
        /// </summary>
        public MemberRow(string[] helperStringArray) : this()
        {
            Key = helperStringArray[0];
            Names[0] = helperStringArray[1];
            Names[1] = helperStringArray[2];
            Names[2] = helperStringArray[3];
            VisibleFlags[0] = helperStringArray[4] == "1";
            VisibleFlags[1] = helperStringArray[5] == "1";
            VisibleFlags[2] = helperStringArray[6] == "1";
            Enabled = helperStringArray[7] == "1";
            // Convert.ToInt32 reads the colour as decimal text and throws FormatException on
            // anything non-numeric.
            Colors[0] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(helperStringArray[8]));
            Colors[1] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(helperStringArray[9]));
            Colors[2] = ContentExtensions.DecimalColorToHex(Convert.ToInt32(helperStringArray[10]));
            Values[0] = helperStringArray[12];
            Values[1] = helperStringArray[13];
            Values[2] = helperStringArray[14];
            Texts[0] = helperStringArray[15];
            Texts[1] = helperStringArray[16];
            Texts[2] = helperStringArray[17];
            UnderlineFlags[0] = helperStringArray[18] == "1";
            UnderlineFlags[1] = helperStringArray[19] == "1";
            UnderlineFlags[2] = helperStringArray[20] == "1";
            ItalicFlags[0] = helperStringArray[21] == "1";
            ItalicFlags[1] = helperStringArray[22] == "1";
            ItalicFlags[2] = helperStringArray[23] == "1";
            BoldFlags[0] = helperStringArray[24] == "1";
            BoldFlags[1] = helperStringArray[25] == "1";
            BoldFlags[2] = helperStringArray[26] == "1";
            StrikeFlags[0] = helperStringArray[27] == "1";
            StrikeFlags[1] = helperStringArray[28] == "1";
            StrikeFlags[2] = helperStringArray[29] == "1";
            // Convert.ToInt16 throws OverflowException for values above 32767 before the result is
            // widened to int.
            FontSize = Convert.ToInt16(helperStringArray[30]);
            LineSpacing = Convert.ToInt16(helperStringArray[31]);
        }
    }
}

/*
 * Holds per-stereotype styling data (name, script, decimal colors, border width) and two helpers
 * for rendered diagrams. GetDiagramFrameTitle builds an HTML-encoded frame label from a graph
 * node's element, and FixSvgSizeToMatchEaPicture rescales an SVG document's root size and rewrites
 * its viewBox in place.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Loader;
using System.Text.Encodings.Web;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using MelteBex.DataModels.WeltaTro.MetaData;
using SkiaSharp;


namespace MelteBex.Components.Uml2Svg.Extensions
{
    public static partial class ContentExtensions
    {
        public class StereotypeShapeScript
        {
            public string StereotypeName;
            public string Script;
           
            /// <summary>
            /// Colors are held as decimal integers, and each of these four values starts at -1
            /// until it is set.
            /// </summary>
            public int FillColDec = -1;
            public int FontColDec = -1;
            public int BorderColDec = -1;
            public int BorderWidth = -1;
        }


        public static string GetDiagramFrameTitle(this IMyGraphNode graphNode)
        {
            var element = graphNode.Element;
            // The first stereotype whose qualified name starts with the resource string wins; with
            // none, the element's UML type name, lower-cased, is used instead.
            var stereotype = element.Stereotypes.FirstOrDefault(s => s.QualifiedName.StartsWith(ResourceStrings.GetResourceString(31790)));
            var stereotypeName = stereotype != null ? HtmlEncode(stereotype.Name) : element.UmlType.ToString().ToLower();

            // Both names are HTML-encoded, so "<pkg>" is the only raw markup in the label.
            return "<pkg> " + stereotypeName + " " + HtmlEncode(element.Name);
        }
        public static void FixSvgSizeToMatchEaPicture(this System.Xml.Linq.XDocument document)
        {
            // The root must have width and height attributes, which are parsed with the invariant
            // culture. Example: a width of 100 becomes 136.5.
            var widthString = document.Root.Attribute("width").Value;
            var doubleWidth = Convert.ToDouble(widthString, CultureInfo.InvariantCulture);
            document.Root.Attribute("width").Value = (doubleWidth * 1.365).ToValidSvgDecimal();

            var heightString = document.Root.Attribute("height").Value;
            var doubleHeight = Convert.ToDouble(heightString, CultureInfo.InvariantCulture);
            document.Root.Attribute("height").Value = (doubleHeight * 1.365).ToValidSvgDecimal();

            // Prepends "0 0 " to the first svg element's existing viewBox value; with no viewBox
            // the null concatenates as empty, giving just "0 0 ".
            var xElement = document.Descendants().FirstOrDefault(element => element.Name.LocalName == "svg");
            if (xElement != null)
                xElement.SetAttributeValue("viewBox",
                    "0 0 " + xElement.Attribute("viewBox")?.Value);
        }
       
    }
}

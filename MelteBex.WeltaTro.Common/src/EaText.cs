/*
 * Turns EA note text into HTML fragments. EaText2Html walks the text once, tracking tag depth so
 * that tabs and line feeds outside markup become character references. In strict mode it then
 * parses the result as XML and falls back to HTML-encoding the raw text when that fails. The other
 * helpers strip low decimal character references from text.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace MelteBex.WeltaTro.Common {
    public static class EaText {
        /// <summary>
        /// Matches decimal references with values 0 to 19 written without leading zeros:
        /// "a&amp;#10;b" becomes "ab", while "&amp;#09;" and "&amp;#20;" stay.
        /// </summary>
        private static readonly Regex XmlInvalidCharReferences = new Regex(@"&#(1[0-9]|[0-9]);");

        public static string RemoveXmlInvalidChars(string text) {
            return XmlInvalidCharReferences.Replace(text, "");
        }

        public static string HtmlEncodeNoXmlInvalidChars(string text) {
            var htmlEncoded = WebUtility.HtmlEncode(text) ?? "";

            return RemoveXmlInvalidChars(htmlEncoded);
        }

        /// <summary>
        /// A null result for blank input still yields an empty html/body wrapper.
        /// </summary>
        public static string EaText2Html(string eaText, bool strict = true) {
            var htmlText = EaText2Html(eaText, out _, strict);
            return $"<html><body>{htmlText}</body></html>";
        }

        /// <summary>
        /// Returns null for null or whitespace input, and leaves noteElement null unless the strict
        /// parse succeeds.
        /// </summary>
        public static string? EaText2Html(string? eaText, out XElement? noteElement, bool strict = true) {
            noteElement = null;
            if (string.IsNullOrWhiteSpace(eaText))
                return null;

            try {
                var depth = 0;

                var isOpeningTag = false;
                var isClosingTag = false;

                var sb = new StringBuilder();

                // Depth rises on each '<' and drops by two, never below zero, at a '>' that ends a
                // tag in which a '/' was seen. Example: in "<b>x</b>" depth is 1 at "x" and back
                // to 0 after the final '>'; text outside any element is at depth 0.
                for (var pos = 0; pos < eaText.Length; pos++) {
                    var c = eaText[pos];

                    if (c == '/') {
                        isClosingTag = true;
                    }
                    else if (c == '<') {
                        isOpeningTag = true;
                        isClosingTag = false;
                        depth++;
                    }
                    else if (c == '>') {
                        if (isOpeningTag && isClosingTag)
                            depth = Math.Max(0, depth - 2);
                        isOpeningTag = false;
                    }

                    // Tabs and line feeds are turned into references only at depth 0; inside
                    // elements they are copied unchanged.
                    if (depth == 0) {
                        if (c == '\t')
                            sb.Append("&#9;");
                        else if (c == '\n')
                            sb.Append("&#10;");
                        else
                            sb.Append(c);
                    }else {
                        sb.Append(c);
                    }
                }

                // CRLF references already in the input collapse to one line-feed reference, and
                // every tab reference, including those just written, becomes a non-breaking space:
                // "a\tb" ends as "a&#160;b".
                sb.Replace("&#13;&#10;", "&#10;").Replace("&#9;", "&#160;");

                var htmlText = sb.ToString();
                if (!strict)
                    return htmlText;

                // The fragment is wrapped in a prefixed root element only to check that it is
                // well-formed XML; an XmlException skips to the encoded fallback.
                noteElement = XElement.Parse($"<d:root xmlns:d=\"xhtml\">{htmlText}</d:root>");

                if (!(noteElement?.IsEmpty ?? true))
                    return htmlText;
            }
            catch (XmlException) {
                ////Eat XML exceptions: return element-less, entity-free (because unparseable)
            }

            // Fallback: the original text, HTML-encoded so it is read as text rather than markup,
            // with references 0 to 19 removed.
            return string.Format("{0}", EaText.HtmlEncodeNoXmlInvalidChars(eaText));
        }
    }
}

/*
 * Cleans HTML so that its text nodes hold no raw markup or control characters. ToCleanHtmlText
 * parses the HTML with HtmlAgilityPack and escapes and rewrites each text node's content in a
 * string buffer. It then parses the rewritten text again and deletes any control characters still
 * found in text nodes. The private helpers find control characters and either map them to
 * references or remove them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using HtmlAgilityPack;

namespace MelteBex.WeltaTro.Common {
    public static class HtmlExtensions {
        /// <summary>
        /// Code points below 32 plus DEL (127) count as control characters; tab and line feed are
        /// included.
        /// </summary>
        private static bool IsControlCharacter(char c) {
            ////Regular ASCII 0 to 32 is additional invalid
            return c < 32 || c == 127;
        }

        private static IEnumerable<char> GetControlCharacters(string s) {
            return s.Where(IsControlCharacter);
        }

        /// <summary>
        /// Only tab and line feed get hexadecimal references; any other control character maps to
        /// an empty string, so replacing with it deletes the character.
        /// </summary>
        private static string ToCharacterReference(char c) {
            string reference;

            switch (c) {
                case '\t':
                    reference = "&#x09;";
                    break;
                case '\n':
                    reference = "&#x0A;";
                    break;
                default:
                    reference = string.Empty;
                    break;
            }

            return reference;
        }

        /// <summary>
        /// Each listed character is replaced everywhere in s; duplicates in chars do no harm
        /// because a repeat finds nothing left to replace.
        /// </summary>
        private static string ReplaceWithCharacterReferences(string s, IEnumerable<char> chars) {
            foreach (var c in chars) {
                ////Regular ASCII 0 to 32 is additional invalid
                s = s.Replace(c.ToString(), ToCharacterReference(c));
            }

            return s;
        }

        private static string RemoveCharacters(string s, IEnumerable<char> chars) {
            foreach (var c in chars) {
                ////Regular ASCII 0 to 32 is additional invalid
                s = s.Replace(c.ToString(), string.Empty);
            }

            return s;
        }

        /// <summary>
        /// Null or empty input, and HTML without text nodes, is returned unchanged.
        /// </summary>
        public static string ToCleanHtmlText(this string htmlText) {
            if (string.IsNullOrEmpty(htmlText))
                return htmlText;
            ////Load HtmlDocument
            var htmlDocument = new HtmlDocument();
            htmlDocument.LoadHtml(htmlText);

            ////Replace all textnodes containing invalid characters
            var textNodes = htmlDocument.DocumentNode.SelectNodes(".//text()");
            if (textNodes == null || textNodes.Count < 1)
                return htmlText;

            // Rewrites work on the buffer by string value, not by node position: each replacement
            // changes every occurrence of the node's text anywhere in the buffer.
            var sb = new StringBuilder(htmlText);
            foreach (var textNode in textNodes) {
                var htmlTextNode = (HtmlTextNode)textNode;
                var nodeText = htmlTextNode.InnerText;
                // IsValidText fails when the text holds characters such as '<' or '>'. The node
                // text is then escaped, and the escaped form is used in the control-character step
                // so that step finds its match in the buffer.
                if (!SecurityElement.IsValidText(nodeText)) {
                    ////Simply escape xml in text nodes that feature control characters
                    var escapedText = SecurityElement.Escape(nodeText);
                    sb = sb.Replace(nodeText, escapedText);
                    nodeText = escapedText;
                }

                var invalidChars = GetControlCharacters(nodeText);
                // Tab and line feed become references and other control characters vanish:
                // "a\tb\rc" becomes "a&#x09;bc".
                if (invalidChars.Any())
                    ////Replace tab and line feed with character references
                    sb = sb.Replace(nodeText, ReplaceWithCharacterReferences(nodeText, invalidChars));
            }

            var newHtmlText = sb.ToString();

            ////Load HtmlDocument again and replace all 'not allowed' invalid characters
            htmlDocument = new HtmlDocument();
            // A second parse of the rewritten text finds the text nodes as they now stand; control
            // characters still present there are removed outright rather than turned into
            // references.
            htmlDocument.LoadHtml(newHtmlText);

            ////Replace all textnodes containing invalid characters
            var reparsedTextNodes = htmlDocument.DocumentNode.SelectNodes("//text()");
            if (reparsedTextNodes == null || reparsedTextNodes.Count < 1)
                return newHtmlText;

            foreach (var textNode in reparsedTextNodes) {
                var htmlTextNode = (HtmlTextNode)textNode;
                var invalidChars = GetControlCharacters(htmlTextNode.InnerText);
                if (invalidChars.Any())
                    ////Replace tab and line feed with character references
                    sb = sb.Replace(htmlTextNode.InnerText, RemoveCharacters(htmlTextNode.InnerText, invalidChars));
            }

            return sb.ToString();
        }
    }
}

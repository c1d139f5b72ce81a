/*
 * Converts EA note text into an XHTML fragment: outside markup, newlines become line breaks and
 * tabs become spaces, while text inside angle brackets is copied as is. In strict mode the result
 * is parsed inside an XHTML div to prove it is well-formed XML. Text that fails the check is
 * HTML-encoded, stripped of Unicode "other" category characters and wrapped in an error div.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using MelteBex.Components.Uml2Svg;

// ReSharper disable once CheckNamespace
namespace MelteBex.Components.Uml2Svg
{
    public static class EaText
    {
        /// <summary>
        /// Drops every run of \p{C} characters (controls, format, private-use and similar); the
        /// regex is a static field, so it is built once.
        /// </summary>
        public static string RemoveXmlInvalidChars(string text)
        {
            return s_invalidCharsRegex.Replace(text, "");
        }

        public static string HtmlEncodeNoXmlInvalidChars(string text)
        {
            var escaped = System.Net.WebUtility.HtmlEncode(text);
            // WebUtility.HtmlEncode returns null for null input, so null becomes an empty string
            // here.
            if (escaped == null)
            {
                escaped = "";
            }
            return RemoveXmlInvalidChars(escaped);
        }

        public static string EaText2Html(string eaText, bool strict = true)
        {
            // For blank input the inner overload returns null, giving an empty span.
            return $"<span xmlns='{DiagramGenerator.XHtmlNs}'>{EaText2Html(eaText, out _, strict)}</span>";
        }

        public static string EaText2Html(string eaText, out XElement noteElement, bool strict = true)
        {
            noteElement = null;
            if (!string.IsNullOrWhiteSpace(eaText))
            {
                try
                {
                    // lt tracks markup depth. Each '<' adds one, and a '>' closing a tag that saw
                    // '/' subtracts two. For "<b>x</b>": the first '<' gives 1, "x" stays raw, the
                    // second '<' gives 2, and the final '>' gives 0. For "<br/>", the clamp turns
                    // -1 into 0.
                    var lt = 0;
                    var tag = false;
                    var closing = false;
                    var stringBuilder = new System.Text.StringBuilder();
                    for (var index = 0; index < eaText.Length; ++index)
                    {
                        var ch = eaText[index];
                        // Any '/' sets the flag, even in plain text; only the next '<' clears it.
                        if (ch == '/')
                        {
                            closing = true;
                        }
                        else if (ch == '<')
                        {
                            tag = true;
                            closing = false;
                            ++lt;
                        }
                        else if (ch == '>')
                        {
                            if (tag && closing)
                                lt = Math.Max(0, lt - 2);
                            tag = false;
                        }
                        // Inside markup, newlines and tabs are copied unchanged rather than
                        // converted.
                        if (lt > 0)
                        {
                            stringBuilder.Append(ch);
                        }
                        else if (ch == '\n')
                        {
                            stringBuilder.Append("<br />");
                        }
                        else if (ch == '\t')
                        {
                            stringBuilder.Append(" ");
                        }
                        else
                        {
                            stringBuilder.Append(ch);
                        }
                    }
                    // A slash next to an encoded angle bracket is dropped, so "&lt;/b&gt;" becomes
                    // "&lt;b&gt;".
                    stringBuilder.Replace("&lt;/", "&lt;").Replace("/&gt;", "&gt;");
                    var result = stringBuilder.ToString();
                    if (strict)
                    {
                        // Ensure result is valid XML.
                        noteElement =
                            XElement.Parse(
                                $"<div xmlns='{DiagramGenerator.XHtmlNs}' style='vertical-align: middle; white-space: nowrap;'>{result}</div>");
                        // An element with no content counts as a failure and falls through to the
                        // error div.
                        if (!noteElement.IsEmpty)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        return result;
                    }
                }
                catch (XmlException)
                {
                    // Invalid XML.
                }
                // Reached after an XmlException or an empty parsed element; shows the original
                // text encoded.
                return $"<div class='diagramTextError'>{HtmlEncodeNoXmlInvalidChars(eaText)}</div>";
            }
            // Null or whitespace input yields null, and noteElement stays null.
            return null;
        }

        private static readonly Regex s_invalidCharsRegex =
            new(@"\p{C}+");
    }
}

/*
 * Converts note text that may hold inline markup into XHTML fragments for diagram output. The core
 * overload scans the text once, tracking tag depth so that tabs and line feeds are rewritten only
 * outside tags. In strict mode it test-parses the result as XML, and on a parse failure it falls
 * back to the whole HTML-encoded text. The regex helpers strip characters that XML does not allow.
 */
using System.Xml.Linq;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace MelteBex.Components.Uml2Svg;

public static class EaText
{
    
    // below valid char list is pretty much as described in xml specs
    // except that we skip anything < 0x20, other than \t\n\r
    const string listOfValidCharsRanges =
                             @"\t" +       // 0x09
                             @"\n" +       // 0x0A
                             @"\r" +       // 0x0D
                             @"\u0020-\uD7FF" +
                             @"\uE000-\uFFFD";
    /// <summary>
    /// Matches any single character outside the listed ranges, so lone surrogates and both halves
    /// of a surrogate pair (such as emoji) are removed, as are U+FFFE and U+FFFF.
    /// </summary>
    static readonly Regex XmlInvalidRemover = new Regex(@"[^" + listOfValidCharsRanges + @"]");
    /// <summary>
    /// Remove any characters that are not allowed in XML.
    /// </summary>
    public static string RemoveXmlInvalidChars(string text)
    {
        return XmlInvalidRemover.Replace(text, "");
    }
    /// <summary>
    /// HTML Encode but also remove any characters that are not allowed in XML.
    /// </summary>
    public static string HtmlEncodeNoXmlInvalidChars(string text)
    {
        // Null becomes an empty string. Encoding runs before stripping, so entities produced by
        // encoding are not affected.
        return RemoveXmlInvalidChars(System.Net.WebUtility.HtmlEncode(text ?? ""));
    }

    /// <summary>
    /// Wraps the converted text in a styled XHTML div. When the core overload returns null, the
    /// paragraph is empty, and on the fallback path a second div ends up nested inside this one.
    /// </summary>
    public static string EaText2Html(string eaText, bool strict = true)
    {
        var res = EaText2Html(eaText, out XElement _, strict);

        return
            $"""
             <div xmlns="{DiagramGenerator.XHtmlNs}" style="font-family: 'Helvetica Neue'; font-size: 10pt; padding: 0; margin: 0; text-align: left; background-color: transparent;">
                 <p style="margin: 0; padding: 0px; text-align: left;">
                     {res}
                 </p>
             </div>
             """;
    }

    /// <summary>
    /// Returns null for null or whitespace input. noteElement stays null unless the strict parse
    /// succeeds.
    /// </summary>
    public static string EaText2Html(string eaText, out XElement noteElement, bool strict = true)
    {
        noteElement = null;
        if (!string.IsNullOrWhiteSpace(eaText))
        {
            try
            {
                // level counts open tags, isParagraph means the scan is inside angle brackets, and
                // lastWasParagraph records whether a '/' appeared since the last '<'.
                var level = 0; var isParagraph = false; var lastWasParagraph = false;
                var newEaText = new StringBuilder();
                // Replace carriage returns/line feeds by double space and line feed, replace tabs by 4 non-breaking spaces
                for (var i = 0; i < eaText.Length; i++)
                {
                    var character = eaText[i];
                    if (character == '/')
                    {
                        lastWasParagraph = true;
                    }
                    else if (character == '<')
                    {
                        isParagraph = true;
                        lastWasParagraph = false;
                        level++;
                    }
                    else if (character == '>')
                    {
                        if (isParagraph && lastWasParagraph)
                        {
                            // A closing tag such as </b> raises level from 1 to 2 at '<', then
                            // drops it by two here to 0.
                            level = Math.Max(0, level - 2);
                        }
                        isParagraph = false;
                    }

                    // Outside any tag, "a\tb" becomes "a&nbsp;&nbsp;&nbsp;&nbsp;b". A line feed
                    // inside <b>…</b> is kept unchanged.
                    if (level == 0)
                    {
                        switch (character)
                        {
                            case '\t':
                                newEaText.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
                                break;
                            case '\n':
                                newEaText.Append("  <br />");
                                break;
                            default:
                                newEaText.Append(character);
                                break;
                        }
                    }
                    else
                    {
                        newEaText.Append(character);
                    }
                }

                // Encoded carriage returns are dropped and encoded line feeds become breaks. This
                // pass covers tag content too.
                newEaText.Replace("&#13;", "").Replace("&#10;","<br />");

                var newText = newEaText.ToString();
                if (strict)
                {
                    // The xmlns wrapper lets the parse check the markup as XHTML. Unbalanced tags
                    // throw an XmlException here.
                    var noteXml = $"""<config xmlns="{DiagramGenerator.XHtmlNs}"><p>{newText}</p></config>""";
                    noteElement = XElement.Parse(noteXml);
                    if (!noteElement.IsEmpty)
                    {
                        return newText;
                    }
                }
                else
                {
                    return newText;
                }
            }
            catch (XmlException)
            {
                //Text couldn't be parsed, so just use text instead
            }
            return $"<div xmlns=\"http://www.w3.org/1999/xhtml\" style=\"font-family: 'Helvetica Neue'; font-size: 10pt; padding: 0; margin: 0; text-align: left; background-color: transparent;\"><p style=\"margin: 0; padding: 0px; text-align: left;\">{HtmlEncodeNoXmlInvalidChars(eaText)}</p></div>";
        }
        return null;
    }
}

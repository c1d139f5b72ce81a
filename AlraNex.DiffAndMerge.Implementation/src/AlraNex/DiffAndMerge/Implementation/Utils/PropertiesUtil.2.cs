/*
 * Helpers for showing property values as HTML. They convert text through the shared EaText
 * converter, decide which property ids get a rich preview, turn zipped base64 RTF into an HTML
 * fragment, and build a colored HTML diff of two values. GetRtfAsHtml chains the private helpers:
 * UnZippedStringFromBase64 decodes and unzips the data, then the text is streamed into the Telerik
 * RTF importer and exported as an HTML fragment. Any failure in that chain falls back to returning
 * the input unchanged. GetColoredDiff can replace very large diffs with the LargeValueExpander
 * link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using HtmlDiff;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using Telerik.Windows.Documents.Flow.FormatProviders.Html;
using Telerik.Windows.Documents.Flow.FormatProviders.Rtf;

namespace AlraNex.DiffAndMerge.Implementation.Utils
{
    public static class PropertiesUtil
    {
        /// <summary>
        /// Null or empty input is returned as is, without calling the converter.
        /// </summary>
        public static string EaText2Html(string eaText)
        {
            if (!string.IsNullOrEmpty(eaText))
            {
                return MelteBex.WeltaTro.Common.EaText.EaText2Html(eaText, false);
            }

            return eaText;
        }

        /// <summary>
        /// This defines which properties can be displayed rich-formatted in html.
        /// </summary>
        public static List<string> GetPropertiesWithHtmlPreview()
        {
            // Returns the shared list itself, so a caller that changes it also changes what
            // IsPropertyWithHtmlPreview reports.
            return PropertiesWithHtmlPreview;
        }

        /// <summary>
        /// The canonicalId of all properties that can be displayed rich-formatted in html.
        /// </summary>
        private static readonly List<string> PropertiesWithHtmlPreview = new List<string>
        {
            new PropertyIdentifier("Documentation", "Documentation", "MyUml").CanonicalId,
            new PropertyIdentifier("Body", "Body", "MyUml").CanonicalId,
            PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::StrContent").CanonicalId,
            PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::BinContent").CanonicalId
        };

        /// <summary>
        /// Null or empty ids are rejected before the membership check.
        /// </summary>
        public static bool IsPropertyWithHtmlPreview(string canonicalId)
        {
            return !string.IsNullOrEmpty(canonicalId) && PropertiesWithHtmlPreview.Contains(canonicalId);
        }


        /// <summary>
        /// The canonicalId of all properties that contain rtf formatted documentation
        /// </summary>
        private static readonly List<string> PropertiesWithRtfData = new List<string>
        {
            PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::BinContent").CanonicalId
        };

        public static bool IsPropertyWithRtfData(string canonicalId)
        {
            return !string.IsNullOrEmpty(canonicalId) && PropertiesWithRtfData.Contains(canonicalId);
        }

        /// <summary>
        /// Returns the original base64 string whenever the data is empty or cannot be unzipped,
        /// when the providers cannot import or export, or when any step throws.
        /// </summary>
        public static string GetRtfAsHtml(ILogger logger, string base64Encoded)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64Encoded))
                {
                    var rtfEncoded = UnZippedStringFromBase64(logger, base64Encoded);
                    if (!string.IsNullOrEmpty(rtfEncoded))
                    {
                        var rtfFormatProvider = new RtfFormatProvider();
                        var htmlFormatProvider = new HtmlFormatProvider();
                        // Fragment export yields markup without a full document wrapper; any
                        // remaining body tags are trimmed below.
                        htmlFormatProvider.ExportSettings.DocumentExportLevel = DocumentExportLevel.Fragment;
                        if (rtfFormatProvider.CanImport && htmlFormatProvider.CanExport)
                        {
                            using (var rtfStream = GetMemoryStreamFromString(rtfEncoded))
                            {
                                var rtfDocument = rtfFormatProvider.Import(rtfStream);

                                var htmlFromRtf = htmlFormatProvider.Export(rtfDocument);

                                // This is a workaround for never having empty body tags in the html
                                // otherwise it will break when doing a string HtmlDiff
                                if (htmlFromRtf.StartsWith("<body>"))
                                {
                                    // 6 is the length of "<body>" and 7 below is the length of
                                    // "</body>", so "<body><p>x</p></body>" becomes "<p>x</p>".
                                    htmlFromRtf = htmlFromRtf.Substring(6);
                                }

                                if (htmlFromRtf.EndsWith("</body>"))
                                {
                                    htmlFromRtf = htmlFromRtf.Substring(0, htmlFromRtf.Length - 7);
                                }


                                return $"<div class=\"rtf-data\">{htmlFromRtf}</div>";
                            }
                        }
                    }
                }

                return base64Encoded;
            }
            catch (Exception e)
            {
                logger.LogWarning(e, "Could not extract RTF from HTML.");
                return base64Encoded;
            }
        }

        /// <summary>
        /// The writer is flushed but not disposed, because disposing it would close the returned
        /// stream. The position is reset so the importer reads from the start.
        /// </summary>
        private static Stream GetMemoryStreamFromString(string content)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(content);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Only the first archive entry is read, and it is decoded with Encoding.Default. Bad
        /// base64, a non-zip payload or an empty archive all yield null.
        /// </summary>
        private static string UnZippedStringFromBase64(ILogger logger, string base64Encoded)
        {
            try
            {
                byte[] zippedContentBytes = Convert.FromBase64String(base64Encoded);

                using (var zipByteArrayStream = new MemoryStream(zippedContentBytes))
                using (var zipArchive = new ZipArchive(zipByteArrayStream))
                {
                    var firstEntry = zipArchive.Entries.FirstOrDefault();
                    if (firstEntry != null)
                    {
                        using (var entryStream = firstEntry.Open())
                        using (var entryMemoryStream = new MemoryStream())
                        {
                            entryStream.CopyTo(entryMemoryStream);
                            var entryBytes = entryMemoryStream.ToArray();
                            return Encoding.Default.GetString(entryBytes);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogWarning(e, "Could not extract content string from archive.");
            }

            return null;
        }

        /// <summary>
        /// Public and writable, so a caller can change the text returned for skipped diffs.
        /// </summary>
        public static string LargeValueExpander = "This preview is collapsed. <a class='click-to-expand clickable' title='Expanding may take several seconds' onclick='AlraNex.PropertyViewer.reload()'>Click to expand it</a>.";

        public static string GetColoredDiff(string oldHtml, string newHtml, bool ignoreLargeValues = false, bool ignoreWhitespace = false)
        {
            // Two blank inputs produce an empty string; a single null side is read as empty.
            if (string.IsNullOrWhiteSpace(oldHtml) && string.IsNullOrWhiteSpace(newHtml))
            {
                return "";
            }
            // A null side becomes empty so HtmlDiff always gets two strings; null against
            // "<p>a</p>" is diffed against an empty old value.
            oldHtml ??= "";
            newHtml ??= "";

            // The diff runs when large values are not ignored or both sides are under 11000
            // characters. With ignoreLargeValues true and a 12000-character old value, the
            // expander text is returned instead.
            if (!ignoreLargeValues || (oldHtml.Length < 11000 && newHtml.Length < 11000))
            {

                HtmlDiff.HtmlDiff hd = new HtmlDiff.HtmlDiff(oldHtml, newHtml)
                {
                    IgnoreWhitespaceDifferences = ignoreWhitespace
                };

                return hd.Build();
            }

            return LargeValueExpander;
        }

        public static string AsValidCssClass(string cssClass)
        {
            // Spaces become hyphens and braces get a backslash escape, so "a {b}" becomes
            // "a-\{b\}"; a null input throws.
            return cssClass.Replace(" ", "-").Replace("{", "\\{").Replace("}", "\\}");
        }
    }
}

using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;

namespace AlraNex.DiffAndMerge.Implementation.Utils;

/// <summary>
/// Utility functions to work on RTF and HTML properties.
/// </summary>
public static class PropertiesUtil
{
    /// <summary>
    /// Variable to store html for showing that the preview is collapsed.
    /// </summary>
    public static string LargeValueExpander =
        "This preview is collapsed. <a class='click-to-expand clickable' title='Expanding may take several seconds' onclick='AlraNex.PropertyViewer.reload()'>Click to expand it</a>.";

    /// <summary>
    /// BinContent appears in both lists, so it gets an HTML preview and is also treated as RTF.
    /// </summary>
    private static readonly List<string> _propertyIdsWithHtmlPreview = new()
    {
        new PropertyIdentifier("Documentation", "Documentation", "MyUml").CanonicalId,
        new PropertyIdentifier("Body", "Body", "MyUml").CanonicalId,
        PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::StrContent").CanonicalId,
        PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::BinContent").CanonicalId
    };

    private static readonly List<string> _propertyIdsForRtf = new()
    {
        PropertyIdentifier.FromTaggedValue("", "EA Specifics 1.0::t_document::BinContent").CanonicalId
    };

    /// <summary>
    /// Converts EA-Text to HTML.
    /// </summary>
    /// <param name="eaText">Input converted to HTML.</param>
    /// <returns>The converted HTML string representation of eaText or eaText.</returns>
    public static string EaText2Html(string eaText)
    {
        // Null or empty text is returned as it is.
        if (!string.IsNullOrEmpty(eaText))
        {
            return EaText.EaText2Html(eaText, false);
        }
		
        return eaText;
    }

    /// <summary>
    /// Returns the list stored in <see cref="_propertyIdsWithHtmlPreview"/>
    /// </summary>
    /// <returns>The list stored in <see cref="_propertyIdsWithHtmlPreview"/></returns>
    public static List<string> GetPropertiesWithHtmlPreview()
    {
        // This returns the same list instance, so a caller that changes it also changes
        // IsPropertyWithHtmlPreview.
        return _propertyIdsWithHtmlPreview;
    }

    /// <summary>
    /// Tests if the passed in canonicalId might contain HTML data. 
    /// </summary>
    /// <param name="canonicalId">The canonical id to test for. See <see cref="PropertyIdentifier.CanonicalId"/>.</param>
    /// <returns>True if canonicalId might contain HTML data.</returns>
    public static bool IsPropertyWithHtmlPreview(string canonicalId)
    {
        return !string.IsNullOrEmpty(canonicalId) && _propertyIdsWithHtmlPreview.Contains(canonicalId);
    }

    /// <summary>
    /// Tests if the passed in canonicalId contains RTF data. 
    /// </summary>
    /// <param name="canonicalId">The canonical id to test for. See <see cref="PropertyIdentifier.CanonicalId"/>.</param>
    /// <returns>True if canonicalId is expected to contain RTF data.</returns>
    public static bool IsPropertyWithRtfData(string canonicalId)
    {
        return !string.IsNullOrEmpty(canonicalId) && _propertyIdsForRtf.Contains(canonicalId);
    }

    /// <summary>
    /// Extracts RTF of a Base64 encoded, zip-compressed string and converts this content to HTML.
    /// </summary>
    /// <param name="base64Encoded">Base64 encoded string of a Zip compressed RTF object.</param>
    /// <returns>The RTF content as HTML. If it could not be extracted, base64Encoded.</returns>
    public static string GetRtfAsHtml(ILogger logger, string base64Encoded)
    {
        try
        {
            if (!string.IsNullOrEmpty(base64Encoded))
            {
                string rtfString = DecompressRtfString(logger, base64Encoded);

                // A null result means decompression failed. The input is then returned unchanged.
                if (!string.IsNullOrEmpty(rtfString))
                {
                    Telerik.Windows.Documents.Flow.FormatProviders.Rtf.RtfFormatProvider rtfProvider = new();
                    Telerik.Windows.Documents.Flow.FormatProviders.Html.HtmlFormatProvider exportProvider = new();
                    // Fragment export level, so the exported HTML is a fragment rather than a full
                    // document, and it can be embedded in the page.
                    exportProvider.ExportSettings.DocumentExportLevel = Telerik.Windows.Documents.Flow.FormatProviders.Html.DocumentExportLevel.Fragment;

                    if (rtfProvider.CanImport && exportProvider.CanExport)
                    {
                        using Stream stream = CreateStream(rtfString);
                        Telerik.Windows.Documents.Flow.Model.RadFlowDocument document = rtfProvider.Import(stream);
                        string exportedDocument = exportProvider.Export(document);

                        // Strip a surrounding body wrapper, so the content nests inside the
                        // rtf-data div.
                        if (exportedDocument.StartsWith("<body>"))
                        {
                            exportedDocument = exportedDocument.Substring("<body>".Length);
                        }

                        if (exportedDocument.EndsWith("</body>"))
                        {
                            exportedDocument = exportedDocument.Substring(0, exportedDocument.Length - "</body>".Length);
                        }

                        return $"<div class=\"rtf-data\">{exportedDocument}</div>";
                    }
                }
            }

            // Empty input, a failed decompression, or a provider that cannot import or export all
            // return the Base64 input as it was.
            return base64Encoded;
        }
        catch (Exception ex)
        {
            // Any import or export error is logged, and the raw input is returned instead of HTML.
            logger.LogWarning(ex, "Could not extract RTF from HTML.");
            return base64Encoded;
        }
    }

    /// <summary>
    /// Returns a memory stream containing the passed in string.
    /// </summary>
    /// <param name="input">The string to store in the stream.</param>
    /// <returns>The stream to hold the string content.</returns>
    private static Stream CreateStream(string input)
    {
        MemoryStream stream = new();
        // The writer is not disposed, because disposing it would close the stream that is
        // returned. StreamWriter writes UTF-8 by default.
        StreamWriter writer = new(stream);

        writer.Write(input);
        // Flush pushes the buffered text into the stream, and rewinding lets the importer read
        // from the start.
        writer.Flush();
        stream.Position = 0;

        return stream;
    }

    /// <summary>
    /// Decompress a Base64 encoded string of a Zip compressed string.
    /// </summary>
    /// <param name="base64Encoded">Base64 encoded zip-compressed string.</param>
    /// <returns>The decompressed string or null if decompression was not possible.</returns>
    private static string DecompressRtfString(ILogger logger, string base64Encoded)
    {
        try
        {
            // Invalid Base64 throws FormatException, and a non-zip payload throws when the archive
            // is opened. Both are caught below and give null.
            byte[] compressed = Convert.FromBase64String(base64Encoded);

            using (MemoryStream compressedStream = new(compressed))
            using (ZipArchive archive = new(compressedStream))
            {
                // Only the first archive entry is read. An empty archive gives null.
                ZipArchiveEntry rtfEntry = archive.Entries.FirstOrDefault();

                if (rtfEntry != null)
                {
                    using Stream entryStream = rtfEntry.Open();
                    using MemoryStream decompressedStream = new();
                    entryStream.CopyTo(decompressedStream);

                    byte[] decompressedBytes = decompressedStream.ToArray();
                    // On .NET, Encoding.Default is UTF-8, which matches the writer in
                    // CreateStream.
                    return Encoding.Default.GetString(decompressedBytes);
                }
            }
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Could not extract content string from archive.");
        }

        return null;
    }

    /// <summary>
    /// Compares 2 html strings, and returns a colored string detailing differences.
    /// </summary>
    /// <param name="oldHtml">The original property value.</param>
    /// <param name="newHtml">The modified property value.</param>
    /// <param name="ignoreLargeValues">Will ignore large html strings if set to true (string length of at least 11.000)</param>
    /// <param name="ignoreWhitespace">A value indicating whether whitespace-only differences are ignored.</param>
    /// <returns>A string containing colored html marking the differences or a colored string directly if one string is not colored.</returns>
    public static string GetColoredDiff(string oldHtml, string newHtml, bool ignoreLargeValues = false, bool ignoreWhitespace = false)
    {
        // Two blank values give an empty diff.
        if (string.IsNullOrWhiteSpace(oldHtml) && string.IsNullOrWhiteSpace(newHtml))
        {
            return "";
        }
        oldHtml ??= "";
        newHtml ??= "";
        // If either side reaches 11,000 characters, the collapse message is shown instead of a
        // diff. For example, lengths of 10,999 and 11,000 still collapse.
        if (ignoreLargeValues && (oldHtml.Length >= 11_000 || newHtml.Length >= 11_000))
        {
            return LargeValueExpander;
        }

        return new HtmlDiff.HtmlDiff(oldHtml, newHtml) { IgnoreWhitespaceDifferences = ignoreWhitespace }.Build();
    }

    /// <summary>
    /// Converts the string to a valid css class name.
    /// </summary>
    /// <param name="cssClass">The string to convert to a valid CSS class</param>
    /// <returns>The modified string to be used as a CSS class.</returns>
    public static string AsValidCssClass(string cssClass)
    {
        // Spaces become hyphens and braces are escaped with a backslash. For example, "{A B}"
        // becomes "\{A-B\}".
        return cssClass.Replace(" ", "-").Replace("{", "\\{").Replace("}", "\\}");
    }
}

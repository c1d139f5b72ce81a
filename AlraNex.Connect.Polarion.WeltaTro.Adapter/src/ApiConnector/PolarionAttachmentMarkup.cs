namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

using System;
using System.Text.RegularExpressions;
using Common.ApiConnector.Description;
using HtmlAgilityPack;

/// <summary>
///  PolarionImageMarkup to analyze and create image information in Polarion
/// </summary>
public class PolarionAttachmentMarkup : ImageHtmlMarkup
{
    /// <summary>
    /// Each match captures a CSS property name in group 1 and its value, up to the next semicolon,
    /// in group 2.
    /// </summary>
    private const string STYLE_PATTERN = @"([\w-]+)\s*:\s*([^;]+)";

    /// <summary>
    /// From an HTML code fragment, recognizes whether it is an image and 
    /// initializes the values accordingly
    /// </summary>
    /// <param name="htmlNode">HtmlNode that should contain an image</param>
    public PolarionAttachmentMarkup(HtmlNode htmlNode) : base(htmlNode)
    {
        if (!string.IsNullOrEmpty(Style))
        {
            foreach (Match match in Regex.Matches(Style, STYLE_PATTERN, RegexOptions.Singleline))
            {
                // The single & evaluates both sides, and a match is skipped only when it is blank
                // and also lacks three groups.
                if (string.IsNullOrWhiteSpace(match.Value) & match.Groups.Count != 3) continue;
                // A value is accepted only if it is a whole number once "px" is removed; for
                // example, "120px" gives 120, while "12.5px" or "auto" is ignored.
                if (!int.TryParse(match.Groups[2].Value?.Replace("px", ""), out var value)) continue;
                // Property names are compared without regard to case, and every property other
                // than height or width is ignored.
                switch (match.Groups[1].Value.ToUpperInvariant())
                {
                    case "HEIGHT":
                        Height = value;
                        break;
                    case "WIDTH":
                        Width = value;
                        break;
                }
            }
        }
    }

    /// <inheritdoc />
    public PolarionAttachmentMarkup()
    {
    }
}

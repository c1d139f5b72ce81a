using System;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Extensions;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Description;

/// <summary>
/// Image whose alt holds "EA_Attachment;title;guid;modified;hash", which both carries and restores
/// the diagram data.
/// </summary>
public class JamaImageMarkup : ImageHtmlMarkup
{
    public const string ATTRIBUTE_ALT_NAME = "alt";
    public const string EA_ATTACHMENT_PREFIX = "EA_Attachment";

    public JamaImageMarkup()
    {
        
    }

    public JamaImageMarkup(HtmlNode htmlNode)
    : base(htmlNode)
    {
        var nodeValueAlt = htmlNode.Attributes[ATTRIBUTE_ALT_NAME]; 
        ExtractDescriptionParameters(nodeValueAlt?.Value);
    }

    public override HtmlNode GetHtmlNode(string style = "")
    {
        HtmlNode imageNode = HtmlNode.CreateNode("<img>");
        // A ";" inside the title is restored on parse by reading the other fields from the end.
        imageNode.Attributes.Add(ATTRIBUTE_ALT_NAME, $"{EA_ATTACHMENT_PREFIX};{Title};{Guid};{ModifiedUtc.ToUtcDateTimeString()};{FileHash}");
        imageNode.Attributes.Add("src", Source);
        imageNode.Attributes.Add("style", style);

        return imageNode;
    }

    private void ExtractDescriptionParameters(string? markupValue)
    {
        if (string.IsNullOrEmpty(markupValue))
        { 
            return;
        }

        string[] markupValues = markupValue.Split(";");
        if (markupValues.Length < 3)
        { 
            return;
        }
        
        // The prefix is optional; without it the first three fields are read directly as title,
        // guid and time.
        var parts = markupValues[0] == EA_ATTACHMENT_PREFIX ? markupValues[1..] : markupValues;
        if (parts.Length < 3)
        {
            return;
        }

        // Extra fields come from ";" inside the title; the last three fields are guid, time and hash.
        if (parts.Length > 4)
        {
            parts = new[] { string.Join(";", parts[..^3]), parts[^3], parts[^2], parts[^1] };
        }

        Title = parts[0];
        Guid = parts[1];
        // An unreadable time falls back to DateTime.MinValue instead of failing.
        ModifiedUtc = parts[2].ToUtcDateTime()
                      ?? parts[2].TryConvertToDateTime()
                      ?? DateTime.MinValue;
        // The hash is read only when four fields remain.
        if (parts.Length == 4)
        {
            FileHash = parts[3];
        }
    }
}

/*
 * Parses a Polarion work item's HTML description into DescriptionText, DiagramGuid and Attachment,
 * and writes those values back as HTML. The reading constructor first looks for a span tagged with
 * source "LT.Connect". Older descriptions without that span fall back to plain text followed by an
 * img tag. The attachment found is then matched against the work item's attachments to copy its
 * update time and guid. SetImageSize fixes the diagram size before GenerateDescriptionValue builds
 * the span form that the first parsing branch reads back.
 */
namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

using System;
using System.Text.RegularExpressions;
using Common.ApiConnector.Description;
using HtmlAgilityPack;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

/// <summary>
/// DescriptionParser extracts hashes and size values from the stored HTML model of Polarion
/// </summary>
public class PolarionDescriptionParser : DescriptionParser<PolarionAttachmentMarkup>
{
    #region RegEx constants

    /// <summary>
    /// Without Singleline the dot stops at line ends, so each match runs from an "&lt;img" to the
    /// last "/&gt;" on that same line.
    /// </summary>
    private const string _imageRegEx = "<img.*/>";
    /// <summary>
    /// Singleline lets the text group span several lines, and the guid group captures what sits
    /// between the braces after Description_Start_.
    /// </summary>
    private const string _extractBodyDiagramDescription = @"//Description_Start_{(?<guid>.*)}(?<text>.*)//Description_End";

    #endregion RegEx constants

    #region HTML-model constants

    private const string _imgTag = "<img";
    private const string _sourceAttribute = "source";
    private const string _ltcSource = "LT.Connect";
    private const string _fileHashAttribute = "fileHash";

    private const string _idAttribute = "id";
    private const string _spanTag = "//span";
    private const string _pTag = "p";
    private const string _imgTag2 = "img";
    private const string _breakTag = "<br/>";

    #endregion HTML-model constants
    
    /// <summary>
    /// A null or zero value turns off width scaling in SetImageSize.
    /// </summary>
    private uint? _maxWidth;

    /// <summary>
    /// Initializes a new instance of the DescriptionParser class
    /// They can used for generation of <see cref="PolarionAttachmentMarkup"/>-instances 
    /// </summary>
    public PolarionDescriptionParser(uint? maxWidth)
    {
        _maxWidth = maxWidth;
        // Prefix and postfix are both "<br>"; the reading constructor strips them from
        // DescriptionText at its end.
        _descriptionBody = new DiagramDescriptionBody("<br>", "<br>");
    }
    
    /// <summary>
    /// Initializes a new instance of the DescriptionParser class based on
    /// the content of the <see cref="WorkItem"/> Description attribute
    /// </summary>
    /// <param name="workItem"><see cref="WorkItem"/> containing the description information</param>
    public PolarionDescriptionParser(WorkItem? workItem, uint? maxWidth) : this(maxWidth)
    {
        // A missing work item or an empty description leaves every parsed property at its default.
        if (workItem == null || string.IsNullOrEmpty(workItem.Attributes.Description.Value)) return;

        var output = workItem.Attributes.Description.Value;
        var markupHtml = new HtmlDocument();
        markupHtml.LoadHtml(output);

        var spanNodes = markupHtml.DocumentNode.SelectNodes("//span");
        // Only the first span carrying source "LT.Connect" is analyzed; any later ones are
        // ignored.
        var node = spanNodes?.FirstOrDefault(n =>
            n.Attributes.Contains("source") && n.Attributes["source"].Value.Equals("LT.Connect"));
        if (node is not null)
        {
            AnalyzeDescendantNode(node);
        }
        else // Backward compatibility
        {
            var imageMarkup = string.Empty;
            if (AnalyzeDescriptionBodyAndExtractMarkup(output, out imageMarkup))
            {
                //Image information found
                Attachment = GetMarkupFromString(imageMarkup);
            }
        }

        if (Attachment != null)
        {
            // An attachment is linked when its AttachmentId equals the Source parsed from the img
            // markup; without a match, ModifiedUtc and Guid keep their defaults.
            var attachment = workItem.Relationships.Attachments.Data?.FirstOrDefault(a =>
                a.Key.AttachmentId == Attachment.Source);
            if (attachment != null)
            {
                Attachment.ModifiedUtc = attachment.Attributes.Updated;
                Attachment.Guid = attachment.Key.EaGuid;
            }
        }

        // The length check requires room for both markers, so a lone "<br>" of 4 characters is
        // left as is. For example, "<br>Text<br>" becomes "Text".
        if (DescriptionText?.Length >= this._descriptionBody.PreFix.Length + this._descriptionBody.PostFix.Length
            && DescriptionText.StartsWith(this._descriptionBody.PreFix)
            && DescriptionText.EndsWith(this._descriptionBody.PostFix))
        {
            DescriptionText = DescriptionText.Substring(this._descriptionBody.PreFix.Length);
            DescriptionText = DescriptionText.Substring(0, DescriptionText.Length - this._descriptionBody.PostFix.Length);
        }
    }

    /// <summary>
    /// Reads the span's id as the diagram guid, a p child as the description's inner HTML and an
    /// img child as the attachment. A later child of the same kind replaces an earlier one.
    /// </summary>
    private void AnalyzeDescendantNode(HtmlNode node)
    {
        if (node.Attributes["id"] != null)
        {
            DiagramGuid = node.Attributes["id"].Value;
        }

        foreach (HtmlNode i in node.ChildNodes)
        {
            switch (i.Name)
            {
                case _pTag:
                    DescriptionText = i.InnerHtml;
                    break;

                case _imgTag2:
                    Attachment = new PolarionAttachmentMarkup(i);
                    break;
            }
        }

        // The file hash is kept only when an img child created an attachment.
        if (node.Attributes[_fileHashAttribute] != null && Attachment != null)
        {
            Attachment.FileHash = node.Attributes[_fileHashAttribute].Value;
        }
    }

    /// <summary>
    /// Analyzes th description body and extract optional information.
    /// </summary>
    /// <param name="body">bosy to analyze</param>
    /// <param name="imageMarkup">HTML markup containing image information</param>
    /// <returns></returns>
    private bool AnalyzeDescriptionBodyAndExtractMarkup(string body, out string imageMarkup)
    {
        imageMarkup = string.Empty;
        int idx = body.IndexOf(_imgTag, StringComparison.CurrentCultureIgnoreCase);
        if (idx < 0)
        {
            // With no image, the whole body becomes the description text, with each "<br/>" turned
            // into a newline.
            DescriptionText = body.Replace(_breakTag, Environment.NewLine);
            return false;
        }

        // Everything from the first "<img" onward is treated as image markup, whatever follows it.
        imageMarkup = body.Substring(idx);
        // Text before the image is parsed only when at least two characters precede it; at index 0
        // or 1, DescriptionText keeps its prior value.
        if (idx > 1)
        {
            var match = Regex.Match(body, _extractBodyDiagramDescription, RegexOptions.Singleline);
            if (match.Success)
            {
                if (match.Groups.ContainsKey("text"))
                {
                    DescriptionText = match.Groups["text"].Value.Replace("\n", "");
                }
                if (match.Groups.ContainsKey("guid"))
                {
                    string diagramGuid = match.Groups["guid"].Value;
                    // A guid lacking braces is wrapped in them, so "abc" becomes "{abc}".
                    if (diagramGuid.StartsWith("{"))
                        DiagramGuid = diagramGuid;
                    else
                        DiagramGuid = $"{{{diagramGuid}}}";
                }
            }
            else
            {
                // Without the start and end markers, the text before the image is used, with its
                // line breaks removed.
                DescriptionText = body.Substring(0, idx).Replace("\r\n", "").Replace("\n", "");
            }

            DescriptionText = DescriptionText.Trim('\r').Trim('\n');
        }

        //Cleanup HTMLTags from Image
        if (imageMarkup.Contains(_breakTag))
        {
            // "<br/>" has no regex metacharacters, so this replaces the tag literally.
            imageMarkup = Regex.Replace(imageMarkup, _breakTag, Environment.NewLine);
        }

        return true;
    }

    /// <summary>
    /// Find the markup (<image ... />) from the Polarion Html string that gets extracted from work item description
    /// </summary>
    /// <param name="markupHtml"></param>
    /// <returns>PolarionImageMarkup</returns>
    private PolarionAttachmentMarkup GetMarkupFromString(string markupHtml)
    {
        PolarionAttachmentMarkup? imageMarkup = null;
        // The loop keeps the last image that parses, so the final img match wins; null is returned
        // when none parse.
        var matches = Regex.Matches(markupHtml, _imageRegEx, RegexOptions.Multiline | RegexOptions.Compiled);
        foreach (Match match in matches)
        {
            if (match.Value.Length > 0)
            {
                PolarionAttachmentMarkup? innerMarkup = MarkupFromString(match.Value);
                if (innerMarkup != null)
                {
                    imageMarkup = innerMarkup;
                }
            }
        }

        return imageMarkup;
    }

    private PolarionAttachmentMarkup? MarkupFromString(string markupHtml)
    {
        try
        {
            var markupHtmlDocument = new HtmlDocument();
            markupHtmlDocument.LoadHtml(markupHtml);
            // Only the first img element in the fragment is used.
            HtmlNode? node = markupHtmlDocument.DocumentNode.SelectSingleNode("//" + _imgTag2);
            if (node != null)
            {
                return new PolarionAttachmentMarkup(node);
            }
        }
        catch (Exception ex)
        {
            // A parse failure is logged and turned into a null result.
            _logger.Error(ex, "MarkupFromString('" + markupHtml + "') - error extracting markup information");
        }

        return null;
    }

    /// <summary>
    /// Sets the size of the image constraints by predefined maximum size
    /// </summary>
    public override bool SetImageSize(int width, int height)
    {
        // Scales only to shrink. For example, with a max width of 800, a 1600 x 900 image gives a
        // ratio of 0.5 and becomes 800 x 450. A width of 600 is kept as 600 x 900.
        if (width > 0 && _maxWidth.HasValue && _maxWidth.Value > 0)
        {
            if (width > _maxWidth.Value)
            {
                var ratio = (double)_maxWidth.Value / width;
                DiagramWidth = (int)_maxWidth.Value;
                DiagramHeight = (int)Math.Abs(height * ratio);
            }
            else
            {
                DiagramWidth = width;
                DiagramHeight = height;
            }
        }
        else
        {
            DiagramWidth = width;
            DiagramHeight = height;
        }

        // Returns true when the new width differs from the attachment's width, which also holds
        // when there is no attachment.
        return Attachment?.Width != DiagramWidth;
    }

    /// <summary>
    /// Sets Description Value With Markup
    /// </summary>
    public override string GenerateDescriptionValue()
    {
        // The output shape is a span with source, id and optional fileHash attributes, holding a p
        // element and an optional img element.
        var pTag = HtmlNode.CreateNode("<p>");
        pTag.InnerHtml = GetDiagramDescriptionBody(DescriptionText);

        var parentTag = HtmlNode.CreateNode("<span>");
        parentTag.Attributes.Add(_sourceAttribute, _ltcSource);
        parentTag.Attributes.Add(_idAttribute, DiagramGuid);
        parentTag.AppendChild(pTag);

        if (Attachment != null)
        {
            parentTag.Attributes.Add(_fileHashAttribute, Attachment.FileHash);

            // Explicit sizes are written whenever any max width is set, even zero, as long as the
            // computed width is positive.
            if (DiagramWidth > 0 && _maxWidth.HasValue )
            {
                parentTag.AppendChild(Attachment.GetHtmlNode(DiagramWidth, DiagramHeight));
            }
            else
            {
                parentTag.AppendChild(Attachment.GetHtmlNode(""));
            }
        }

        return parentTag.OuterHtml;
    }
}

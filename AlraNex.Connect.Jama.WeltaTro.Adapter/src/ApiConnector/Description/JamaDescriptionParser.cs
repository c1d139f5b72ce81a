/*
 * Splits a description HTML string into plain description text and an optional image attachment,
 * and can rebuild HTML from them. The constructor looks for the first img whose alt starts with
 * "EA_Attachment", builds the attachment and diagram guid from it, and takes the text from a p
 * inside that img's span parent, or else the first top-level p. Without such an img the whole
 * description is the text. GenerateDescriptionValue writes the same span, p and img layout that
 * the constructor reads back.
 */
using System.Linq;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector.Description;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Description;

public class JamaDescriptionParser : DescriptionParser<JamaImageMarkup>
{
    public JamaDescriptionParser(string description)
    {
        _descriptionBody = new DiagramDescriptionBody("<br>", "<br>");

        // On null or empty input the constructor returns before any parsing, so DescriptionText
        // and Attachment are not set here.
        if (string.IsNullOrEmpty(description))
        { 
            return;
        }

        // we have to check where we can find which kind of markup of diagram
        var doc = new HtmlDocument();
        doc.LoadHtml(description);

        var imageNode = doc.DocumentNode.SelectNodes("//img")?.FirstOrDefault(x => x.Attributes["alt"]?.Value.StartsWith("EA_Attachment") == true);
        if (imageNode != null)
        {
            ExtractLocalMarkupData(imageNode);
            var markupNode = imageNode.ParentNode;
            // The text is taken only when the img sits directly inside a span; otherwise
            // DescriptionText is not assigned in this branch.
            if (markupNode != null && markupNode.Name.Equals("span"))
            {
                var descriptionNode = markupNode.ChildNodes.FirstOrDefault(x => x.Name.Equals("p")) 
                    ?? doc.DocumentNode.ChildNodes.FirstOrDefault(x => x.Name.Equals("p"));
                DescriptionText = descriptionNode?.InnerHtml ?? string.Empty;
            }
        }
        else
        {
            // no markup-image node found => write complete description text
            DescriptionText = description;
        }

        // cut away diagramm prefix and postfix
        if (DescriptionText.Length >= _descriptionBody.PreFix.Length + _descriptionBody.PostFix.Length &&
            DescriptionText.StartsWith(_descriptionBody.PreFix) && DescriptionText.EndsWith(_descriptionBody.PostFix))
        {
            // Example: "<br>abc<br>" becomes "abc"; a lone "<br>" fails the length check (4 < 8)
            // and is kept.
            DescriptionText = DescriptionText[_descriptionBody.PreFix.Length ..];
            DescriptionText = DescriptionText[..^_descriptionBody.PostFix.Length];
        }
    }

    private void ExtractLocalMarkupData(HtmlNode attachmentNode)
    {
        if (!attachmentNode.Attributes.Contains("alt"))
        { 
            // not EA native image data
            return;
        }

        Attachment = new JamaImageMarkup(attachmentNode);
        DiagramGuid = Attachment.Guid;
    }
    
    public int? GetAttachmentId()
    {
        int? attachmentId = null;
        if (Attachment != null)
        { 
            // Source must be an absolute URI, because the Uri constructor throws otherwise.
            string path = new System.Uri(Attachment.Source).LocalPath;   
            if (!string.IsNullOrEmpty(path))
            {
                // Example: "/attachments/123/file" splits into "", "attachments", "123", "file",
                // so index 2 gives 123; a non-numeric segment leaves the result null.
                string[] pathElements = path.Split("/");
                if (pathElements.Length > 2 && int.TryParse(pathElements[2], out var URI_attachment))
                {
                    attachmentId = URI_attachment;
                }
            }
        }
        return attachmentId;
    }
    
    public override string GenerateDescriptionValue()
    {
        // The p comes before the img, which matches the constructor's search for a p inside the
        // img's span parent.
        var descriptionNode = HtmlNode.CreateNode("<p>");
        descriptionNode.InnerHtml = GetDiagramDescriptionBody(DescriptionText);
        var diagramNode = HtmlNode.CreateNode("<span>");
        diagramNode.AppendChild(descriptionNode);
        if (Attachment != null)
        {
            diagramNode.AppendChild(Attachment.GetHtmlNode());
        }

        return diagramNode.OuterHtml;
    }
}

// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// the description of a server item that can carry an EA diagram image, and the link back to EA.
using System.Globalization;
using HtmlAgilityPack;
using NLog;

namespace AlraNex.Connect.Common.ApiConnector.Description
{
    /// <summary>Text and diagram image read from (and written to) an item description.</summary>
    public interface IDescriptionParser
    {
        string DescriptionText { get; }
        string? DiagramGuid { get; }
        DateTime ModifiedUtc { get; }
        int DiagramWidth { get; }
        int DiagramHeight { get; }
        void UpdateDescriptionText(string text);
        bool SetImageSize(int width, int height);
        string GenerateDescriptionValue();
    }

    /// <summary>Marks where the diagram's own text starts and ends inside a description.</summary>
    public class DiagramDescriptionBody
    {
        public DiagramDescriptionBody(string preFix, string postFix)
        {
            PreFix = preFix;
            PostFix = postFix;
        }

        public string PreFix { get; }
        public string PostFix { get; }
    }

    public abstract class DescriptionParser<TMarkup> : IDescriptionParser where TMarkup : ImageHtmlMarkup
    {
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        protected DiagramDescriptionBody _descriptionBody = new(string.Empty, string.Empty);

        public string DescriptionText { get; set; } = string.Empty;
        public string? DiagramGuid { get; set; }
        public TMarkup? Attachment { get; set; }
        public int DiagramWidth { get; set; }
        public int DiagramHeight { get; set; }
        public DateTime ModifiedUtc => Attachment?.ModifiedUtc ?? DateTime.MinValue;

        public void UpdateDescriptionText(string text) => DescriptionText = text ?? string.Empty;

        /// <summary>Takes the image size as it is; parsers with a maximum width scale it.</summary>
        public virtual bool SetImageSize(int width, int height)
        {
            bool changed = Attachment?.Width != width || Attachment?.Height != height;
            DiagramWidth = width;
            DiagramHeight = height;
            return changed;
        }

        public abstract string GenerateDescriptionValue();

        /// <summary>The diagram text between the body's prefix and postfix.</summary>
        protected string GetDiagramDescriptionBody(string? text) => _descriptionBody.PreFix + (text ?? string.Empty) + _descriptionBody.PostFix;
    }

    /// <summary>
    /// An img element of a description: source, style and size, and the EA diagram data it
    /// stands for (guid, title, modification time, file hash).
    /// </summary>
    public class ImageHtmlMarkup
    {
        public ImageHtmlMarkup() { }

        public ImageHtmlMarkup(HtmlNode htmlNode)
        {
            Source = htmlNode.GetAttributeValue("src", string.Empty);
            Style = htmlNode.GetAttributeValue("style", string.Empty);
            Title = htmlNode.GetAttributeValue("title", string.Empty);
            Width = htmlNode.GetAttributeValue("width", 0);
            Height = htmlNode.GetAttributeValue("height", 0);
        }

        public string Source { get; set; } = string.Empty;
        public string Style { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string? Guid { get; set; }
        public string? FileHash { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public virtual HtmlNode GetHtmlNode(string style = "")
        {
            HtmlNode imageNode = HtmlNode.CreateNode("<img>");
            imageNode.Attributes.Add("src", Source);
            if (!string.IsNullOrEmpty(Title))
                imageNode.Attributes.Add("title", Title);
            imageNode.Attributes.Add("style", style);
            return imageNode;
        }

        public HtmlNode GetHtmlNode(int width, int height) =>
            GetHtmlNode(string.Format(CultureInfo.InvariantCulture, "width:{0}px;height:{1}px", width, height));
    }
}

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>
    /// Builds the hyperlink a server item keeps back to its EA element (EA's "$element://{guid}"
    /// link) and recognises such links.
    /// </summary>
    public class EALinkGenerator
    {
        public const string EA_LINK_PREFIX = "$element://";

        public string BuildEALink(string? eaGuid) => string.IsNullOrEmpty(eaGuid) ? string.Empty : EA_LINK_PREFIX + eaGuid;

        public static bool IsEaHyperlink(string? uri) => !string.IsNullOrEmpty(uri) && uri.StartsWith(EA_LINK_PREFIX, StringComparison.OrdinalIgnoreCase);

        public static string? GetEaGuid(string? uri) => IsEaHyperlink(uri) ? uri![EA_LINK_PREFIX.Length..] : null;
    }
}

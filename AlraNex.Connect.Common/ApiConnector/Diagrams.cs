// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// a diagram exported as an image file, and the connector's own exception.

namespace AlraNex.Connect.Common.ApiConnector.Diagrams
{
    /// <summary>
    /// The image file of an EA diagram, to attach to the server item; the file name identifies
    /// the attachment, the diagram guid is its title.
    /// </summary>
    public class DiagramImage
    {
        public DiagramImage(string diagramGuid, string filePath)
        {
            DiagramGuid = diagramGuid;
            FilePath = filePath;
        }

        public string DiagramGuid { get; }
        public string FilePath { get; }
        public string FileName => Path.GetFileName(FilePath);
    }
}

namespace AlraNex.Connect.Common.ApiConnector
{
    public class ApiConnectorException : Exception
    {
        public ApiConnectorException(string message) : base(message) { }
        public ApiConnectorException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>An error with a help page that explains it.</summary>
        public ApiConnectorException(string message, Uri helpLink) : base(message)
        {
            HelpLink = helpLink.ToString();
        }
    }
}

namespace AlraNex.Connect.Common.ApiConnector
{
    /// <summary>
    /// A reference to an item on another server root, kept in an EA guid field as
    /// "guid|rootId|itemId" (root and item optional).
    /// </summary>
    public static class ReferenceTargetExternalGuid
    {
        public const string Separator = "|";

        public static string Create(string guid, string? rootId = null, string? itemId = null) =>
            string.IsNullOrEmpty(rootId) && string.IsNullOrEmpty(itemId) ? guid : string.Join(Separator, guid, rootId, itemId);

        public static bool TryParse(string? value, out string? guid, out string? rootId, out string? itemId)
        {
            guid = rootId = itemId = null;
            if (string.IsNullOrWhiteSpace(value))
                return false;
            string[] parts = value.Split(Separator);
            if (parts.Length > 3 || string.IsNullOrWhiteSpace(parts[0]))
                return false;
            guid = parts[0];
            rootId = parts.Length > 1 && parts[1].Length > 0 ? parts[1] : null;
            itemId = parts.Length > 2 && parts[2].Length > 0 ? parts[2] : null;
            return true;
        }
    }
}

/*
 * Four mutable holders that form a tree. A part has a disposition, a media type and an untyped
 * entity, and MultiPart is itself a part that lists further parts, so parts can nest.
 */
namespace MelteBex.Components.Jama.OpenApi.NonGeneratedTypes;

// Multipart parts named in IAttachmentsApi.UploadFileAsync (Jersey multipart types in the API
// description); plain holders.

public class ContentDisposition
{
    public string Type { get; set; }
    public string FileName { get; set; }
    public Dictionary<string, string> Parameters { get; set; }
}

public class MediaType
{
    public string Type { get; set; }
    public string Subtype { get; set; }
    public Dictionary<string, string> Parameters { get; set; }
}

public class BodyPart
{
    public ContentDisposition ContentDisposition { get; set; }
    public MediaType MediaType { get; set; }
    public object Entity { get; set; }
}

public class MultiPart : BodyPart
{
    public List<BodyPart> BodyParts { get; set; }
}

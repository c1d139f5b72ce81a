/*
 * Parses text into an attachment key made of project, work item and attachment ids, interns each
 * part in the shared StringPool and pulls a GUID-shaped substring out of the attachment id. The
 * implicit string conversion, Create and the JSON converter all go through the parsing
 * constructor. Text that fails the check still yields a value, with IsValid false, instead of
 * throwing.
 */
using CommunityToolkit.HighPerformance.Buffers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

[JsonConverter(typeof(JsonToKeyDocumentConverter))]
public record struct KeyAttachment : IKeyValid {
    /// <summary>
    /// Matches 8 hex digits, then three groups of 4, then 12, with each group optionally followed
    /// by a dash and the whole optionally wrapped in braces or parentheses, ignoring case; both
    /// dashed and undashed 32-digit forms match.
    /// </summary>
    static readonly Regex _eaGuidRegex = new("[({]?[a-f0-9]{8}[-]?([a-f0-9]{4}[-]?){3}[a-f0-9]{12}[})]?", RegexOptions.Compiled | RegexOptions.IgnoreCase);

    private readonly bool _isValid;
    private readonly string _key;

    public KeyAttachment() {
        _isValid = false;
        _key = string.Empty;
        this.ProjectId = string.Empty;
        this.WorkitemId = string.Empty;
        this.AttachmentId = string.Empty;
        this.EaGuid = string.Empty;
    }

    public KeyAttachment(string key) : this() {
        _isValid = KeyUtility.IsKey(UriPartType.Attachment, key);

        if(_isValid) {
            this.ProjectId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Project, key));
            this.WorkitemId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractPartFromKey(IdPart.Second, key));
            this.AttachmentId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractPartFromKey(IdPart.Third, key));

            // IsKey passing is not enough: each extracted part must also be non-empty for the key
            // to count as valid.
            this._isValid = !string.IsNullOrEmpty(this.ProjectId) 
                && !string.IsNullOrEmpty(this.WorkitemId) 
                && !string.IsNullOrEmpty(this.AttachmentId);
        }

        // Built even when parsing fails, in which case every part is empty and the text is "//";
        // ToString, KeyText, the string cast and JSON output all return this rebuilt text rather
        // than the input.
        this._key = StringPool.Shared.GetOrAdd($"{this.ProjectId}/{this.WorkitemId}/{this.AttachmentId}");
        // An invalid key leaves AttachmentId empty, so EaGuid is empty too; only the first match
        // is kept, with any surrounding braces included.
        this.EaGuid = ExtractGuidFromAttachmentId(this.AttachmentId);
    }

    /// <summary>
    /// The out parameters named Location and Document receive WorkitemId and AttachmentId.
    /// </summary>
    public void Deconstruct(out string ProjectId, out string Location, out string Document) {
        ProjectId = this.ProjectId;
        Location = this.WorkitemId;
        Document = this.AttachmentId;
    }

    public void Deconstruct(out string ProjectId, out string Location, out string Document, out string EaGuid) {
        ProjectId = this.ProjectId;
        Location = this.WorkitemId;
        Document = this.AttachmentId;
        EaGuid = this.EaGuid;
    }

    public bool IsValid => this._isValid;

    public string KeyText => this._key;

    public string ProjectId { get; init; }
    public string WorkitemId { get; init; }
    public string AttachmentId { get; init; }
    public string EaGuid { get; init; }
    
    private string ExtractGuidFromAttachmentId(string attachmentId) {
        if (string.IsNullOrEmpty(attachmentId)) return string.Empty;

        Match match = _eaGuidRegex.Match(attachmentId);
        if(match.Success)
            return StringPool.Shared.GetOrAdd(match.Value);

        return string.Empty;
    }

    public override string ToString() => this._key;

    public static explicit operator string(KeyAttachment key) {
        return key.ToString();
    }

    public static implicit operator KeyAttachment(string key) {
        return Create(key);
    }

    public static KeyAttachment Create(string key) {
        return new KeyAttachment(key);
    }

    internal class JsonToKeyDocumentConverter : JsonConverter<KeyAttachment> {
        public override KeyAttachment Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
            // A string token goes through the parsing constructor; any other token produces the
            // invalid default key instead of an error.
            if (reader.TokenType == JsonTokenType.String) return KeyAttachment.Create(reader.GetString()!);
            else return new KeyAttachment();
        }
        public override void Write(Utf8JsonWriter writer, KeyAttachment value, JsonSerializerOptions options) {
            JsonSerializer.Serialize(writer, (string)value, options);
        }
    }
}

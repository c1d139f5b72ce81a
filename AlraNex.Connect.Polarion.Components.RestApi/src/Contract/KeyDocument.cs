/*
 * Parses text into a document key made of project, location and document ids, interns the parts in
 * the shared StringPool and rebuilds the key text as "project/location/document". Any string
 * converts to a value; text that fails KeyUtility's check or lacks a part gives IsValid false
 * rather than an exception, and JSON reads and writes the key as a plain string.
 */
using CommunityToolkit.HighPerformance.Buffers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

[JsonConverter(typeof(JsonToKeyDocumentConverter))]
public record struct KeyDocument : IKeyValid {
    public const string DEFAULT_LOCATION = "_default";

    private readonly bool _isValid;

    private readonly string _key;

    public KeyDocument() {
        this._isValid = false;
        this.ProjectId = String.Empty;
        this.Location = String.Empty;
        this.Document = string.Empty;
        _key = string.Empty;
    }

    public KeyDocument(string key) : this() {
        _isValid = KeyUtility.IsKey(UriPartType.Document, key);

        if(_isValid) {
            this.ProjectId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Project, key));
            this.Location = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Location, key));
            this.Document = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Document, key));

            // Each extracted part must also be non-empty; IsKey passing alone does not make the
            // key valid.
            this._isValid = !String.IsNullOrEmpty(ProjectId)
                && !String.IsNullOrEmpty(Location)
                && !String.IsNullOrEmpty(Document);
        }

        // Rebuilt from the parts rather than copied from the input, so an invalid key reads back
        // as "//", and ToString, the string cast and JSON output all give this rebuilt form.
        this._key = StringPool.Shared.GetOrAdd($"{ProjectId}/{Location}/{Document}");
        
    }

    public void Deconstruct(out string ProjectId, out string Location, out string Document) {
        ProjectId = this.ProjectId;
        Location = this.Location;
        Document = this.Document;
    }

    public bool IsValid => this._isValid;
    public string ProjectId { get; init; }
    public string Location { get; init; }
    public string Document { get; init; }

    public override string ToString() {
        return this._key;
    }

    /// <summary>
    /// Converts a <see cref="KeyDocument"/> to its string representation.
    /// </summary>
    /// <param name="key">The <see cref="KeyDocument"/> to convert.</param>
    public static explicit operator string(KeyDocument key) {
        return key.ToString();
    }

    /// <summary>
    /// Implicitly converts the specified string to a KeyDocument instance.
    /// </summary>
    public static implicit operator KeyDocument(string key) {
        return Create(key);
    }

    public static KeyDocument Create(string key) {
        return new KeyDocument(key);
    }

    internal class JsonToKeyDocumentConverter : JsonConverter<KeyDocument> {
        public override KeyDocument Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
            // Non-string tokens yield the invalid default value instead of an error.
            if (reader.TokenType == JsonTokenType.String) return KeyDocument.Create(reader.GetString()!);
            else return new KeyDocument();
        }
        public override void Write(Utf8JsonWriter writer, KeyDocument value, JsonSerializerOptions options) {
            // Writes the rebuilt key text, so a value read from JSON is written back from its
            // parsed parts.
            JsonSerializer.Serialize(writer, (string)value, options);
        }
    }
}

/*
 * Holds a work item key made of a project id and an item id, built either from the two ids or by
 * parsing key text through KeyUtility, with the parts interned in the shared StringPool. IsValid
 * requires both ids to be non-empty; invalid input gives a value rather than an exception, and
 * JSON stores the key as its string form.
 */
using CommunityToolkit.HighPerformance.Buffers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

[JsonConverter(typeof(JsonToKeyWorkItemConverter))]
public record struct KeyWorkItem : IKeyValid {
    private readonly bool _isValid;
    private readonly string _key;

    public KeyWorkItem() {
        _isValid = false;
        _key = string.Empty;
        ItemId = String.Empty;
        ProjectId = String.Empty;
    }

    public KeyWorkItem(string projectId, string id) {
        _isValid = false;
        _key = string.Empty;
        this.ProjectId = projectId == null ? string.Empty : StringPool.Shared.GetOrAdd(projectId);
        this.ItemId = id == null ? string.Empty : StringPool.Shared.GetOrAdd(id);
        // Composed from the raw arguments, so a null argument adds nothing: ("P", null) yields
        // "P/" with IsValid false.
        this._key = StringPool.Shared.GetOrAdd($"{projectId}/{id}");

        this._isValid = !String.IsNullOrEmpty(ProjectId) 
            && !String.IsNullOrEmpty(ItemId);
    }

    public KeyWorkItem(string key) : this() {
        _isValid = KeyUtility.IsKey(UriPartType.ProjectItem, key);

        if(_isValid) {
            this.ProjectId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Project, key));
            this.ItemId = StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.ProjectItem, key));
            
            this._isValid = !String.IsNullOrEmpty(this.ProjectId) && !String.IsNullOrEmpty(this.ItemId);
            // Set only when the check passes; otherwise the key text stays empty from the
            // parameterless constructor, whereas the other key types read back as separators.
            this._key = StringPool.Shared.GetOrAdd($"{ProjectId}/{ItemId}");
        }        
    }

    public bool IsValid => this._isValid;
    public string ProjectId { get; init; }
    public string ItemId { get; init; }

    public static explicit operator string(KeyWorkItem key) {
        return key.ToString();
    }

    public static implicit operator KeyWorkItem(string key) {
        return Create(key);
    }

    /// <summary>
    /// Gives the same result as the parameterless constructor: empty strings and IsValid false.
    /// default(KeyWorkItem) skips that constructor and leaves the strings null.
    /// </summary>
    public static KeyWorkItem Empty() {
        return new KeyWorkItem();
    }

    public static KeyWorkItem Create(string key) {
        return new KeyWorkItem(key);
    }

    public void Deconstruct(out string ProjectId, out string Id) {
        ProjectId = this.ProjectId;
        Id = this.ItemId;
    }

    public override string ToString() => this._key;

    internal class JsonToKeyWorkItemConverter : JsonConverter<KeyWorkItem> {
        public override KeyWorkItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
            // Non-string tokens yield the invalid empty value.
            if (reader.TokenType == JsonTokenType.String) return KeyWorkItem.Create(reader.GetString()!);
            else return new KeyWorkItem();
        }
        public override void Write(Utf8JsonWriter writer, KeyWorkItem value, JsonSerializerOptions options) {
            JsonSerializer.Serialize(writer, (string)value, options);
        }
    }
}

/*
 * Holds a link between two work items as a source key, a target key and a role, either parsed from
 * five-part key text or built from two KeyWorkItem values. Both constructors compose the key text
 * as "source/role/target" and intern it in the shared StringPool.
 */
using CommunityToolkit.HighPerformance.Buffers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

[JsonConverter(typeof(JsonToKeyLinkConverter))]
public record struct KeyLink : IKeyValid {
    private readonly bool _isValid;
    private readonly string _key;

    public KeyLink() {
        _isValid = false;
        _key = string.Empty;
        Source = new KeyWorkItem() { ItemId = string.Empty, ProjectId = string.Empty };
        Target = new KeyWorkItem() { ItemId = string.Empty, ProjectId = string.Empty };
        Role = string.Empty;
    }

    public KeyLink(string key) {
        _isValid = false;
        _key = string.Empty;
        // Validity here rests only on KeyUtility.IsKey; unlike the two-item constructor, this one
        // does not check the parsed Source and Target.
        _isValid= KeyUtility.IsKey(UriPartType.WorkItemLink, key);

        if(_isValid) {
            // Parts one and two form the source, parts four and five form the target and part
            // three is the role; each side is re-parsed as a work item key.
            Source = KeyWorkItem.Create(KeyUtility.ExtractPartFromKey(IdPart.First, key) + "/" + KeyUtility.ExtractPartFromKey(IdPart.Second, key));
            Target = KeyWorkItem.Create(KeyUtility.ExtractPartFromKey(IdPart.Fourth, key) + "/" + KeyUtility.ExtractPartFromKey(IdPart.Fifth, key));
            Role = StringPool.Shared.GetOrAdd(KeyUtility.ExtractPartFromKey(IdPart.Third, key));
        }

        // When the check fails, Source, Target and Role keep their default values, so the key text
        // comes out as "//".
        this._key = StringPool.Shared.GetOrAdd($"{Source}/{Role}/{Target}");
    }

    public KeyLink(KeyWorkItem source, KeyWorkItem target, string role = "") {
        _isValid = false;
        _key = string.Empty;

        // The role defaults to empty, so a link built without one is invalid even when both items
        // are valid.
        this._isValid = source.IsValid && target.IsValid && !String.IsNullOrEmpty(role);
        this.Source = source;
        this.Target = target;
        this.Role = role == null ? string.Empty : StringPool.Shared.GetOrAdd(role);
        // For items built as ("P", "WI-1") and ("P", "WI-2") with role "parent", the key text is
        // "P/WI-1/parent/P/WI-2".
        this._key = StringPool.Shared.GetOrAdd($"{Source}/{Role}/{Target}");
    }

    public bool IsValid => this._isValid;
    public KeyWorkItem Source { get; init; }
    public KeyWorkItem Target { get; init; }
    public string Role { get; init; }

    public static explicit operator string(KeyLink key) {
        return key.ToString();
    }

    public static implicit operator KeyLink(string key) {
        return Create(key);
    }

    public void Deconstruct(out KeyWorkItem Source, out KeyWorkItem Target, out string Role) {
        Source = this.Source;
        Target = this.Target;
        Role = this.Role;
    }

    public override string ToString() => this._key;

    public static KeyLink Create(string key) {
        return new KeyLink(key);
    }

    internal class JsonToKeyLinkConverter : JsonConverter<KeyLink> {
        public override KeyLink Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
            // Non-string tokens give the invalid default link.
            if (reader.TokenType == JsonTokenType.String) return new KeyLink(reader.GetString() ?? string.Empty);
            return new KeyLink();
        }
        public override void Write(Utf8JsonWriter writer, KeyLink value, JsonSerializerOptions options) {
            JsonSerializer.Serialize(writer, (string)value, options);
        }
    }
}

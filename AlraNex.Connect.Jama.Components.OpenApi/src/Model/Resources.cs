/*
 * Models the answer bodies that ApiClient.CallApiAsync reads with Newtonsoft.Json, which matches
 * JSON names to properties without regard to case. Members declared nullable read as null when
 * absent; non-nullable ones such as Id fall back to 0 or false. Enums are read through
 * TolerantEnumConverter, so an unknown name yields Undefined instead of failing the whole answer.
 * JsonProperty maps the JSON names system, readOnly and default onto Var-prefixed properties.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AlraNex.Connect.Jama.Components.OpenApi.Model;

// Jama REST v1 resources as the answers carry them (camelCase JSON, matched by name).

/// <summary>
/// An item (also abstract items and the base of attachments and versioned items).
/// </summary>
public class Item
{
    /// <summary>meta.status of a successful POST.</summary>
    public const string RESPONSE_STATE_CREATED = "Created";

    public int Id { get; set; }
    public string DocumentKey { get; set; }
    public string GlobalId { get; set; }
    public int? ItemType { get; set; }
    public int? Project { get; set; }
    public DateTime? CreatedDate { get; set; }
    public DateTime? ModifiedDate { get; set; }
    public DateTime? LastActivityDate { get; set; }
    public int? CreatedBy { get; set; }
    public int? ModifiedBy { get; set; }
    public ItemLock Lock { get; set; }
    public ItemLocation Location { get; set; }
    /// <summary>
    /// Values stay untyped: with these settings Newtonsoft gives string, long, double, bool or
    /// DateTime for plain values and JObject or JArray for nested ones, so callers must check the
    /// runtime type.
    /// </summary>
    public Dictionary<string, object> Fields { get; set; }
    public int? ChildItemType { get; set; }
    public string Type { get; set; }

    /// <summary>
    /// PATCH operation that replaces the description field.
    /// </summary>
    public static RequestPatchOperation UpdateDescription(string description) => new("replace", "/fields/description", description);
}

/// <summary>
/// Inherits all Item members, so one answer can be read as either type; Version stays null when
/// absent.
/// </summary>
public class VersionedItem : Item
{
    public int? Version { get; set; }
}

/// <summary>
/// FileSize is a long, so sizes past the int range read without overflow.
/// </summary>
public class Attachment : Item
{
    public string FileName { get; set; }
    public string MimeType { get; set; }
    public long? FileSize { get; set; }
}

public class ItemLocation
{
    public int? SortOrder { get; set; }
    public int? GlobalSortOrder { get; set; }
    public string Sequence { get; set; }
    public ItemParent Parent { get; set; }
}

/// <summary>
/// Unlike RequestParent, which leaves a 0 side out when written, the side an answer omits reads
/// here as null.
/// </summary>
public class ItemParent
{
    public int? Item { get; set; }
    public int? Project { get; set; }
}

/// <summary>
/// Locked reads as false when the answer has no lock flag.
/// </summary>
public class ItemLock
{
    public bool Locked { get; set; }
    public DateTime? LastLockedDate { get; set; }
    public int? LockedBy { get; set; }
}

public class ItemVersion
{
    public int Id { get; set; }
    public int? VersionNumber { get; set; }
    public string Comment { get; set; }
    public DateTime? CreatedDate { get; set; }
    public int? CreatedBy { get; set; }
    public int? Item { get; set; }
    public string Type { get; set; }
}

/// <summary>
/// All ids are plain ints, so a missing one reads as 0, not null.
/// </summary>
public class Relationship
{
    public int Id { get; set; }
    public int FromItem { get; set; }
    public int ToItem { get; set; }
    public int RelationshipType { get; set; }
    public bool Suspect { get; set; }
    public string Type { get; set; }
}

public class RelationshipType
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool IsDefault { get; set; }
}

public class Comment
{
    public int Id { get; set; }
    public CommentBody Body { get; set; }
    public DateTime? CreatedDate { get; set; }
    public int? CreatedBy { get; set; }
    public int? InReplyTo { get; set; }
    public string CommentType { get; set; }
    public string Status { get; set; }
    public string Type { get; set; }
}

public class CommentBody
{
    public string Text { get; set; }
}

public class Link
{
    public int Id { get; set; }
    public string Url { get; set; }
    public string Description { get; set; }
}

public class Project
{
    public int Id { get; set; }
    public string ProjectKey { get; set; }
    public int? Parent { get; set; }
    public bool IsFolder { get; set; }
    public DateTime? CreatedDate { get; set; }
    public DateTime? ModifiedDate { get; set; }
    public int? CreatedBy { get; set; }
    public int? ModifiedBy { get; set; }
    public Dictionary<string, object> Fields { get; set; }
    public string Type { get; set; }

    /// <summary>The project's name and description (its "name" and "description" fields).</summary>
    [JsonIgnore]
    public string Name => Fields != null && Fields.TryGetValue("name", out object name) ? name?.ToString() : null;
    /// <summary>
    /// Name and Description both read the Fields dictionary. For example, fields with name Alpha
    /// give Name Alpha, while a missing key or null Fields gives null. JsonIgnore keeps both out of
    /// serialized JSON.
    /// </summary>
    [JsonIgnore]
    public string Description => Fields != null && Fields.TryGetValue("description", out object description) ? description?.ToString() : null;
}

public class ItemType
{
    /// <summary>
    /// Undefined is first, so it holds value 0, which TolerantEnumConverter returns for a name not
    /// listed, e.g. OTHER.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum CategoryEnum { Undefined, CORE, CUSTOM, SYSTEM }

    public int Id { get; set; }
    public string TypeKey { get; set; }
    public string Display { get; set; }
    public string DisplayPlural { get; set; }
    public string Description { get; set; }
    public string Image { get; set; }
    public CategoryEnum Category { get; set; }
    public List<ItemTypeField> Fields { get; set; }
    [JsonProperty("system")]
    public bool VarSystem { get; set; }
    public string Type { get; set; }
}

public class ItemTypeField
{
    /// <summary>
    /// Field types; a type not listed reads as Undefined.
    /// </summary>
    [JsonConverter(typeof(TolerantEnumConverter))]
    public enum FieldTypeEnum
    {
        /// <summary>
        /// Keep Undefined first: the converter's fallback is the enum's zero value, and reordering
        /// would give a real field type to unknown names.
        /// </summary>
        Undefined, INTEGER, STRING, TEXT, RICHTEXT, DATE, TIME, BOOLEAN, LOOKUP, MULTI_LOOKUP, STEPS, RELEASE, DOCUMENT_TYPE,
        URL_STRING, USER, TEST_CASE_STATUS, TEST_RUN_STATUS, CALCULATED, ROLLUP, NAMES, INDEX, NUMBER, HISTORY, RULE,
        SELECT, CROSSLINKCOUNT, LOOPCOUNT, SYNCCOUNT, DOWNSTREAMREVIEWCOUNT, TESTRUNCOUNT, PICKLIST, URL, BASELINE,
        INTERCOMPATTESTING, VARIANT, DOWNSTREAMCOUNT, ATTACHMENT, TESTCOVERAGE, NAMESSYNCSTATUS, FILTER
    }

    public int Id { get; set; }
    public string Name { get; set; }
    public string Label { get; set; }
    public FieldTypeEnum FieldType { get; set; }
    [JsonProperty("readOnly")]
    public bool VarReadOnly { get; set; }
    public bool ReadOnlyAllowApiOverwrite { get; set; }
    public bool Required { get; set; }
    public bool TriggerSuspect { get; set; }
    public bool Synchronize { get; set; }
    public int? PickList { get; set; }
    public string TextType { get; set; }
}

public class User
{
    public int Id { get; set; }
    public string Username { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public string Title { get; set; }
    public string Location { get; set; }
    public string LicenseType { get; set; }
    public bool Active { get; set; }
    public string Type { get; set; }
}

public class Release
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public int? Project { get; set; }
    public DateTime? ReleaseDate { get; set; }
    public bool Active { get; set; }
    public bool Archived { get; set; }
    public int? ItemCount { get; set; }
    public string Type { get; set; }
}

public class Baseline
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public DateTime? CreatedDate { get; set; }
    public int? CreatedBy { get; set; }
    public int? Project { get; set; }
    public string Type { get; set; }
}

public class PickList
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
}

public class PickListOption
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
    public bool Active { get; set; }
    public bool Archived { get; set; }
    public string Color { get; set; }
    [JsonProperty("default")]
    public bool VarDefault { get; set; }
    public int? SortOrder { get; set; }
    public int? PickList { get; set; }
}

/// <summary>
/// Reads enum names; a name the enum lacks gives its first member instead of an error.
/// </summary>
public class TolerantEnumConverter : StringEnumConverter
{
    /// <summary>
    /// StringEnumConverter throws JsonSerializationException for a name the enum lacks. That error
    /// is caught and replaced with the enum's zero value; other exceptions pass through.
    /// </summary>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        try
        {
            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
        catch (JsonSerializationException)
        {
            // For a nullable enum the underlying enum is created, so a bad name gives Undefined
            // rather than null; e.g. FieldTypeEnum FOO becomes Undefined.
            return Activator.CreateInstance(Nullable.GetUnderlyingType(objectType) ?? objectType);
        }
    }
}

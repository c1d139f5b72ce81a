/*
 * Model of a work item resource in JSON:API shape: the key under "id", a revision, attributes,
 * relationships and links. Attributes that match no declared property are gathered into
 * CustomFields, which EA_Guid and My_Uml_Type read. Undeclared relationships go to AdditionalData.
 * Comments is excluded from JSON, so deserialization leaves it empty. DueDate has its own
 * converter, which reads any parseable date and writes only the date part.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class WorkItem : ItemType, IItemKey<KeyWorkItem>, IItemId
{
    [JsonPropertyName("id")]
    public KeyWorkItem Key { get; set; }
    
    [JsonPropertyName("revision")]
    public string? Revision { get; set; }

    [JsonIgnore]
    public string? EA_Guid
    {
        get
        {
            // The lookup is case-sensitive. A missing field yields an empty string, a JSON null
            // yields null, and a non-string value makes GetString throw.
            if (!Attributes.CustomFields.TryGetValue("ea_guid", out JsonElement ea_guid))
            {
                return string.Empty;
            }
            return ea_guid.GetString();
        }
    }

    [JsonIgnore]
    public string? My_Uml_Type
    {
        get
        {
            if (!Attributes.CustomFields.TryGetValue("my_uml_type", out JsonElement my_uml_type))
            {
                return string.Empty;
            }
            return my_uml_type.GetString();
        }
    }

    /// <summary>
    /// Distinct from Key: reads the id inside the attributes and is not serialized. It is null when
    /// the attributes carry no id.
    /// </summary>
    [JsonIgnore]
    public string Id => Attributes.Id!;

    public WorkItemAttributes Attributes { get; set; } = new();

    public WorkItemRelationships Relationships { get; set; } = new();

    public Links Links { get; set; } = new();

    [JsonIgnore]
    public List<IncludeData<CommentAttributes>> Comments { get; set;  } = new();

    public class WorkItemAttributes
    {
        /// <summary>
        /// Gives Description and Hyperlinks non-null defaults, though an explicit JSON null still
        /// overwrites them.
        /// </summary>
        public WorkItemAttributes()
        {
            Description = new();
            Hyperlinks = Array.Empty<WorkItemHyperlinks>();
        }

        /// <summary>
        /// Filled with every attribute that no declared property matches, and written back as
        /// sibling attributes on serialization.
        /// </summary>
        [JsonExtensionData]
        public Dictionary<string, JsonElement> CustomFields { get; set; } = new();

        public string? Id { get; set; }

        public string? Type { get; set; }

        public string? Title { get; set; }

        public string? Status { get; set; }

        /// <summary>
        /// Non-nullable dates stay at DateTime.MinValue when the JSON omits them.
        /// </summary>
        public DateTime Created { get; set; }

        public DateTime Updated { get; set; }

        public string? OutlineNumber { get; set; }

        public Description? Description { get; set; }

        [JsonConverter(typeof(DateFormatConverter))]
        public DateTimeOffset DueDate { get; set; }

        public string? Severity { get; set; }

        public string? Priority { get; set; }

        public string? TestCaseID { get; set; }

        public string? OccurredInVersion { get; set; }

        public string? InitialEstimate { get; set; }

        public string? RemainingEstimate { get; set; }

        public string? TimeSpent { get; set; }

        public DateTime PlannedStart { get; set; }

        public DateTime PlannedEnd { get; set; }

        public string? Resolution { get; set; }

        public DateTime ResolvedOn { get; set; }

        public WorkItemHyperlinks[]? Hyperlinks { get; set; }

        internal class DateFormatConverter : JsonConverter<DateTimeOffset>
        {
            public override DateTimeOffset Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                // Value-type converters also receive null tokens. For these, GetString returns
                // null and the read fails with a JsonException.
                string? value = reader.GetString();
                if (value == null)
                {
                    throw new JsonException("Unexpected JsonTokenType.Null");
                }

                // Parsing follows the current culture and throws a FormatException on text it
                // cannot read.
                return DateTimeOffset.Parse(value);
            }

            public override void Write(Utf8JsonWriter writer, DateTimeOffset value, JsonSerializerOptions options)
            {
                // Only year, month and day are written, so the time of day and the offset are
                // dropped on output.
                writer.WriteStringValue(value.ToString("yyyy-MM-dd"));
            }
        }
    }

    public class WorkItemRelationships
    {
        public class ProjectData : RelationshipItem<ItemId> { }


        public class CategoryList : RelationshipList<ItemId> { }

        /// <summary>
        /// Unlike the other relationships it has no default, so it stays null when absent.
        /// </summary>
        public RelationshipList<ItemId>? PlannedIn { get; set; }

        public ProjectData Project { get; set; } = new();

        public RelationshipList<WorkitemLink> LinkedWorkItems { get; set; } = new();

        public RelationshipList<ItemId> Comments { get; set; } = new();

        public RelationshipList<AttachmentItem> Attachments { get; set; } = new();

        public RelationshipItem<ItemId> Author { get; set; } = new();

        public RelationshipItem<ItemId> Module { get; set; } = new();

        public CategoryList Categories { get; set; } = new();

        public RelationshipList<ItemId> Assignee { get; set; } = new();

        public RelationshipList<ItemId> BacklinkedWorkItems { get; set; } = new();

        public RelationshipList<ItemId> ExternallyLinkedWorkItems { get; set; } = new();

        public Linkedrevisions LinkedRevisions { get; set; } = new();

        /// <summary>
        /// Catches any relationship not declared above and keeps it as raw JSON.
        /// </summary>
        [JsonExtensionData]
        public JsonObject AdditionalData { get; set; } = new ();
    }

    public class WorkItemHyperlinks
    {
        [JsonPropertyName("role")]
        public string? Role { get; set; }

        [JsonPropertyName("uri")]
        public string? Uri { get; set; }
    }

    public class Linkedrevisions
    {
        public Links? Links { get; set; }
    }
}

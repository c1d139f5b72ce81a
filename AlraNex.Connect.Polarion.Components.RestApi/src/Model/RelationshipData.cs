/*
 * One link entry for a relationship patch. It is serialized as a type, then attributes with role,
 * revision and suspect flag, then relationships.workItem.data with the target work item reference.
 * Defaults make every nested object non-null, so a new instance serializes completely.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class RelationshipData
{
    [JsonPropertyName("type")]
    public PolarionTypes Type { get; set; }

    [JsonPropertyName("attributes")]
    public RelationshipAttributes Attributes { get; set; } = new();

    [JsonPropertyName("relationships")]
    public RelationshipWorkitem Relationships { get; set; } = new();
}

public class RelationshipAttributes
{
    [JsonPropertyName("role")]
    public string? Role { get; set; }

    [JsonPropertyName("revision")]
    public string? Revision { get; set; }

    [JsonPropertyName("suspect")]
    public bool Suspect { get; set; }
}

public class RelationshipWorkitem
{
    [JsonPropertyName("workItem")]
    public RelationshipItem<ItemId> WorkItem { get; set; } = new();
}

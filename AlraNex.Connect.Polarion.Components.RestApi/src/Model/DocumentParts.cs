/*
 * Models one document part as a JSON resource, with attributes for type, content, level and
 * revision, and relationships to the neighbouring parts and a work item.
 */
using System;
using System.Text.Json.Serialization;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class DocumentParts : ItemId
{
    public Links Links { get; set; }

    public DocumentPartsAttributes Attributes { get; set; } = new();

    public DocumentPartsRelationships Relationships { get; set; } = new();

}

public class DocumentPartsAttributes
{
    [JsonPropertyName("id")]
    public string Id { get; set; }

    [JsonPropertyName("type")]
    public DocumentPartTypes Type { get; set; }

    /// <summary>
    /// Defaults to empty, so an omitted JSON property leaves a non-null value.
    /// </summary>
    [JsonPropertyName("content")]
    public string Content { get; set; } = string.Empty;

    [JsonPropertyName("revision")]
    public string? Revision { get; set; }

    [JsonPropertyName("external")]
    public bool External { get; set; }

    [JsonPropertyName("level")]
    public int? Level { get; set; }
}

public class DocumentPartsRelationships
{
    public RelationshipItem<ItemId> NextPart { get; set; }
    public RelationshipItem<ItemId> PreviousPart { get; set; }
    /// <summary>
    /// Only WorkItem starts non-null; the neighbour links stay null until set.
    /// </summary>
    public RelationshipItem<ItemId> WorkItem { get; set; } = new();
}

/*
 * Project resource model: the inherited id, revision and type, plus links, attributes and a lead
 * relationship. Id is excluded from JSON and reads Attributes.Id. The null-forgiving operator does
 * not guard that value, so Id returns null until the attributes carry an id.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class ProjectItem : ItemKey, IItemKey<string>, IItemId
{
    [JsonIgnore]
    public string Id => Attributes.Id!;

    public Links? Links { get; set; }

    public ProjectAttributes Attributes { get; set; } = new();

    public ProjectRelationships Relationships { get; set; } = new();
}

public class ProjectAttributes
{
    public string? Id { get; set; }

    public string? Name { get; set; }

    public Description? Description { get; set; }

    public bool Active { get; set; }

    public DateTime Start { get; set; }

    public string? TrackerPrefix { get; set; }

    public string? Icon { get; set; }

    public string? Color { get; set; }
}

public class ProjectRelationships
{
    public RelationshipItem<ItemId>? Lead { get; set; }
}

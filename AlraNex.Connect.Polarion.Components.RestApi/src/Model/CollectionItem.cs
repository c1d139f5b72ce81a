/*
 * Models a collection resource as JSON data, with nested attributes and relationships that point
 * to a source collection and to documents.
 */
using System.Text.Json.Serialization;

using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class CollectionItem : ItemKey, IItemKey<string>, IItemId
{
    /// <summary>
    /// The serializer ignores this property; it forwards to the attribute id, so it throws if
    /// Attributes has been set to null.
    /// </summary>
    [JsonIgnore]
    public string Id => Attributes.Id;

    public CollectionAttributes Attributes { get; set; } = new();

    public CollectionRelationships Relationships { get; set; } = new();

    public class CollectionAttributes : IItemId
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }

    public class CollectionRelationships
    {
        public RelationshipItem<ItemId> ReusedFrom { get; set; }

        public RelationshipList<ItemId> Documents { get; set; }
    }
}

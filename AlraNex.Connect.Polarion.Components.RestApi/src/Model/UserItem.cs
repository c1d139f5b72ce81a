/*
 * User resource: the inherited id, revision and type, plus attributes with name, initials and
 * avatar, and global and project role lists that default to empty. Attributes has no default, so
 * Id dereferences null until attributes are set.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class UserItem : ItemKey, IItemKey<string>, IItemId
{
    [JsonIgnore]
    public string Id => Attributes.Id!;

    [JsonPropertyName("attributes")]
    public UserAttributes Attributes { get; set; }

    public UserRelationships Relationships { get; set; }

    public class UserAttributes
    {
        public string? Id { get; set; }

        public string? Name { get; set; }

        public string? Initials { get; set; }

        public string? AvatarUrl { get; set; }
    }

    public class UserRelationships
    {
        public RelationshipList<ItemId> GlobalRoles { get; set; } = new();

        public RelationshipList<ItemId> ProjectRoles { get; set; } = new();
    }
}

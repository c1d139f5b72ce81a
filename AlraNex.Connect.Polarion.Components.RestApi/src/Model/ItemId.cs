/*
 * JSON reference to an item: the inherited type plus an id and an optional revision.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class ItemId : ItemType
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("revision")]
    public string? Revision { get; set; }
}

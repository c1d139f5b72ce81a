/*
 * Same JSON shape as ItemId, but the "id" value is exposed as Key.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class ItemKey : ItemType
{
    [JsonPropertyName("id")]
    public string? Key { get; set; }

    [JsonPropertyName("revision")]
    public string? Revision { get; set; }
}

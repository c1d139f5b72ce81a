/*
 * Adds a "value" string to the inherited JSON "type" field.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class ItemValue : ItemType
{
    [JsonPropertyName("value")]
    public string? Value { get; set; }
}

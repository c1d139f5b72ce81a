/*
 * Base model that carries only the JSON "type" field, shared by several models here.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class ItemType
{
    [JsonPropertyName("type")]
    public PolarionTypes Type { get; set; }
}

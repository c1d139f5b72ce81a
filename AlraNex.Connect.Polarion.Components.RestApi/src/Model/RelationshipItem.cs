/*
 * Single relationship wrapper under "data"; Data starts as a new T, never null.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class RelationshipItem<T> where T : class, new()
{
    [JsonPropertyName("data")]
    public T Data { get; set; } = new();
}

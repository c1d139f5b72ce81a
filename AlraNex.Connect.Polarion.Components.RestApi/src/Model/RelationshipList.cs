/*
 * Relationship wrapper for an array under "data"; the array starts empty, not null.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class RelationshipList<T> where T : class
{
    [JsonPropertyName("data")]
    public T[] Data { get; set; } = Array.Empty<T>();
}

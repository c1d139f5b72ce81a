/*
 * Wraps one RelationshipData in the single-element array written under "data". The list field is
 * initialized before the constructor body runs.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class PatchRelationship
{
    public PatchRelationship(RelationshipData data)
    {
        _data.Add(data);
        Data = _data.ToArray();
    }

    [JsonPropertyName("data")]
    public RelationshipData[] Data { get; set; }
    
    private List<RelationshipData> _data = [];
}

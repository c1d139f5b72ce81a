/*
 * Linked work item reference whose JSON "id" is a KeyLink. The private constructor serves
 * deserialization.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class WorkitemLink
{
    private const string ID_PROPERTY_NAME = "id";

    [JsonPropertyName("id")]
    public KeyLink Link { get; set; }

    [JsonPropertyName("revision")]
    public string Revision { get; set; } = String.Empty;

    [JsonConstructor]
    private WorkitemLink() { }
    
    public WorkitemLink(string key)
    {
        Link = (KeyLink)key;
    }

    public static WorkitemLink Create(KeyWorkItem childKey, KeyWorkItem parentKey, string role)
    {
        // Joins the string forms of the keys and the role with slashes, child first, as in
        // child/role/parent. The text is then cast to KeyLink.
        return new WorkitemLink($"{childKey}/{role}/{parentKey}");
    }
}

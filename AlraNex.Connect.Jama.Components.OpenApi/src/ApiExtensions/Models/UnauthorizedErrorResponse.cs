/*
 * The body of an unauthorized reply, whose single error field is mapped for both JSON serializers.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class UnauthorizedErrorResponse
{
    [Newtonsoft.Json.JsonProperty("error")]
    [JsonPropertyName("error")]
    public string Error { get; set; }
}
#pragma warning restore 1591

/*
 * Holds a token reply and maps it for both Newtonsoft and System.Text.Json under snake_case names.
 * Setting the lifetime also stamps an absolute UTC expiry.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public class AccessTokenResponse
{
    private uint _expiresInSeconds;

    [Newtonsoft.Json.JsonProperty("access_token")]
    [JsonPropertyName("access_token")]
    public required string AccessToken { get; set; }

    [Newtonsoft.Json.JsonProperty("token_type")]
    [JsonPropertyName("token_type")]
    public string? TokenType { get; set; }

    [Newtonsoft.Json.JsonProperty("expires_in")]
    [JsonPropertyName("expires_in")]
    public uint ExpiresInSeconds
    {
        get => _expiresInSeconds;
        set
        {
            _expiresInSeconds = value;
            // The expiry counts from when this setter runs, not from when the token was issued.
            // For example, expires_in 3600 set during deserialization gives UtcNow plus one hour.
            ExpiresOnUtc = DateTime.UtcNow.AddSeconds(_expiresInSeconds);
        }
    }

    public DateTime? ExpiresOnUtc { get; set; }
}

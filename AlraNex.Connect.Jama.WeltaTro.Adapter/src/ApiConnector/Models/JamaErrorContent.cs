/*
 * Newtonsoft.Json model for a response whose "meta" object holds status, timestamp and message,
 * each bound to its lowercase JSON name.
 */
using Newtonsoft.Json;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;

public class JamaErrorContent
{
    [JsonProperty(@"meta")]
    public Meta MetaData { get; set; }

    public class Meta
    {
        [JsonProperty(@"status")]
        public string Status { get; set; }

        [JsonProperty(@"timestamp")]
        public DateTime Timestamp { get; set; }

        [JsonProperty(@"message")]
        public string Message { get; set; }
    }
}

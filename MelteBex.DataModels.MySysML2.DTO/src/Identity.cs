/*
 * Holds an object's identifier, read from and written to JSON under the "@id" key.
 */
using System.Text.Json.Serialization;

namespace MelteBex.DataModels.MySysML2.DTO
{
    public class Identity
    {
        [JsonPropertyName("@id")]
        public string ID { get; set; } = string.Empty;
    }
}

/*
 * Models a resource body with a Polarion resource type and a free-form attribute map, serialized
 * as "type" and "attributes".
 */
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;


namespace AlraNex.Connect.Polarion.Components.RestApi.Client
{
    public class PostDataItem
    {
        public PostDataItem(PolarionTypes polarionType)
        {
            this.Type = polarionType;
            this.Attributes = new PostAttributes();
        }

        [JsonPropertyName("type")]
        public PolarionTypes Type { get; set; }

        [JsonPropertyName("attributes")]
        public PostAttributes Attributes { get; set; }

        /// <summary>
        /// Plain string-keyed dictionary, so any attribute name becomes a JSON member.
        /// </summary>
        public class PostAttributes: Dictionary<string, object?>
        {
        }
    }
}

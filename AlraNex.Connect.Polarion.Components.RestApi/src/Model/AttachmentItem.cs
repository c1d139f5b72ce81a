using System.Text.Json.Serialization;

using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class AttachmentItem : ItemType, IItemKey<KeyAttachment>, IItemId
{
    [JsonPropertyName("id")]
    public KeyAttachment Key { get; set; }

    [JsonIgnore]
    public string Id => Attributes.Id;

    public string Revision { get; set; }
    public AttachmentAttributes Attributes { get; set; } = new();

    public class AttachmentAttributes
    {
        public string Id { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Contains the guid of a diagram.
        /// </summary>
        public string Title { get; set; }
        public DateTime Updated { get; set; }
        public int Length { get; set; }

        /// <summary>
        /// Fallback mechnaism to accomondate plugin version prior 3.1.
        /// </summary>       
        public string GetDiagramGuid()
        {
            // in version 3.2 the title does contain the diagram guid
            if (!string.IsNullOrEmpty(Title) && Guid.TryParse(Title, out var _))
            {
                return Title;
            }

            // in version prior 3.2 the diagram-guid is appened to the filename without extension
            if (!string.IsNullOrEmpty(FileName))
            {
                var diagramGuid = Path.GetFileNameWithoutExtension(FileName);
                if (Guid.TryParse(diagramGuid, out var _))
                {
                    return diagramGuid;
                }
            }

            return string.Empty;
        }
    }
}

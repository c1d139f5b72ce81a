/*
 * Request body that patches a document's home page content. A new instance already holds the full
 * tree, with type Documents and an empty HtmlContent, so a caller only sets Data.Key, written as
 * "id", and the content.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json.Serialization;


namespace AlraNex.Connect.Polarion.Components.RestApi.Model
{
    public class PatchDocumentContent
    {
        public class DocumentPatchData
        {
            [JsonPropertyName("id")]
            public string? Key { get; set; }

            public PolarionTypes Type { get; set; } = PolarionTypes.Documents;

            public DocumentPatchAttributes Attributes { get; set; } = new();
        }

        public class DocumentPatchAttributes
        {
            public HtmlContent HomePageContent { get; set; } = new();
        }

        public DocumentPatchData Data { get; set; } = new();
    }
}

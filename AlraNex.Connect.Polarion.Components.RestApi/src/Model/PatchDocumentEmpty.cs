/*
 * Patch body with the same data shape as the content patch, but its attributes class has no
 * members. It therefore serializes the document id and type with an empty attributes object.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class PatchDocumentEmpty
{
    public class EmptyDocumentPatchData
    {
        [JsonPropertyName("id")]
        public string? Key { get; set; }

        public PolarionTypes Type { get; set; } = PolarionTypes.Documents;

        public DocumentEmptyAttributes Attributes { get; set; } = new();
    }

    public class DocumentEmptyAttributes
    {
    }

    public EmptyDocumentPatchData Data { get; set; } = new();
}

/*
 * Describes a document resource as it is read from and written to JSON, with its key inherited
 * from ItemKey. Id and WebApiUri are computed and marked JsonIgnore, so they never appear in
 * serialized output. Id mirrors the module name, and WebApiUri assembles an object URI from parts
 * of the key. IsBranched checks only whether a branchedFrom relationship is present. The nested
 * classes mirror the nested attributes, relationships and layout objects of the payload.
 */
using System.Text.Json.Serialization;

using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class Document : ItemKey, IItemKey<string>, IItemId
{
    /// <summary>
    /// Reads through Attributes, which starts as a new instance, so Id gives null rather than
    /// throwing unless null is assigned to Attributes itself.
    /// </summary>
    [JsonIgnore]
    public string Id => Attributes.ModuleName;

    public DocumentAttributes Attributes { get; set; } = new();

    public Links links { get; set; }

    public DocumentRelationships Relationships { get; set; } = new();

    /// <summary>
    /// A document counts as branched whenever the server returned a branchedFrom relationship.
    /// </summary>
    public bool IsBranched => Relationships.BranchedFrom != null;

    /// <summary>
    /// Doubled braces are escapes, so the literal text ${Module}{moduleFolder} sits between the
    /// project id and the location id, and # comes before the document id; all three ids are
    /// extracted from Key.
    /// </summary>
    [JsonIgnore]
    public string WebApiUri => $"subterra:data-service:objects:/default/{KeyUtility.ExtractIdFromKey(UriPartType.Project, Key)}${{Module}}{{moduleFolder}}{KeyUtility.ExtractIdFromKey(UriPartType.Location, Key)}#{KeyUtility.ExtractIdFromKey(UriPartType.Document, Key)}";

    public class DocumentAttributes
    {
        public bool AutoSuspect { get; set; }

        public string[] BranchedWithInitializedFields { get; set; }

        public string BranchedWithQuery { get; set; }

        public string[] DerivedFields { get; set; }

        public string DerivedFromLinkRole { get; set; }

        public string StructureLinkRole { get; set; }

        public string ModuleName { get; set; }

        public string ModuleFolder { get; set; }

        public string Title { get; set; }

        public string Type { get; set; }

        public string Status { get; set; }

        public DateTime Created { get; set; }

        public DateTime Updated { get; set; }

        public string Version { get; set; }

        public bool UsesOutlineNumbering { get; set; }

        public OutlineNumbering OutlineNumbering { get; set; }

        public RenderingLayout[] RenderingLayouts { get; set; }
        
        public HtmlContent HomePageContent { get; set; }
    }

    public class DocumentRelationships
    {
        public RelationshipList<ItemId> Comments { get; set; }

        public RelationshipItem<ItemKey> BranchedFrom { get; set; }
    }

    public class OutlineNumbering
    {
        public string Prefix { get; set; }
    }

    public class RenderingLayout
    {
        public string Type { get; set; }

        public string Label { get; set; }

        public string Layouter { get; set; }

        public RenderingLayoutProperty[] Properties { get; set; }
    }

    public class RenderingLayoutProperty
    {
        /// <summary>
        /// Lower-case names match the JSON keys with the default, case-sensitive serializer
        /// settings.
        /// </summary>
        public string key { get; set; }

        public string value { get; set; }
    }
}

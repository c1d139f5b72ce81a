/*
 * Holds a project id and an optional item id together with their canonical key string, "project"
 * or "project/item", which ToString and JSON use. Keys come from two parts or from parsing a key
 * through KeyUtility; strings are interned in the shared StringPool so repeated ids share one
 * instance. A string converts implicitly by parsing, and the JSON converter reads and writes the
 * same string form.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Flurl.Http;
using Nito.AsyncEx;

using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract
{
    /// <summary>
    /// Structure that holds data about a location which is used for serialization as well as for 
    /// hierarchical keys between a document and its work items
    /// </summary>
    [JsonConverter(typeof(JsonToParentKeyWorkItemConverter))]
    public record struct ParentKeyWorkItem : IKeyValid
    {

        /// <summary>
        /// Set only by the constructors; a default or unparseable key stays invalid.
        /// </summary>
        private readonly bool _isValid;
        private readonly string _key;

        public static readonly ParentKeyWorkItem Empty = new();

        public ParentKeyWorkItem()
        {
            this._isValid = false;
            _key = string.Empty;
            this.ProjectId = string.Empty;
            this.ItemId = string.Empty;
        }

        /// <summary>
        /// Valid only when both parts are non-empty; the key joins the arguments as given, so
        /// ("P1", "WI-1") gives "P1/WI-1" and ("P1", "") gives "P1/" marked invalid.
        /// </summary>
        public ParentKeyWorkItem(string projectId, string id)
        {
            this._isValid = false;
            _key = string.Empty;
            this.ProjectId = projectId == null ? string.Empty : CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(projectId);
            this.ItemId = id == null ? string.Empty : CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(id);
            _key = CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(projectId + "/" + id);
            _isValid = !string.IsNullOrEmpty(ProjectId) && !string.IsNullOrEmpty(ItemId);
        }

        /// <summary>
        /// Starts from the empty defaults; a key KeyUtility recognizes as a project or project item
        /// key is split, then counts as valid with a project id alone, and the key is rebuilt as
        /// "P1" or "P1/WI-1". Unrecognized input stays invalid with an empty key.
        /// </summary>
        public ParentKeyWorkItem(string key) : this()
        {
            _isValid = KeyUtility.IsKey(UriPartType.Project, key) || KeyUtility.IsKey(UriPartType.ProjectItem, key);

            if (_isValid)
            {
                ProjectId = CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.Project, key));
                ItemId = CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(KeyUtility.ExtractIdFromKey(UriPartType.ProjectItem, key));
                this._isValid = !string.IsNullOrEmpty(ProjectId) ;
                if (string.IsNullOrEmpty(ItemId))
                {
                    this._key = CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(ProjectId ?? "");
                }
                else
                {
                    this._key = CommunityToolkit.HighPerformance.Buffers.StringPool.Shared.GetOrAdd(ProjectId + "/" + ItemId);
                }
            }
        }

        public bool IsValid => _isValid;

        public string? ProjectId { get; init; }
        public string? ItemId { get; init; }

        internal class JsonToParentKeyWorkItemConverter : JsonConverter<ParentKeyWorkItem>
        {
            /// <summary>
            /// A JSON string is parsed through Create; any other token, null included, yields an
            /// invalid empty key.
            /// </summary>
            public override ParentKeyWorkItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
                => reader.TokenType switch
                {
                    JsonTokenType.String
                        => ParentKeyWorkItem.Create(reader.GetString()),
                    _ => new ParentKeyWorkItem(),
                };

            public override void Write(Utf8JsonWriter writer, ParentKeyWorkItem value, JsonSerializerOptions options)
                => JsonSerializer.Serialize(writer, (string?)value, options);
        }

        public static explicit operator string?(ParentKeyWorkItem key) => key.ToString();
        /// <summary>
        /// Because this parses, an assigned string is only valid if KeyUtility accepts it.
        /// </summary>
        public static implicit operator ParentKeyWorkItem(string? key) => ParentKeyWorkItem.Create(key);

        public static ParentKeyWorkItem Create(string key) => new(key);

        public void Deconstruct(out string? ProjectId, out string? Id)
        {
            ProjectId = this.ProjectId;
            Id = this.ItemId;
        }

        /// <summary>
        /// Empty for a default or unrecognized key.
        /// </summary>
        public override string ToString() => _key;
    }
}

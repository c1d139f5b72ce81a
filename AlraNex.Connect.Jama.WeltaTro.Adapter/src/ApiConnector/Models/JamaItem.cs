/*
 * Represents one item read from a Jama project and turns it into an intermediate object builder
 * tagged with Jama metadata. CreateIntermediateObjectBuilder first calls UpdateIdentifier, which
 * takes the identifier from an "ea_guid" field value if the item has one. Otherwise it derives a
 * GUID from the item's web link, which CreateUri builds from ItemType, Id and the project id. Name
 * comes from the "name" entry in the base class's field values.
 */
using System.Diagnostics;
using Flurl;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using AlraNex.Connect.Common.ApiConnector.Models;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models
{
    /// <summary>
    /// Jama upstream item
    /// </summary>
    /// <remarks>
    /// Jama doesn't support an "Update" relationship, Instead, the Id of the item being affected
    /// should be used as the ParentId when creating a Item.
    /// </remarks>
    [DebuggerDisplay("Id: {Id}, Name: {Name}, ItemType: {ItemType.Display}")]
    public class JamaItem : ItemBase<int>, IIntermediateObjectItem
    {
        /// <summary>
        /// Parent item id as given to the constructor; no member here changes it later.
        /// </summary>
        private int? _parentId;
        /// <summary>
        /// Kept here so CreateUri can put the project id into the link's query string.
        /// </summary>
        private readonly int? _projectId;

        public JamaItem(int projectId, int? parentId, string baseUrl) : base(projectId, baseUrl)
        {
            _projectId = projectId;
            _parentId = parentId;
        }

        public override string ApiType => "items";

        public override string Uri => CreateUri();

        public override string Name
        {
            get
            {
                // A missing "name" field or a non-string value gives an empty Name rather than
                // null.
                if (_itemFieldValues.TryGetValue(JamaItemField.FIELDNAME_NAME, out var nameField))
                    return nameField.Value as string ?? string.Empty;

                return string.Empty;
            }
        }

        /// <remarks>
        /// Jama doesn't support an "Update" relationship, Instead, the Id of the item being affected
        /// should be used as the ParentId when creating a Item.
        /// </remarks>
        public int? ParentId => _parentId;

        public int ChildItemType { get; set; }

        public string? SetKey { get; set; }
        public IUser<int>? LockedBy { get; set; }
        public bool IsLocked { get; set; }

        public override IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier? overrideIdentifier = null)
        {
            // Must run before the lines below, because it sets both _identifier and
            // _originatesFromEa, which they read.
            UpdateIdentifier();

            // An override counts only if its Id is non-empty; a null override or one with an empty
            // Id falls back to the computed identifier.
            var identifier = string.IsNullOrEmpty(overrideIdentifier?.Id) ? _identifier : overrideIdentifier;

            var resultBuilder = new IntermediateObjectBuilder(identifier);

            resultBuilder.MetaInfo.AddOrUpdateInfoTag("JamaType", ItemType.Key);
            resultBuilder.MetaInfo.AddOrUpdateInfoTag("jama_id", Key);
            // This tag records whichever identifier was chosen above, so an override is written
            // here instead of the item's own guid.
            resultBuilder.MetaInfo.AddOrUpdateInfoTag("ea_guid", identifier.Id);
            resultBuilder.MetaInfo.AddOrUpdateInfoTag("id", Id.ToString());
            resultBuilder.MetaInfo.SetOriginatesFromEa(_originatesFromEa);

            return resultBuilder;
        }

        private string CreateUri()
        {

            // Flurl's ResetToRoot drops any path and query from the base URL, so the relative link
            // below is resolved against the server root.
            var uri = new Uri(_baseUrl.ResetToRoot());

            // /perspective.req#/items/ID?projectId=projectId

            switch (ItemType.Key.ToUpperInvariant())
            {
                // The key is compared upper-cased, so "fld" also matches. These three types link
                // as containers, e.g. Id 42 in project 7 gives
                // "perspective.req#/containers/42?projectId=7". Every other type uses "/items/".
                case "CMP":
                case "FLD":
                case "SET":
                    return new Uri(uri, $"perspective.req#/containers/{Id}?projectId={_projectId}").ToString();
                default:
                    return new Uri(uri, $"perspective.req#/items/{Id}?projectId={_projectId}").ToString();
            }
        }

        protected override Identifier UpdateIdentifier()
        {
            // An "ea_guid" field marks the item as coming from EA, and its string value becomes
            // the identifier as is.
            if (TryGetFieldValue("ea_guid", out var eaGuid))
            {
                _originatesFromEa = true;
                _identifier = Identifier.Create(eaGuid.Value as string);
            }
            else
            {
                // Without that field, the identifier is derived from Uri, so it depends on the
                // item type, Id and project id. _originatesFromEa is left as it was.
                _identifier = Identifier.Create(GuidGenerator.GetGuid(Uri));
            }


            return _identifier;
        }

    }
}

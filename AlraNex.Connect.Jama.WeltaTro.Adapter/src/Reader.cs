/*
 * Reads a Jama project through an API connector and fills the model store with intermediate
 * objects and references under the configured root GUID. The first enumeration of
 * GetRootIdentifiers runs under the init lock and does the following in order: it loads all data,
 * records the obsolete-items folder id, builds the root object, walks the item tree depth first,
 * and then turns the collected references into store references. Each item and each relation end
 * is mapped from its external id to a GUID as it is added. FixAndAddReferences depends on that
 * mapping, so it must run after the walk. Later enumerations only yield the root identifier.
 */
using System.Runtime.CompilerServices;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using AlraNex.Connect.Common.ApiConnector.Reader;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using NLog;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter;

public class Reader : ApiReader<int>, IModelReader
{
    private readonly JamaApiSetting _jamaSettings;
    /// <summary>
    /// Stays at -1 if the connector settings are not a JamaApiSetting, and _jamaSettings then keeps
    /// its default as well.
    /// </summary>
    private readonly int _setId = -1;

    public Reader(
        IApiConnector<int> apiConnector,
        string rootEAGuid,
        CancellationToken cancellationToken = default)
        : base(apiConnector, rootEAGuid, cancellationToken)
    {
        if (apiConnector.Settings is JamaApiSetting settings)
        {
            _jamaSettings = settings;
            // A SetId of -1 counts as unconfigured and is rejected before it is stored.
            if (settings.SetId == -1)
            {
                throw new ApiConnectorException("SetId is not set");
            }

            _setId = settings.SetId;
        }
    }

    public override IEnumerable<Identifier> GetRootIdentifiers()
    {
        // Because this is an iterator, nothing loads until the result is enumerated, and the lock
        // plus the flag make the load run at most once across concurrent callers.
        using (_initLock.Lock(_cancellationToken))
        {
            if (!_isInitialized)
            {
                _apiConnector.LoadAllData(_rootEaGuid, cancellationToken: _cancellationToken);

                // -1 means no obsolete-items folder was found, and AddItemAndChildren compares
                // each item id against this value.
                _jamaSettings.ObsoleteItemsId = FindObsoleteItemsItem()?.Id ?? -1;
                // Sets _rootItem and _rootItemIdentifier, which the tree walk and the final yield
                // rely on.
                FindRootItem(_apiConnector.RootItem.Id, _rootEaGuid);

                // load alls items and relationships, check obsolete items folder, search for root key
                var rootItem = _apiConnector.RootItem.SearchItemInTree((Identifier)_rootEaGuid);
                // If the root GUID already appears as an item inside the tree, the read stops with
                // PackageElementException carrying that item's key.
                if (rootItem is not null)
                {
                    throw new PackageElementException(rootItem.Key!, _rootEaGuid);
                }

                AddItemAndChildren();
                // This must follow the walk, because references are queued during it and resolved
                // only through the id-to-GUID map the walk fills.
                FixAndAddReferences();
                _isInitialized = true;
            }
        }
        yield return _rootItemIdentifier!;
    }

    public override ModelMetadata Metadata =>
        new ModelMetadata("Jama", $"{_jamaSettings.ExternalId}, {_jamaSettings.SetId}", true);

    /// <summary>
    /// Builds the store object for the connector's root item under the given root GUID, maps the
    /// root's external id to that GUID, tags it with ea_guid, and copies its name, description,
    /// audit fields and type.
    /// </summary>
    private void FindRootItem(int apiRootId, string rootEaGuid)
    {
        _rootItem = _apiConnector.RootItem;
        if (_rootItem is not null)
        {
            // create new UM entry and set parent ea_guid
            var intermediateObject = _rootItem.CreateIntermediateObjectBuilder((Identifier)rootEaGuid);
            _rootItemIdentifier = intermediateObject.Identifier;
            MapExternalIdToEaGuid(apiRootId, rootEaGuid);
            intermediateObject.MetaInfo.AddOrUpdateInfoTag("ea_guid", rootEaGuid);

            AddProperty(intermediateObject, "name", _rootItem.Name);
            AddProperty(intermediateObject, "description", _rootItem.Description);
            AddProperty(intermediateObject, "createdDate", _rootItem.CreatedOn.ToUTCDateString());
            AddProperty(intermediateObject, "createdBy", _rootItem.CreatedBy!.FullName);
            AddProperty(intermediateObject, "modifiedDate", _rootItem.ModifiedOn.ToUTCDateString());
            AddProperty(intermediateObject, "modifiedBy", _rootItem.ModifiedBy!.FullName);
            AddProperty(intermediateObject, "type", _rootItem.ApiType!);

            ModelStore.AddOrUpdate(intermediateObject.ToIntermediateObject());
        }
    }

    private void AddItemAndChildren()
    {
        foreach (var childItem in _apiConnector.RootItem!.Children)
        {
            AddItemAndChildren(childItem);
        }
    }

    /// <summary>
    /// Adds one item, then recurses into its children, then queues its relations. The object's
    /// identity is the ea_guid field value when the item has one, otherwise the item's own
    /// identifier id, and SetOriginatesFromEa records which of the two applied.
    /// </summary>
    private void AddItemAndChildren(IItem<int> item)
    {
        // check ea_guid
        var eaGuid = CheckEaGuid(item);
        var guid = eaGuid ?? item.Identifier.Id;

        var intermediateObject = item.CreateIntermediateObjectBuilder((Identifier)guid);
        intermediateObject.MetaInfo.SetOriginatesFromEa(!string.IsNullOrEmpty(eaGuid));

        if (item.Id == _jamaSettings.ObsoleteItemsId)
        {
            intermediateObject.MetaInfo.SetObsoleteItemsContainer();
        }

        MapExternalIdToEaGuid(item.Id, guid);

        if (item.OriginatesFromEa)
        {
            // Items flagged as coming from EA are registered with the connector for a later ea
            // link update.
            _apiConnector.AddItemWhichNeedsEalinkUpdate(item.Id);
        }

        if (item.FieldValues is not null)
        {
            // ea_guid is skipped because it already became the object's identity, and only
            // string-valued fields become properties.
            foreach (var fieldValue in item.FieldValues.Where(x => x.Name != "ea_guid"))
            {
                if (fieldValue.Value is string s)
                {
                    AddProperty(intermediateObject, fieldValue.Name, s);
                }
            }
        }

        // add sort value. is needed for UM to set all objects in right order
        if (!string.IsNullOrEmpty(item.SortValue))
        {
            // Only the last dot-separated segment is kept, so a SortValue of 2.1.4 gives an
            // Ordinal of 4.
            var value = item.SortValue.Split('.').LastOrDefault();
            AddProperty(intermediateObject, "Ordinal", value!);
        }

        AddProperty(intermediateObject, "id", item.Id.ToString());
        AddProperty(intermediateObject, "key", item.Key!);
        AddProperty(intermediateObject, "name", item.Name!);
        AddProperty(intermediateObject, "uri", item.Uri!);
        AddProperty(intermediateObject, "description", item.Description!);
        AddProperty(intermediateObject, "createdBy", item.CreatedBy!.FullName);
        AddProperty(intermediateObject, "createdDate", item.CreatedOn.ToUTCDateString());
        AddProperty(intermediateObject, "modifiedBy", item.ModifiedBy!.FullName);
        AddProperty(intermediateObject, "modifiedDate", item.ModifiedOn.ToUTCDateString());
        AddProperty(intermediateObject, "type", item.ApiType!);
        AddProperty(intermediateObject, "typeName", item.ItemType!.Key);

        // Top-level items have no parent, so their Owner reference points at the root item.
        int ownerId = item.Parent?.Id ?? _rootItem!.Id;
        // TargetGuid is left unset, so FixAndAddReferences fills it from the owner's mapped GUID.
        var referenceOwner = new Reference
        {
            Name = "Owner",
            SourceGuid = item.Identifier.Id,
            SourceId = item.Id,
            TargetId = ownerId
        };
        _references.Add(referenceOwner);

        // SortValue is compared as a string rather than a number, which places 1.10 before 1.9.
        foreach (var childItem in item.Children.OrderBy(x => x.SortValue))
        {
            AddItemAndChildren(childItem);
        }

        foreach (var relation in item.Relations.OfType<JamaItemRelation>())
        {
            _references.Add(new Reference
            {
                Name = relation.RelationshipTypeName,
                SourceId = relation.SourceId,
                SourceGuid = relation.Source.Identifier.Id,
                TargetId = relation.TargetId,
                TargetGuid = relation.Target.Identifier.Id
            });

            // Both ends are mapped so that FixAndAddReferences can turn either relation id into a
            // GUID.
            MapExternalIdToEaGuid(relation.Source.Id, relation.Source.Identifier.Id);
            MapExternalIdToEaGuid(relation.Target.Id, relation.Target.Identifier.Id);
        }

        // The diagram timestamp is written in the round-trip "o" format.
        if (_apiConnector.TryGetDescriptionParsersByExternalId(item.Id, out IDescriptionParser? descriptionParser))
        {
            AddProperty(intermediateObject, "_DiagramModified", descriptionParser.ModifiedUtc.ToString("o"));
        }

        ModelStore.AddOrUpdate(intermediateObject.ToIntermediateObject());
    }

    /// <summary>
    /// A null value is stored as an empty string, and every property is recorded under the source
    /// "Jama".
    /// </summary>
    private static void AddProperty(IntermediateObjectBuilder intermediateObjectBuilder, string key, string value) =>
        intermediateObjectBuilder.AddOrUpdateProperty(key, "Jama", value ?? "");

    /// <summary>
    /// For each queued reference, looks up GUIDs for both ids, and a GUID already set on the
    /// reference takes precedence over the looked-up one. If either lookup is empty, the reference
    /// is skipped with a warning instead of being added.
    /// </summary>
    private void FixAndAddReferences()
    {
        foreach (var reference in _references)
        {
            var sourceGuid = GetInternalEaGuid(reference.SourceId);
            var targetGuid = GetInternalEaGuid(reference.TargetId);

            if (!string.IsNullOrEmpty(sourceGuid) && !string.IsNullOrEmpty(targetGuid))
            {
                var intermediateReference =
                    new IntermediateReference((Identifier)(reference.SourceGuid ?? sourceGuid),
                        (Identifier)(reference.TargetGuid ?? targetGuid), reference.Name);
                ModelStore.AddReference(intermediateReference);
            }
            else
            {
                _logger.Warn($"FixAndAddReferences() - sourceGuid '{sourceGuid}' or targetGuid '{targetGuid}' are empty, ignore reference");
            }
        }
    }

    /// <summary>
    /// Returns the value of the first field whose name starts with ea_guid when that value is a
    /// string. It returns null for a null item, an item with no fields, or a non-string value.
    /// </summary>
    private string? CheckEaGuid(IItem<int>? item)
    {
        string? eaGuid = null;

        if (item is not null && item.FieldValues is not null && item.FieldValues.Any())
        {
            eaGuid = item?.FieldValues.FirstOrDefault(x => x.Name.StartsWith("ea_guid"))?.Value as string;
        }

        return eaGuid;
    }
}

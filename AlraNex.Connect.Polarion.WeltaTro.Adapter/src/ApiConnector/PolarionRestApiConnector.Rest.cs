// Members of PolarionRestApiConnector that no kept partial file has in a form matching the REST
// client (009): written from their callers against IPolarionRestClient.
using System.Globalization;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Diagrams;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.Extensions;
using static AlraNex.Connect.Polarion.Components.RestApi.Model.WorkItem;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector
{
    /// <summary>Model properties that are no work item fields (sort position, diagram time).</summary>
    private static readonly HashSet<string> NonFieldPropertyNames = new(StringComparer.OrdinalIgnoreCase) { "Ordinal", "_DiagramModified" };

    private readonly bool _failOnDuplicates = true;

    protected override async Task ConnectToServerAsync(CancellationToken token = default)
    {
        await ConnectAsync(token).ConfigureAwait(false);
        await LoadAllUsersAsync(RootId, token).ConfigureAwait(false);
    }

    /// <summary>True for a work item the connector handles: complete and of a supported type.</summary>
    private bool IgnoreWorkItem(WorkItem workItem) => IsWorkItemValid(workItem) && !ProhibitedTypeIds.Contains(workItem.Attributes.Type!);

    private Task GetCachedWorkItemTypeAsync(string? typeId, CancellationToken token) =>
        string.IsNullOrEmpty(typeId) ? Task.CompletedTask : GetOrAddItemTypeByIdAsync(RootId, typeId, token);

    /// <summary>
    /// Resolves the ends of the items' relations against the loaded items; with a document that
    /// loads referenced items, ends outside it are read from the server.
    /// </summary>
    private async Task ReadItemRelations(string projectId, string? rootEaGuid, CancellationToken token)
    {
        foreach (IItemRelation<string> relation in AllItems.SelectMany(i => i.Relations).Where(r => !r.ItemsResolved).ToList())
        {
            token.ThrowIfCancellationRequested();
            relation.Source ??= await ResolveRelationEndAsync(relation.SourceKey, token).ConfigureAwait(false);
            relation.Target ??= await ResolveRelationEndAsync(relation.TargetKey, token).ConfigureAwait(false);
        }
    }

    private async Task<IItem<string>?> ResolveRelationEndAsync(string key, CancellationToken token)
    {
        if (TryGetItemByKey(key, out IItem<string>? item))
            return item;
        return _documentConfiguration.IsConfigured && _documentConfiguration.LoadReferencedItems
            ? await GetItemByKeyAsync(key, token).ConfigureAwait(false)
            : null;
    }

    /// <summary>Replaces lookup values still held as option ids by the lookup values of their field.</summary>
    protected override Task ReadEnumOptionsAsync(string projectId, IPolarionItem polarionItem, CancellationToken cancellationToken)
    {
        foreach (IItemFieldValue<string> fieldValue in polarionItem.FieldValues.ToList())
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (fieldValue.ItemTypeField is RestPolarionLookupField lookupField && fieldValue.Value is string optionId
                && lookupField.TryGetValue(optionId, out ILookupValue<string, EnumOption> lookupValue))
                polarionItem.AddFieldValue(fieldValue.Name, lookupValue);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The item type of the root project (types of other projects come from their connector);
    /// loads the project's types once, and adds a type the server does not list with the general
    /// fields only.
    /// </summary>
    public override async Task<IItemType<string>?> GetOrAddItemTypeByIdAsync(string rootId, string itemTypeId, CancellationToken token)
    {
        if (!RootId.Equals(rootId))
            return await GetOrAddItemTypeByNameAsync(rootId, itemTypeId, token).ConfigureAwait(false);
        if (_itemTypesById.TryGetValue(itemTypeId, out IItemType<string>? itemType))
            return itemType;
        if (!_polarionTypeBuilder.TypesLoaded)
        {
            await _polarionTypeBuilder.LoadAllTypesAsync(token).ConfigureAwait(false);
            _itemTypesById = _polarionTypeBuilder.ItemTypesById;
            _itemTypesByName = _polarionTypeBuilder.ItemTypesByName;
            _generalFieldsByNames = _polarionTypeBuilder.GeneralFieldsByNames;
        }
        return await GetOrAddItemTypeByNameAsync(rootId, itemTypeId, token).ConfigureAwait(false);
    }

    public override async Task<IReadOnlyDictionary<string, IItemType<string>>> GetItemTypesAsync(CancellationToken cancellationToken)
    {
        if (!_polarionTypeBuilder.TypesLoaded)
            await _polarionTypeBuilder.LoadAllTypesAsync(cancellationToken).ConfigureAwait(false);
        return _polarionTypeBuilder.ItemTypesById.ToDictionary(t => t.Key, t => t.Value);
    }

    /// <summary>The option names of every enumeration of the project, by enumeration id.</summary>
    public override async Task<IReadOnlyDictionary<string, HashSet<string>>> GetLookupFieldsWithValuesAsync(CancellationToken cancellationToken)
    {
        OperationResultItem<IReadOnlyDictionary<string, EnumOption[]>> result = await _polarionRestClient.GetAllEnumerationOptionsAsync(RootId, cancellationToken).ConfigureAwait(false);
        if (!result.IsSuccess || result.Item == null)
            throw new ApiConnectorException($"Cannot load enumerations of project '{RootId}': {result.ErrorMessage}");
        return result.Item.ToDictionary(e => e.Key, e => e.Value.Select(o => o.Name).ToHashSet());
    }

    protected override Task<string?> GetLocationDocumentTitle(string projectId, CancellationToken cancellationToken) =>
        GetDiagramDataAsync(projectId, cancellationToken)!;

    /// <summary>The key of the one work item of the project carrying the EA guid (null if none).</summary>
    public override async Task<string> FindItemExternalIdByGuidAsync(string referenceTargetGuid, CancellationToken token, bool throwException = false)
    {
        OperationResultList<WorkItem> result = await _polarionRestClient.GetWorkItemsByEAGuidAsync(RootId, referenceTargetGuid, cancellationToken: token).ConfigureAwait(false);
        if (result.IsSuccess && result.Count == 1)
            return (string)result.Items[0].Key;
        if (throwException)
            throw new ApiConnectorException(result.IsSuccess
                ? $"{result.Count} work items found for ea_guid '{referenceTargetGuid}' in project '{RootId}'."
                : $"Cannot search ea_guid '{referenceTargetGuid}': {result.ErrorMessage}");
        return null!;
    }

    public override async Task<Result<HashSet<string>>> GetAllLinkRolesAsync(CancellationToken token)
    {
        OperationResultList<EnumOption> roles = await _polarionRestClient.GetLinkRolesAsync(RootId, token).ConfigureAwait(false);
        return roles.IsSuccess
            ? Result<HashSet<string>>.Ok(roles.Items.Select(r => r.Id).ToHashSet())
            : Result<HashSet<string>>.Error(roles.ErrorMessage ?? "Cannot load link roles.");
    }

    /// <summary>Queues the changed fields of an existing work item into the batch patch.</summary>
    protected override Task ExecuteUpdateTaskAsync(string externalId, IPropertyWriteTask updateTask, IReaderData<string> readerData, CancellationToken token)
    {
        // The root is the project (or document), no work item.
        if (externalId == RootItem.Key)
            return Task.CompletedTask;
        string itemTypeId = updateTask.MetaInfo.GetInfoTag("PolarionType");
        if (!_itemTypesById.TryGetValue(itemTypeId ?? string.Empty, out IItemType<string>? itemType))
        {
            AddSyncResult(new SyncItemResult<string>(externalId, updateTask.IntermediateObjectGuid.Id, itemTypeId ?? string.Empty, $"Item type '{itemTypeId}' not found.", SyncOperation.Update, SyncResult.Error));
            return Task.CompletedTask;
        }

        _itemsByKey.TryGetValue(externalId, out IItem<string>? existing);
        ItemRequest request = _patchItems.CreatePatch("workitems", (KeyWorkItem)externalId);
        List<string> messages = new();
        if (SetWorkItemProperties(request, updateTask.IntermediateProperties, itemType, messages, existing as RestPolarionItem))
            _patchItems.AddPatch(request);
        foreach (string message in messages)
            AddSyncResult(new SyncItemResult<string>(externalId, updateTask.IntermediateObjectGuid.Id, itemType.Name, message, SyncOperation.Update, SyncResult.Error));
        return Task.CompletedTask;
    }

    /// <summary>
    /// A work item deleted in EA is moved under the obsolete-items container (when one is set);
    /// in a document it stays in the document's recycle bin.
    /// </summary>
    protected override async Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<string> readerData, CancellationToken token)
    {
        if (_documentConfiguration.IsConfigured || !_polarionSettings.IsObsoleteItemsEnabled
            || !readerData.InternalToExternalIds.TryGetValue(deleteTask.IntermediateObjectGuid.Id, out string? externalId))
            return;
        KeyWorkItem obsoleteKey = _polarionSettings.ObsoleteItemsServerUri;
        if (!obsoleteKey.IsValid || externalId == (string)obsoleteKey)
            return;
        if (await SetNewParentAsync(externalId, obsoleteKey, token).ConfigureAwait(false))
            AddSyncResult(new SyncItemResult<string>(externalId, deleteTask.IntermediateObjectGuid.Id, "workitem", $"Moved to '{obsoleteKey}'.", SyncOperation.Delete, SyncResult.Success));
    }

    /// <summary>Writes the EA guid and the "ref_ext" hyperlink back to the EA element into the work item.</summary>
    protected override async Task<bool> CreateEALinkAsync(string itemKey, string eaGuid, CancellationToken cancellationToken)
    {
        KeyWorkItem key = itemKey;
        WorkItemHyperlinks[] hyperlinks = (await GetWorkItemAsync(key, cancellationToken).ConfigureAwait(false))?.Attributes.Hyperlinks ?? Array.Empty<WorkItemHyperlinks>();
        ItemRequest request = _patchItems.CreatePatch("workitems", key);
        request.AddAttributeValue("ea_guid", eaGuid);
        request.AddAttributeValue("hyperlinks", hyperlinks.Where(h => h.Role != "ref_ext")
            .Append(new WorkItemHyperlinks { Role = "ref_ext", Uri = EALinkGenerator.BuildEALink(eaGuid) }).ToArray());
        OperationResult result = await _polarionRestClient.PatchWorkItemAsync(key, request, cancellationToken).ConfigureAwait(false);
        if (!result.IsSuccess)
            _logger.Warn($"CreateEALinkAsync({itemKey}) - {result.ErrorMessage}");
        return result.IsSuccess;
    }

    private async Task<WorkItem?> GetWorkItemEntryAsync(KeyWorkItem key, CancellationToken token) => await GetWorkItemAsync(key, token).ConfigureAwait(false);

    /// <summary>
    /// Maps work items found (or just created) for the tasks' EA guids to those guids and marks
    /// them for the EA link; created items also get their place in the sort service.
    /// </summary>
    private async Task CreateEALinkForExistingWorkItems(string rootId, IEnumerable<WorkItem> workItems, IReaderData<string> readerData,
        List<IWriteTask> createTasks, bool created, CancellationToken token)
    {
        HashSet<string> taskGuids = createTasks.Select(t => t.IntermediateObjectGuid.Id).ToHashSet();
        List<WorkItem> mapped = new();
        foreach (WorkItem workItem in workItems)
        {
            string? eaGuid = workItem.EA_Guid;
            if (string.IsNullOrEmpty(eaGuid) || !taskGuids.Contains(eaGuid))
                continue;
            readerData.InternalToExternalIds[eaGuid] = (string)workItem.Key;
            readerData.ExternalToInternalIds[(string)workItem.Key] = eaGuid;
            AddItemWhichNeedsEalinkUpdate((string)workItem.Key);
            if (!created)
            {
                IItem<string>? item = await GetItemByKeyAsync((string)workItem.Key, token).ConfigureAwait(false);
                _logger.Info($"CreateEALinkForExistingWorkItems({rootId}) - work item '{workItem.Key}' already carries ea_guid '{eaGuid}' ({item?.Name}).");
            }
            mapped.Add(workItem);
        }
        if (created)
            await _polarionRestSortAndHierarchyService.BulkInsertItemsAsync(mapped, token).ConfigureAwait(false);
    }

    /// <summary>Marks the updated work items whose hyperlink does not point to their EA element.</summary>
    private Task CreateEALinkForExistingWorkItems(string rootId, IEnumerable<WorkItem> workItems, CancellationToken token)
    {
        foreach (WorkItem workItem in workItems)
        {
            string? eaGuid = workItem.EA_Guid;
            string? link = workItem.Attributes.Hyperlinks?.FirstOrDefault(h => EALinkGenerator.IsEaHyperlink(h.Uri))?.Uri;
            if (!string.IsNullOrEmpty(eaGuid) && link != EALinkGenerator.BuildEALink(eaGuid))
                AddItemWhichNeedsEalinkUpdate((string)workItem.Key);
        }
        return Task.CompletedTask;
    }

    private static bool IsDiagramTask(IWriteTask task) => task.MetaInfo.GetModelObjectTypeString()?.EndsWith("Diagram", StringComparison.Ordinal) == true;

    /// <summary>
    /// Uploads the diagram's image (exported to the diagram image folder as {guid}.{extension})
    /// as attachment of its work item and shows it in the work item's description.
    /// </summary>
    public override async Task ExecuteDiagramImageUpdateAsync(IWriteTask task, IReaderData<string> readerData, CancellationToken token)
    {
        string guid = task.IntermediateObjectGuid.Id;
        if (!readerData.InternalToExternalIds.TryGetValue(guid, out string? externalId))
            return;
        string path = Path.Combine(_polarionSettings.DiagramImagesPath, $"{guid}.{_polarionSettings.DiagramFileExtension}");
        if (!File.Exists(path))
        {
            _logger.Warn($"ExecuteDiagramImageUpdateAsync({externalId}) - diagram image '{path}' not found.");
            return;
        }

        KeyWorkItem key = externalId;
        OperationResultItem<AttachmentItem> attachment = await _polarionRestClient.AddOrUpdateDiagramAsync(key, new DiagramImage(guid, path), token).ConfigureAwait(false);
        if (!attachment.IsSuccess || attachment.Item == null)
        {
            AddSyncResult(new SyncItemResult<string>(externalId, guid, "diagram", $"Cannot upload diagram image: {attachment.ErrorMessage}", SyncOperation.Update, SyncResult.Error));
            return;
        }

        if (!TryGetDescriptionParsersByExternalId(externalId, out IDescriptionParser? parser) || parser is not PolarionDescriptionParser descriptionParser)
            descriptionParser = new PolarionDescriptionParser(_polarionSettings.MaxDiagramWidth);
        descriptionParser.DiagramGuid = guid;
        descriptionParser.Attachment = new PolarionAttachmentMarkup
        {
            Source = attachment.Item.Key.AttachmentId,
            Title = attachment.Item.Attributes.Title,
            Guid = guid,
            ModifiedUtc = attachment.Item.Attributes.Updated,
            FileHash = attachment.Item.Attributes.Length.ToString(CultureInfo.InvariantCulture),
        };
        AddDescriptionParsersByExternalId(externalId, descriptionParser);

        ItemRequest request = _patchItems.CreatePatch("workitems", key);
        request.AddAttributeValue(nameof(Components.Models.NativeField.description), ValueToText(descriptionParser.GenerateDescriptionValue(), "text/html"));
        OperationResult patched = await _polarionRestClient.PatchWorkItemAsync(key, request, token).ConfigureAwait(false);
        if (!patched.IsSuccess)
            AddSyncResult(new SyncItemResult<string>(externalId, guid, "diagram", $"Cannot update description: {patched.ErrorMessage}", SyncOperation.Update, SyncResult.Error));
    }

    /// <summary>
    /// Writes the references of the tasks as work item links: the owner as parent link (outside
    /// documents, where the document holds the hierarchy), any other reference as link in the
    /// role of its group name. Existing links are not written again; a link the package no
    /// longer has (a reference with an empty source, see ApiWriter) is removed.
    /// </summary>
    public override async Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<string> readerData, CancellationToken token)
    {
        foreach (IWriteTask task in tasks.Where(t => t.CommandType != TaskType.Delete))
        {
            if (!readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out string? sourceKey))
                continue;
            TryGetItemByKey(sourceKey, out IItem<string>? source);
            foreach (IntermediateReference removed in task.IntermediateReferences.Where(r => r.Source == Identifier.Empty))
            {
                token.ThrowIfCancellationRequested();
                if (readerData.InternalToExternalIds.TryGetValue(removed.Target.Id, out string? targetKey)
                    && await RemoveReferenceAsync(sourceKey, targetKey, removed.GroupName, token).ConfigureAwait(false))
                    source?.RemoveRelation(sourceKey, targetKey, removed.GroupName);
            }
            foreach (IntermediateReference reference in task.IntermediateReferences.Where(r => r.Source == task.IntermediateObjectGuid))
            {
                token.ThrowIfCancellationRequested();
                if (!readerData.InternalToExternalIds.TryGetValue(reference.Target.Id, out string? targetKey) || targetKey == RootItem.Key)
                    continue;
                bool isOwner = string.Equals(reference.GroupName, "owner", StringComparison.OrdinalIgnoreCase);
                if (isOwner && _documentConfiguration.IsConfigured)
                    continue;
                string role = isOwner ? _parentLinkRoleId : reference.GroupName;
                bool exists = isOwner
                    ? source is RestPolarionItem { Parent: not null } item && item.Parent.Key == targetKey
                    : source?.Relations.Any(r => r.TargetKey == targetKey && r.RelationshipTypeName == role) == true;
                if (exists)
                    continue;
                OperationResult result = isOwner
                    ? await _polarionRestClient.SetWorkitemParentAsync(sourceKey, targetKey, role, token).ConfigureAwait(false)
                    : await _polarionRestClient.AddLinkAsync(new KeyLink(sourceKey, targetKey, role), token).ConfigureAwait(false);
                if (!result.IsSuccess && result.State != OperationResultState.Warning)
                    AddSyncResult(new SyncItemResult<string>(sourceKey, task.IntermediateObjectGuid.Id, role, $"Cannot link '{sourceKey}' to '{targetKey}' ({role}): {result.ErrorMessage}", SyncOperation.Update, SyncResult.Error));
                else if (!isOwner)
                    source?.AddRelation(new RestPolarionRelation(sourceKey, targetKey, false, role) { Source = source, Target = TryGetItemByKey(targetKey, out IItem<string>? target) ? target : null });
            }
        }
    }
}

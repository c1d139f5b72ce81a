// Members of JamaApiConnector that no kept partial file has in a form matching the Jama client
// (037): the Load* reads through the generated Api classes and JamaRestApiClient, and the write
// tasks, written from their callers.
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication.Api;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.Components.Jama.OpenApi.Model;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector
{
    /// <summary>Runs a call of a generated Api class under the rate limit, with a current configuration.</summary>
    private Task<T> CallAsync<T>(Func<IOpenApiConfiguration, Task<T>> call, CancellationToken token) =>
        _callLimiter.ExecuteAsync(async () => await call(await _authenticationProvider.GetOpenApiConfigurationAsync(token).ConfigureAwait(false)).ConfigureAwait(false), token);

    /// <summary>
    /// Drops readerSteps and forwards to the overload that takes only the root guid and token, so
    /// the step count has no effect here.
    /// </summary>
    protected override Task<IConnectorProgress> LoadAndPrepareDataAsync(string rootEAGuid, uint readerSteps = 0, CancellationToken token = default) =>
        LoadAndPrepareDataAsync(rootEAGuid, token);

    /// <summary>
    /// Reads one page of PAGESIZE projects starting at skipIndex; the trailing "!" only affects
    /// nullability checking of the returned task.
    /// </summary>
    protected override Task<ProjectDataListWrapper> LoadProjectsAsync(int skipIndex, CancellationToken token) =>
        CallAsync(c => new ProjectsApi(c).GetProjectsAsync(skipIndex, PAGESIZE, cancellationToken: token), token)!;

    protected override Task<ProjectDataWrapper> LoadProjectByIdAsync(int projectId, CancellationToken token) =>
        CallAsync(c => new ProjectsApi(c).GetProjectAsync(projectId, cancellationToken: token), token)!;

    protected override Task<ItemTypeDataListWrapper> LoadAllItemTypesAsync(int projectId, int skip, CancellationToken token) =>
        CallAsync(c => new ProjectsApi(c).GetItemTypesInProjectAsync(projectId, skip, PAGESIZE, cancellationToken: token), token)!;

    /// <summary>
    /// The root branch of GetJamaItemsByParentIdAsync calls the same GetItemsAsync with an extra
    /// true argument, so the two reads are not interchangeable.
    /// </summary>
    protected override Task<ItemDataListWrapper> LoadItemsByProjectIdAsync(int projectId, int skip, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).GetItemsAsync(projectId, startAt: skip, maxResults: PAGESIZE, cancellationToken: token), token);

    /// <summary>
    /// projectId is not passed on; the children are requested by itemId and offset alone.
    /// </summary>
    protected override Task<ItemDataListWrapper> LoadItemsByItemIdAsync(int projectId, int itemId, int skip, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).GetChildItemsAsync(itemId, skip, PAGESIZE, cancellationToken: token), token);

    protected override Task<ItemDataWrapper> LoadJamaItemByIdAsync(int id, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).GetItem2Async(id, cancellationToken: token), token);

    /// <summary>
    /// Goes straight to JamaRestApiClient and not through CallAsync, so _callLimiter and the
    /// per-call configuration lookup are not applied on this path.
    /// </summary>
    protected override Task<ApiListResult<ItemData>> LoadItemChildrenBySequenceAsync(int projectId, string sequence, int skip, CancellationToken token) =>
        _jamaRestClient.GetAbstractItemsAsync(projectId, sequence, skip, PAGESIZE, token);

    protected override async Task<UserDataListWrapper> LoadAllUsersAsync(int projectId, int skip, CancellationToken token)
    {
        // Users come from the REST client and are rebuilt below as a UserDataListWrapper, so
        // callers get the same shape as the generated-Api list reads.
        ApiListResult<UserData> users = await _jamaRestClient.GetUsersAsync(projectId, skip, PAGESIZE, token).ConfigureAwait(false);
        // The answer must carry Meta.PageInfo and Data, since both are dereferenced directly; only
        // the three paging counts are copied, and status, timestamp, id and message stay null.
        return new UserDataListWrapper
        {
            Meta = new WrapperMeta { PageInfo = new PageInfo { StartIndex = users.Meta.PageInfo.StartIndex, ResultCount = users.Meta.PageInfo.ResultCount, TotalResults = users.Meta.PageInfo.TotalResults } },
            Data = users.Data.Select(u => new User { Id = u.Id, Username = u.Username, FirstName = u.FirstName, LastName = u.LastName, Email = u.Email, Active = u.Active, Type = u.Type }).ToList(),
        };
    }

    protected override Task<PickListDataListWrapper> LoadAllLookupsAsync(int projectId, int skip, CancellationToken token) =>
        CallAsync(c => new PicklistsApi(c).GetPickListsAsync(skip, PAGESIZE, token), token);

    protected override Task<PickListOptionDataListWrapper> LoadLookupValuesByIdAsync(int lookupId, int skipIndex, CancellationToken token) =>
        CallAsync(c => new PicklistsApi(c).GetPickListOptionsAsync(lookupId, skipIndex, PAGESIZE, token), token);

    /// <summary>
    /// Relationship types are read through PicklistsApi by offset and PAGESIZE.
    /// </summary>
    protected override Task<RelationshipTypeDataListWrapper> LoadRelationShipTypesAsync(int projectId, int skip, CancellationToken token) =>
        CallAsync(c => new PicklistsApi(c).GetRelationshipTypesAsync(skip, PAGESIZE, token), token);

    protected override Task<ReleaseDataListWrapper> LoadReleasesAsync(int projectId, int skipIndex, CancellationToken token) =>
        CallAsync(c => new ReleasesApi(c).GetReleasesAsync(projectId, skipIndex, PAGESIZE, cancellationToken: token), token);

    protected override Task<ApiListResult<RuleSet>> LoadRelationRuleSetsAsync(int skipIndex, CancellationToken token) =>
        _jamaRestClient.GetRelationshipRuleSetsAsync(skipIndex, PAGESIZE, token);

    /// <summary>
    /// Reads only the first page (offset 0, PAGESIZE links), which is all the duplicate check in
    /// CreateEALinkAsync sees.
    /// </summary>
    protected override Task<ApiListResult<LinkData>> LoadJamaItemLinksByIdAsync(int id, CancellationToken token) =>
        _jamaRestClient.GetItemLinksAsync(id, 0, PAGESIZE, token);

    /// <summary>
    /// The answer carries the outcome in Meta; CreateEALinkAsync compares Meta.Status with
    /// Item.RESPONSE_STATE_CREATED.
    /// </summary>
    protected override Task<CreatedResponse> CreateJamaItemLinkByIdAsync(int id, string url, string description, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).AddItemLinkAsync(id, new RequestLink(url, description), token), token);

    /// <summary>
    /// The link id comes first and the item id second, the reverse of the order used by the read
    /// and create calls.
    /// </summary>
    protected override Task<AbstractRestResponse> DeleteJamaItemLinkByIdAsync(int linkId, int itemId, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).DeleteItemLinkAsync(linkId, itemId, token), token);

    /// <summary>The children of an item, or the root items of the project (all pages).</summary>
    protected override async Task<Item[]> GetJamaItemsByParentIdAsync(int projectId, int? parentId, CancellationToken token)
    {
        var items = new List<Item>();
        bool next = true;
        // skip starts at 0, and after each page EvaluateNextPageLoading overwrites skip and next
        // from that page's PageInfo; the loop runs until it sets next to false.
        for (int skip = 0; next;)
        {
            // With a parent id the children of that item are read; without one the project's items
            // are read with the extra true argument, which this method treats as the root items.
            ItemDataListWrapper page = parentId.HasValue
                ? await LoadItemsByItemIdAsync(projectId, parentId.Value, skip, token).ConfigureAwait(false)
                : await CallAsync(c => new ItemsApi(c).GetItemsAsync(projectId, true, skip, PAGESIZE, cancellationToken: token), token).ConfigureAwait(false);
            // A page with null Data adds nothing but still advances paging through its meta, which
            // must not be null.
            items.AddRange(page.Data ?? new List<Item>());
            EvaluateNextPageLoading(page.Meta.PageInfo, out skip, out next);
        }
        return items.ToArray();
    }

    public override Task UpdateSortPositionAsync(TreeLocationRequest treeLocationRequest, CancellationToken token) =>
        CallAsync(c => new ItemsApi(c).MoveItems2Async(treeLocationRequest, token), token);

    /// <summary>
    /// Only an ApiException from the client turns into a failed result carrying its message; any
    /// other exception propagates to the caller.
    /// </summary>
    public override async Task<ValidationResult> ValidateCredentialsAsync(CancellationToken token = default)
    {
        ApiResult<UserData> user;
        try
        {
            user = await _jamaRestClient.GetCurrentUserAsync(token).ConfigureAwait(false);
        }
        catch (Components.OpenApi.Client.ApiException ex)
        {
            return new ValidationResult(false, ex.Message);
        }
        // Valid only when user data came back; a null result or null Data gives false with a fixed
        // message, and success carries a null message.
        return new ValidationResult(user?.Data != null, user?.Data == null ? "Cannot read the current user." : null);
    }

    /// <summary>The item type of a task (its "JamaType" info tag: type key or id).</summary>
    private IItemType<int>? GetTaskItemType(IWriteTask task)
    {
        // The "JamaType" tag is tried first as a key of _itemTypesByName and then as a numeric id;
        // for example "42" with no name match parses to 42 and is looked up in _itemTypesById.
        string? typeKey = task.MetaInfo.GetInfoTag("JamaType");
        if (string.IsNullOrEmpty(typeKey))
            return null;
        if (_itemTypesByName.TryGetValue(typeKey, out IItemType<int>? type))
            return type;
        return int.TryParse(typeKey, out int typeId) && _itemTypesById.TryGetValue(typeId, out type) ? type : null;
    }

    /// <summary>The item's text properties (ea_guid set to the task's guid), as field name to value.</summary>
    private static Dictionary<string, string> GetFieldValues(IWriteTask task)
    {
        // Unnamed properties are dropped, and names equal apart from letter case collapse into one
        // entry that keeps the last value, with null read as empty: "Name"="A" then "name"=null
        // gives Name → "". A null property list falls back to a dictionary that uses the default
        // case-sensitive comparer.
        var values = task.GetIntermediateProperties()?.Where(p => !string.IsNullOrEmpty(p.Name))
            .GroupBy(p => p.Name!, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.Last().Value ?? string.Empty, StringComparer.OrdinalIgnoreCase) ?? new Dictionary<string, string>();
        // Set last, so it overwrites any property of that name.
        values["ea_guid"] = task.IntermediateObjectGuid.Id;
        return values;
    }

    /// <summary>Creates the item below its owner (the set when the owner is the root); returns its id, 0 when not created.</summary>
    protected override async Task<int> ExecuteCreateTaskAsync(IWriteTask task, IReaderData<int> readerData, CancellationToken token)
    {
        IItemType<int>? itemType = GetTaskItemType(task);
        if (itemType == null)
        {
            // Without a resolvable item type no request is sent; the error is recorded under the
            // tag value and 0 signals that nothing was created.
            AddSyncResult(new SyncItemResult<int>(task.IntermediateObjectGuid.Id, "item", $"Item type '{task.MetaInfo.GetInfoTag("JamaType")}' not found.", SyncOperation.Create, SyncResult.Error));
            return 0;
        }

        // The last argument is true only for create; update and delete pass false.
        var handler = new JamaFieldValueHandler(itemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, true);
        Dictionary<string, object> fields = handler.PrepareValuesForCreate(GetFieldValues(task));
        // A missing owner guid is looked up as an empty string.
        RequestLocation location = GetRequestLocation(task.IntermediateObjectOwnerGuid?.Id ?? string.Empty, readerData);
        // When the location resolves to neither an item nor a project parent, the item is placed
        // under JamaSettings.SetId.
        if (location.Parent.Item == 0 && location.Parent.Project == 0)
            location.Parent.Item = JamaSettings.SetId;
        // The child item type is sent as null on create.
        OperationResultItem<int> created = await _jamaRestClient.PostItemAsync(new RequestItem(_jamaProjectId, itemType.Id, null, location, fields), token).ConfigureAwait(false);
        // Warnings gathered while preparing the fields are reported after the POST, whether or not
        // it succeeded.
        foreach (string warning in handler.FieldWarnings)
            AddSyncResult(new SyncItemResult<int>(task.IntermediateObjectGuid.Id, itemType.Name, warning, SyncOperation.Create, SyncResult.Warning));
        if (!created.IsSuccess)
        {
            AddSyncResult(new SyncItemResult<int>(task.IntermediateObjectGuid.Id, itemType.Name, $"Cannot create item: {created.ErrorMessage}", SyncOperation.Create, SyncResult.Error));
            return 0;
        }
        return created.Item;
    }

    /// <summary>Writes the changed properties of an existing item (only the given fields).</summary>
    protected override async Task ExecuteUpdateTaskAsync(int externalId, IPropertyWriteTask updateTask, IReaderData<int> readerData, CancellationToken token)
    {
        // Only items already cached in _itemsById as JamaItem can be updated; anything else is
        // reported as an error and no request is sent.
        if (!_itemsById.TryGetValue(externalId, out IItem<int>? item) || item is not JamaItem jamaItem)
        {
            AddSyncResult(new SyncItemResult<int>(externalId.ToString(), updateTask.IntermediateObjectGuid.Id, "item", $"Item '{externalId}' not found.", SyncOperation.Update, SyncResult.Error));
            return;
        }

        var handler = new JamaFieldValueHandler(jamaItem.ItemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, false);
        Dictionary<string, object> fields = handler.PrepareValuesForUpdate(jamaItem, GetFieldValues(updateTask));
        // Each prepared field becomes one JSON Patch "replace" at /fields/<name>; for example
        // {name: "X"} gives replace /fields/name "X".
        var operations = fields.Select(f => new RequestPatchOperation("replace", $"/fields/{f.Key}", f.Value)).ToList();
        // No changed fields means no PATCH request at all.
        if (operations.Count == 0)
            return;
        OperationResult result = await _jamaRestClient.PatchItemAsync(externalId, operations, token).ConfigureAwait(false);
        if (!result.IsSuccess)
            AddSyncResult(new SyncItemResult<int>(externalId.ToString(), updateTask.IntermediateObjectGuid.Id, jamaItem.Name, jamaItem.ItemType.Name, $"Cannot update item: {result.ErrorMessage}", SyncOperation.Update, SyncResult.Error));
    }

    /// <summary>
    /// An item deleted in the model is renamed "[OBSOLETE] name" and moved to the obsolete-items
    /// container (when one is set).
    /// </summary>
    protected override async Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<int> readerData, CancellationToken token)
    {
        // Returns silently, with no sync result, unless obsolete items are enabled, the guid maps
        // to an external id and that id is a cached JamaItem.
        if (!JamaSettings.IsObsoleteItemsEnabled || !readerData.InternalToExternalIds.TryGetValue(deleteTask.IntermediateObjectGuid.Id, out int externalId)
            || !_itemsById.TryGetValue(externalId, out IItem<int>? item) || item is not JamaItem jamaItem)
            return;
        var handler = new JamaFieldValueHandler(jamaItem.ItemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, false);
        // The handler gets the "[OBSOLETE] <name>" title together with "status" and an empty
        // string.
        Dictionary<string, object> fields = handler.PrepareValuesForDelete(jamaItem, $"[OBSOLETE] {jamaItem.Name}", "status", string.Empty);
        var location = new RequestLocation(new RequestParent(JamaSettings.ObsoleteItemsId));
        // A PUT sends the whole item with the obsolete-items container as its parent, keeping its
        // item type and child item type.
        OperationResult result = await _jamaRestClient.PutItemAsync(externalId, new RequestItem(_jamaProjectId, jamaItem.ItemType.Id, jamaItem.ChildItemType, location, fields), token).ConfigureAwait(false);
        if (!result.IsSuccess)
            AddSyncResult(new SyncItemResult<int>(externalId.ToString(), deleteTask.IntermediateObjectGuid.Id, jamaItem.Name, jamaItem.ItemType.Name, $"Cannot move item to obsolete items: {result.ErrorMessage}", SyncOperation.Delete, SyncResult.Error));
    }

    /// <summary>Adds a link back to the EA element to the item (once).</summary>
    protected override async Task<bool> CreateEALinkAsync(int itemId, string eaGuid, CancellationToken token)
    {
        string url = EALinkGenerator.BuildEALink(eaGuid);
        // No URL from the generator means no link is written and false is returned.
        if (string.IsNullOrEmpty(url))
            return false;
        ApiListResult<LinkData> links = await LoadJamaItemLinksByIdAsync(itemId, token).ConfigureAwait(false);
        // An existing link with the same URL counts as success and skips the POST.
        if (links.Data.Any(l => l.Url == url))
            return true;
        CreatedResponse created = await CreateJamaItemLinkByIdAsync(itemId, url, "EA", token).ConfigureAwait(false);
        // A null answer or meta gives false.
        return created?.Meta?.Status == Item.RESPONSE_STATE_CREATED;
    }

    /// <summary>
    /// Writes the references of the tasks as relationships of the type named by the reference's
    /// group; owner references are the item's location and are not relationships. A relationship
    /// the package no longer has (a reference with an empty source, see ApiWriter) is deleted.
    /// </summary>
    public override async Task SyncReferencesAsync(IEnumerable<IWriteTask> tasks, IReaderData<int> readerData, CancellationToken token)
    {
        // Delete tasks are skipped entirely. Within each task, removals run before additions, so a
        // reference that is removed and added again is deleted first, dropped from the cache, and
        // then created anew.
        foreach (IWriteTask task in tasks.Where(t => t.CommandType != TaskType.Delete))
        {
            // A reference with an empty source marks a relationship to delete.
            foreach (IntermediateReference removed in task.IntermediateReferences.Where(r => r.Source == Identifier.Empty))
            {
                token.ThrowIfCancellationRequested();
                // Skipped silently when either end has no external id or the source item is not
                // cached.
                if (!readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out int fromId) || !readerData.InternalToExternalIds.TryGetValue(removed.Target.Id, out int toId)
                    || !_itemsById.TryGetValue(fromId, out IItem<int>? source))
                    continue;
                // When no relation type matches the group, the name is null, and only cached
                // relations whose type name is also null can match.
                string? typeName = _relationTypesById.Values.FirstOrDefault(t => t.IsOneOf(removed.GroupName))?.Name;
                if (source.Relations.OfType<JamaItemRelation>().FirstOrDefault(r => r.TargetId == toId && r.RelationshipTypeName == typeName) is not { } relation)
                    continue;
                OperationResult result = await _jamaRestClient.DeleteRelationshipAsync(relation.Id, token).ConfigureAwait(false);
                // The cached relation is removed only after a successful delete, so the existence
                // check further down sees the server's state.
                if (result.IsSuccess)
                    source.RemoveRelation(relation.SourceKey, relation.TargetKey, relation.RelationshipTypeName);
                else
                    AddSyncResult(new SyncItemResult<int>(fromId.ToString(), removed.GroupName, $"Cannot delete relationship to '{toId}': {result.ErrorMessage}", SyncOperation.Delete, SyncResult.Error));
            }
            // Only references whose source is this task's own object count, and "owner" references
            // in any letter case are left out.
            foreach (IntermediateReference reference in task.IntermediateReferences.Where(r => r.Source == task.IntermediateObjectGuid && !string.Equals(r.GroupName, "owner", StringComparison.OrdinalIgnoreCase)))
            {
                token.ThrowIfCancellationRequested();
                if (!readerData.InternalToExternalIds.TryGetValue(reference.Source.Id, out int fromId) || !readerData.InternalToExternalIds.TryGetValue(reference.Target.Id, out int toId))
                    continue;
                IRelationType<int>? relationType = _relationTypesById.Values.FirstOrDefault(t => t.IsOneOf(reference.GroupName));
                if (relationType == null)
                {
                    AddSyncResult(new SyncItemResult<int>(fromId.ToString(), reference.GroupName, $"Relationship type '{reference.GroupName}' not found.", SyncOperation.Create, SyncResult.Warning));
                    continue;
                }
                // An existing relation of the same type to the same target skips the create; when
                // the source is not cached, the create is attempted anyway.
                if (_itemsById.TryGetValue(fromId, out IItem<int>? source) && source.Relations.OfType<JamaItemRelation>().Any(r => r.TargetId == toId && r.RelationshipTypeName == relationType.Name))
                    continue;
                ApiResponse response = await _jamaRestClient.CreateRelationshipAsync(fromId, toId, relationType.Id, token).ConfigureAwait(false);
                // Success means a positive Meta.Id; a missing meta or an id of 0 is reported as an
                // error with the status. Created relations are not added to the cached source
                // item.
                if (!(response.Meta?.Id > 0))
                    AddSyncResult(new SyncItemResult<int>(fromId.ToString(), reference.GroupName, $"Cannot create relationship to '{toId}': {response.Meta?.Status}", SyncOperation.Create, SyncResult.Error));
            }
        }
    }
}

public abstract partial class JamaApiBaseConnector
{
    private static readonly NLog.Logger _extendedApilogger = NLog.LogManager.GetLogger("ExtendedApiLogger");

    /// <summary>The items of a sequence range (from, to: start offsets of the abstract item search).</summary>
    private async Task<ApiListResult<ItemData>> LoadItemChildrenByIdAsync(int projectId, string sequence, int to, int from, CancellationToken token)
    {
        // Requests to - from + 1 entries starting at from, at least 1, under "<sequence>.*": from
        // 10, to 19 gives 10 entries, and from 5, to 3 gives 1. Note that to comes before from in
        // the parameter list.
        ApiListResult<ItemData> result = await _jamaRestClient.GetAbstractItemsAsync(projectId, $"{sequence}.*", from, Math.Max(1, to - from + 1), token).ConfigureAwait(false);
        return result;
    }

    public override async Task<IReadOnlyDictionary<string, IItemType<int>>> GetItemTypesAsync(CancellationToken cancellationToken)
    {
        // Item types are loaded on the first call, when the map is empty, and a copy is returned
        // so callers cannot change the cache.
        if (_itemTypesByName.Count == 0)
            await ReadAllItemTypesAsync(_jamaProjectId, cancellationToken).ConfigureAwait(false);
        return _itemTypesByName.ToDictionary(t => t.Key, t => t.Value);
    }

    /// <summary>The option names of every pick list, by pick list id.</summary>
    public override async Task<IReadOnlyDictionary<int, HashSet<string>>> GetLookupFieldsWithValuesAsync(CancellationToken cancellationToken)
    {
        // Pick lists are loaded on demand when the map is empty.
        if (_lookupTypeOptionsByTypeId.Count == 0)
            await LoadLookupTypesListAsync(_jamaProjectId, cancellationToken).ConfigureAwait(false);
        // Each pick list maps to a case-sensitive set of option names, so options with equal names
        // collapse into one entry.
        return _lookupTypeOptionsByTypeId.ToDictionary(l => l.Key, l => l.Value.Values.Select(v => v.Value.Name).ToHashSet());
    }

    /// <summary>Fills the options of one pick list (all pages); failures are collected.</summary>
    private async Task LoadAllLookupValuesAsync(int lookupTypeId, IDictionary<int, ILookupValue<int, PickListOption>> values, System.Collections.Concurrent.ConcurrentQueue<Exception> errors, CancellationToken token)
    {
        // Cancellation propagates; any other failure is queued in errors so the caller can collect
        // failures from several loads. Options read before the failure stay in values.
        try
        {
            bool next = true;
            for (int skip = 0; next;)
            {
                PickListOptionDataListWrapper page = await LoadLookupValuesByIdAsync(lookupTypeId, skip, token).ConfigureAwait(false);
                foreach (PickListOption option in page.Data ?? new List<PickListOption>())
                    values[option.Id] = new Common.ApiConnector.Models.LookupValue<int, PickListOption>(option.Id, option) { IsDefault = option.VarDefault };
                EvaluateNextPageLoading(page.Meta.PageInfo, out skip, out next);
            }
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            errors.Enqueue(ex);
        }
    }

    /// <summary>Creation and modification time and user of an item (users resolved once they are loaded).</summary>
    protected Task SetDateAndUserAsync(IItemUserAndDate<int> itemUserAndDate, int createdById, DateTime createdOn, int modifiedById, DateTime modifiedOn, CancellationToken cancellationToken) =>
        AttachCreatedAndModifiedUsersByIdAsync(itemUserAndDate, createdOn, modifiedOn, createdById, modifiedById, cancellationToken);

    /// <summary>
    /// Missing dates become DateTime.MinValue and missing user ids 0 before forwarding; both
    /// overloads reorder the arguments so the dates come before the user ids.
    /// </summary>
    protected Task SetDateAndUserAsync(IItemUserAndDate<int> itemUserAndDate, int? createdById, DateTime? createdOn, int? modifiedById, DateTime? modifiedOn, CancellationToken cancellationToken) =>
        AttachCreatedAndModifiedUsersByIdAsync(itemUserAndDate, createdOn ?? DateTime.MinValue, modifiedOn ?? DateTime.MinValue, createdById ?? 0, modifiedById ?? 0, cancellationToken);

    /// <summary>A JamaItem from an item read through the generated Api classes.</summary>
    internal Task<JamaItem> CreateJamaItemAsync(Item item, CancellationToken token) => ConvertToConnectorItemAsync(new ItemData
    {
        Id = item.Id,
        DocumentKey = item.DocumentKey ?? string.Empty,
        GlobalId = item.GlobalId ?? string.Empty,
        ItemType = item.ItemType ?? 0,
        Project = item.Project ?? _jamaProjectId,
        CreatedDate = item.CreatedDate ?? DateTime.MinValue,
        ModifiedDate = item.ModifiedDate ?? DateTime.MinValue,
        LastActivityDate = item.LastActivityDate ?? DateTime.MinValue,
        CreatedBy = item.CreatedBy ?? 0,
        ModifiedBy = item.ModifiedBy ?? 0,
        Fields = item.Fields ?? new Dictionary<string, object>(),
        ChildItemType = item.ChildItemType ?? 0,
        Location = item.Location == null ? null : new Location
        {
            SortOrder = item.Location.SortOrder ?? 0,
            GlobalSortOrder = item.Location.GlobalSortOrder ?? 0,
            Sequence = item.Location.Sequence,
            Parent = new Parent { Item = item.Location.Parent?.Item ?? 0 },
        },
    }, token);

    /// <summary>
    /// Thin entry points to ConvertToConnectorItemAsync and AddToCache for code that holds an
    /// IItemData or a built item.
    /// </summary>
    protected Task<JamaItem> MapItemDataToJamaItemAsync(IItemData itemData, CancellationToken token) => ConvertToConnectorItemAsync(itemData, token);

    internal async Task<JamaItem> CreateFromAsync(IItemData itemData, CancellationToken token) => await ConvertToConnectorItemAsync(itemData, token).ConfigureAwait(false);

    internal void AddItem(IItem<int> item) => AddToCache(item);

}

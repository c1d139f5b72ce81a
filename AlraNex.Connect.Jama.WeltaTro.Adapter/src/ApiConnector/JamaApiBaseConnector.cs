using System.Collections.Immutable;
using System.Runtime.InteropServices;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Authentication.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.RestApi.ApiCall;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.ApiCall;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Contracts;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Extensions;
#endif
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Sorting;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Credentials;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.Helpers;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Internationalization.Properties;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Synchronizer;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Synchronizer.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Synchronizer.Models.Extensions;
#endif
using Nito.AsyncEx;
using MelteBex.WeltaTro.Contracts;
using ProgressScope = AlraNex.Connect.Common.Connector.Contract.ConnectorProgressScope;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    protected const string SYSTEM_TYPE_ATTACHMENT = "ATT";

    protected const string API_RESPONSE_CREATED = "Created";
    protected const string API_RESPONSE_NOTFOUND = "Not Found";
    protected const string JAMA_STATE_REMOVED = "Removed";

    protected readonly AsyncManualResetEvent _userLoadedEvent;
    protected readonly AsyncManualResetEvent _itemTypesLoadedEvent;
    protected readonly AsyncManualResetEvent _lookupTypesLoadedEvent;
    protected readonly AsyncManualResetEvent _itemsLoadedEvent;
    protected readonly AsyncManualResetEvent _relationTypesLoadedEvent;
    protected readonly AsyncManualResetEvent _relationsLoadedEvent;

    protected int _currentSetId;
    protected readonly int _jamaProjectId;

    protected IImmutableDictionary<int, string> _releasesById;

    public const uint LOADING_PROGRESS_STEPS_ENHANCED = 9;
    private const int HTTP_STATUS_UNAUTHORIZED = 401;
    private const string ITEM_LOCKED_MESSAGE = "Item is locked by another user";
    private const int SEQUENCE_OFFSET = 2;
    private readonly JamaApiSetting _settings;

   private ISet<string> _reversedLinks;

    protected IImmutableDictionary<int, List<JamaRelationRuleSet>> _ruleSetsById;
    protected bool _ruleSetsLoaded;
    protected readonly IJamaRestApiClient _jamaRestClient;

    protected readonly HashSet<string> _supportedProperties;

    public JamaApiBaseConnector(JamaApiSetting settings, IJamaAuthenticationProvider authProvider, IApiConnector<int> rootApiConnector, IExtendedProgressBarScope progressBar, IMessageWriter messageWriter) : base(settings, authProvider, rootApiConnector, new JamaApiCallLimiter(settings), progressBar, messageWriter)
    {
        _ruleSetsById = ImmutableDictionary<int, List<JamaRelationRuleSet>>.Empty;
        _releasesById = ImmutableDictionary<int, string>.Empty;

        _userLoadedEvent = new AsyncManualResetEvent();
        _itemTypesLoadedEvent = new AsyncManualResetEvent();
        _lookupTypesLoadedEvent = new AsyncManualResetEvent();
        _itemsLoadedEvent = new AsyncManualResetEvent();
        _relationsLoadedEvent = new AsyncManualResetEvent();
        _relationTypesLoadedEvent = new AsyncManualResetEvent();

        // The relation page size is capped at 1000, and the cap is written back into the shared
        // settings object.
        if (settings.PageSizeRelations > 1000)
        {
            _logger.Warn($"Setting {nameof(settings.PageSizeRelations)} with value {settings.PageSizeRelations} is higher than allowed, reduced to maximum of {1000} relations per page.");
            settings.PageSizeRelations = 1000;
        }

        _settings = settings;
        // A project external id that does not parse leaves _jamaProjectId at 0.
        int.TryParse(JamaSettings.ExternalId, out _jamaProjectId);

        _sortAndHierarchyService = new JamaSortAndHierarchyService(this, "Ordinal", progressBar);
        ReversedLinks = new HashSet<string>();
        _jamaRestClient = new JamaRestApiClient(authProvider, _callLimiter);
    }

    public JamaApiSetting JamaSettings => _settings;
    public ISet<string> ReversedLinks
    {
        get => _reversedLinks;
        private set => _reversedLinks = value;
    }

    public void SetReversedLinks(ISet<string> reversedLinks)
    {
        ReversedLinks = reversedLinks;
    }

    protected abstract Task ReadRelationsAsync(int projectId, CancellationToken cancellationToken);
    protected abstract Task<ProjectDataListWrapper> LoadProjectsAsync(int skipIndex, CancellationToken token);
    protected abstract Task<ItemDataListWrapper> LoadItemsByProjectIdAsync(int projectId, int skip, CancellationToken token);
    protected abstract Task<ApiListResult<ItemData>> LoadItemChildrenBySequenceAsync(int projectId, string sequence, int skip, CancellationToken token);
    protected abstract Task<ItemDataListWrapper> LoadItemsByItemIdAsync(int projectId, int itemId, int skip, CancellationToken token);
    protected abstract Task<UserDataListWrapper> LoadAllUsersAsync(int projectId, int skip, CancellationToken token);
    protected abstract Task<ItemTypeDataListWrapper> LoadAllItemTypesAsync(int projectId, int skip, CancellationToken token);
    protected abstract Task<PickListDataListWrapper> LoadAllLookupsAsync(int projectId, int skip, CancellationToken token);
    protected abstract Task<PickListOptionDataListWrapper> LoadLookupValuesByIdAsync(int lookupId, int skipIndex, CancellationToken token);
    protected abstract Task<ReleaseDataListWrapper> LoadReleasesAsync(int projectId, int skipIndex, CancellationToken token);
    protected abstract Task<RelationshipTypeDataListWrapper> LoadRelationShipTypesAsync(int projectId, int skip, CancellationToken token);
    protected abstract Task<ProjectDataWrapper> LoadProjectByIdAsync(int projectId, CancellationToken token);
    protected abstract Task<ItemDataWrapper> LoadJamaItemByIdAsync(int id, CancellationToken token);
    public abstract Task UpdateSortPositionAsync(TreeLocationRequest treeLocationRequest, CancellationToken token);
    protected abstract Task<ApiListResult<RuleSet>> LoadRelationRuleSetsAsync(int skipIndex, CancellationToken token);
    protected abstract Task<ApiListResult<LinkData>> LoadJamaItemLinksByIdAsync(int id, CancellationToken token);
    protected abstract Task<CreatedResponse> CreateJamaItemLinkByIdAsync(int id, string url, string description, CancellationToken token);

    protected abstract Task<MelteBex.Components.Jama.OpenApi.Model.AbstractRestResponse> DeleteJamaItemLinkByIdAsync(int linkId, int itemId, CancellationToken token);
    protected abstract Task<Item[]> GetJamaItemsByParentIdAsync(int projectId, int? parentId, CancellationToken token);

#if OTHER_VERSION // left out (README): needs ProgressBar, CurrentReader, Resources, LOADING_PROGRESS_STEPS, ReadAllUsersAsync, MessageLevel, JamaApiSetting.LoadDetailedData; built: LoadAndPrepareDataAsync in JamaApiBaseConnector.ItemLoading.cs (through JamaApiConnector.Rest.cs)
    protected override async Task<IConnectorProgress> LoadAndPrepareDataAsync(string rootEAGuid, uint readerSteps = 0, CancellationToken cancellationToken = default)
    {

        var syncScope = ProgressBar.LoadingScope($"{nameof(LoadAndPrepareDataAsync)}");

        // Rule sets are loaded alongside the sequential reads below and awaited only after all
        // eight steps finish.
        var ruleSetForProject = ReadRelationRuleSetsAsync(cancellationToken);

        // A positive readerSteps from the caller overrides the default step total.
        int totalSteps = _settings.LoadDetailedData ? (int)LOADING_PROGRESS_STEPS_ENHANCED : (int)LOADING_PROGRESS_STEPS;

        if (readerSteps > 0)
        {
            totalSteps = (int)readerSteps;
        }

        // The steps run in order, users first, then item types and lookups, each before the items.
        // Step numbers 1 to 8 report progress against totalSteps.
        await ReadAllUsersAsync(_jamaProjectId ,cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadAllUsersAsync), 1, totalSteps);

        await ReadAllItemTypesAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadAllItemTypesAsync), 2, totalSteps);

        await ReadAllLookupTypesAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadAllLookupTypesAsync), 3, totalSteps);


        await ReadItemsByProjectIdAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadItemsByProjectIdAsync), 4, totalSteps);

        await ReadReleasesByProjectIdAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadReleasesByProjectIdAsync), 5, totalSteps);

        await ReadRelationTypesAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadRelationTypesAsync), 6, totalSteps);

        await ReadRelationsAsync(_jamaProjectId, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadRelationsAsync), 7, totalSteps);

        await ReadProjectAsync(_jamaProjectId, rootEAGuid, cancellationToken);
        syncScope.ScopeDetail.CurrentStep(nameof(ReadProjectAsync), 8, totalSteps);

        await ruleSetForProject;

        // When rule sets are not loaded, relationships are used directly and relationship mapping is
        // turned off. A warning is also written to both message writers.
        if (!_ruleSetsLoaded)
        {
            CurrentReader.ApiSettings.Relationships.UseRelationships = true;
            CurrentReader.ApiSettings.RelationshipMapping.UseMapping = false;
            var msg = string.Format(Resources.Jama_Sync_ItemsNotHaveBeenLoadedDueToMissingProjectRuleSets, CurrentReader.ApiSettings.SyncRootIds?.FirstOrDefault() ?? "(undefined)");
            _messageWriter.Write(msg, MessageLevel.Warning);
            CurrentReader.MessageWriter.Write(msg, MessageLevel.Warning);
        }

        return new ConnectorProgress(true, totalSteps, "Item loading finished successfully");
    }
#endif

    protected override Task<IItem<int>?> LoadItemByKeyAsync(string key, CancellationToken cancellationToken)
    {
        // A key that is not an integer yields null without a server call.
        if (int.TryParse(key, out var id))
        {
            return LoadItemByIdAsync(id, cancellationToken, true);
        }

        return Task.FromResult<IItem<int>?>(null);
    }

#if OTHER_VERSION // repeat of LoadItemByIdAsync in JamaApiBaseConnector.ItemLoading.cs
    protected override async Task<IItem<int>?> LoadItemByIdAsync(int id, CancellationToken cancellationToken, bool throwException = true)
    {
        try
        {
            var itemData = await LoadJamaItemByIdAsync(id, cancellationToken);

            var jamaItem = await Indexer.CreateJamaItemFrom(itemData.Data, cancellationToken);
            // The current reader's accessor is tried first and the root connector's second. When
            // neither exists, the item is returned without being enriched.
            var internalAccessor = CurrentReader?.GetInternalAccessor() ?? RootApiConnector?.GetInternalAccessor();

            if (internalAccessor is not null)
            {
                jamaItem = await internalAccessor.RetrieveFullItemAsync(jamaItem, cancellationToken);
            }

            return jamaItem;
        }
        catch (Exception)
        {
            // With throwException false, every failure while loading or building the item returns
            // null.
            if (throwException)
            {
                throw;
            }
        }
        return null;
    }
#endif

#if OTHER_VERSION // repeat of ReadItemsByProjectIdAsync in JamaApiBaseConnector.ProjectReaders.cs
    protected async Task ReadItemsByProjectIdAsync(int projectId, CancellationToken cancellationToken)
    {
        var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadItemsByProjectIdAsync)}({projectId})");

        // The keys returned here are queue indexes rather than item ids. Key 0 is reserved for the
        // project, and keys are sequential when composite ids are used.
        var itemInfos = await LoadItemsForSync(projectId, cancellationToken);

        var aggregatedItems = new List<JamaItemModel>();
        var itemsDictionary = new Dictionary<int, JamaItemModel>();
        int loadedChildItemsCount = 0;

        // Converts each loaded JamaItem into a JamaItemModel and writes it, together with its
        // child items, to the reader and to aggregatedItems. aggregatedItems is also passed to the
        // queue as its write scope.
        var writeItemCallback = async (Dictionary<int, JamaItemModel> targetItems, AggregateResult result, int index, CancellationToken ct) =>
        {
            JamaItemModel itemDataContainer = result.Item is JamaItem jamaItem ?
                new JamaItemModel(jamaItem) :
                (JamaItemModel)result.Item;

            // An index that already holds an item is not written a second time. The first result
            // stored for an index is the one kept.
            if (!targetItems.ContainsKey(index))
            {
                targetItems.Add(index, itemDataContainer);
                CurrentReader!.Data.Items.WriteItem(itemDataContainer);
                aggregatedItems.Add(itemDataContainer);
            }

            foreach (var childItem in result.ChildItems)
            {
                loadedChildItemsCount++;

                JamaItemModel itemDatChildContainer = childItem is JamaItem jamaItemChild ?
                    new JamaItemModel(jamaItemChild) :
                    (JamaItemModel)childItem;

                // Child items get keys above the highest key in itemInfos, so they cannot collide
                // with keys of top-level items. Example: a highest key of 40 gives the first child
                // 41 and the second 42. The counter is shared across all callbacks and only grows,
                // so every child gets a new key.
                int childKey = itemInfos.Keys.Max() + loadedChildItemsCount;

                if (!targetItems.ContainsKey(childKey))
                {
                    targetItems.Add(childKey, itemDatChildContainer);
                    CurrentReader!.Data.Items.WriteItem(itemDatChildContainer);
                    aggregatedItems.Add(itemDatChildContainer);
                }
            }
        };

        using var lockItemsDictionary = new SemaphoreSlim(1);

        _queueReportId ??= Guid.NewGuid();

        progressScope.ScopeDetail.SetProgress(0, itemInfos.Count);
        // Items are processed by the indexer queue with 32 and 30 as its tuning arguments and
        // capacity -1. Errors are muted here and reported through the catch block below.
        await Indexer.ProcessItemInfoQueueAsync(itemInfos, _queueReportId.Value, 32, 30, async (index, accessor, itemInfo, token) =>
        {
            return await accessor.ExecuteAndHandleExceptionAsync(async a =>
            {
                try
                {
                    if (a.ApiConnector.IsConnected)
                    {
                        var createJamaItem = async (JamaApiBaseConnector a, CancellationToken token) =>
                        {
                            int anyItemId = int.Parse(itemInfo.Item.Id);

                            var response = await a.LoadJamaItemByIdAsync(anyItemId, token);

                            // A null response means the item is not on the server. The item is
                            // reported as a warning and skipped, and the load continues.
                            if (response is null)
                            {
                                var msg = $"Item loading issue. The item with id {anyItemId} could not be found on the server. The issue might be related to Jama's behavior of a deleted item not updating its sequence which then causes a faulty re-parenting of items.";
                                a._messageWriter.Write(msg, MessageLevel.Warning);
                                a.CurrentReader?.MessageWriter.Write(msg, MessageLevel.Warning);
                                return null;
                            }

                            var jamaItem = await a.Indexer.CreateJamaItemFrom(response.Data, token, request: a.GetCreateRequestParameters(itemInfo.Item.ProjectId, index, itemInfo.Item), hasChildren: itemInfo.Item.HasChildren);

                            return jamaItem;
                        };

                        var createRootJamaItem = async (JamaApiBaseConnector a, int projectId, int id, CancellationToken token) =>
                        {
                            var response = await a.LoadProjectByIdAsync(projectId, token);
                            var jamaProject = await a.Indexer.CreateJamaProjectFrom(response.Meta, response.Data, id, token); 

                            return jamaProject;
                        };

                        // Root items are built from project data under their own id. All other
                        // items are fetched again by id so the full item data is available.
                        var anyItemId = int.Parse(itemInfo.Item.Id);

                        var jamaObject = itemInfo.Item.IsRootItem  ?
                            (object) await createRootJamaItem(a, projectId, anyItemId, token) :
                            (object) await createJamaItem(a, token);

                        if (jamaObject is not null)
                        {
                            int itemIndex = index;
                            // The callback changes shared dictionaries, lists and the counter, so
                            // calls run one at a time under this semaphore. The queue is processed
                            // with parallelism 32.
                            await lockItemsDictionary.WaitAsync();
                            try
                            {
                                await writeItemCallback(itemsDictionary, new AggregateResult(jamaObject), itemIndex, token);
                            }
                            finally
                            {
                                // The semaphore is released even if the callback throws, and the
                                // catch below only logs the error.
                                lockItemsDictionary?.Release();
                            }
                        }

                        // Progress advances only for connected accessors, so the count can stay
                        // below itemInfos.Count.
                        progressScope.ScopeDetail.IncrementProgress(1);
                    }
                }
                catch (OperationCanceledException) { throw; }
                catch (ObjectDisposedException) { throw; }
                catch (Exception ex)
                {
                    _logger.Error(ex, StandardMessages.UnknownError);
                    progressScope.NotifyOfError(ex.JoinMessages(Environment.NewLine)!);
                    _messageWriter.Write($"{StandardMessages.UnknownError}{Environment.NewLine}{ex.JoinMessages(Environment.NewLine)}", MessageLevel.Error);
                    CurrentReader?.MessageWriter.Write($"{StandardMessages.UnknownError}{Environment.NewLine}{ex.JoinMessages(Environment.NewLine)}", MessageLevel.Error);
                }
            }, ApiConnector.GetRetrySettings(), RootApiConnector?.GetInternalAccessor(), token);
        }, RootApiConnector?.GetInternalAccessor(), writeScope: aggregatedItems, capacity: -1, cancellationToken, messageWriteDelegate: _messageWriter.Write, muteErrors: true);

        // Reversed links exist, so inverse relations are bridged in the relationship mapping.
        if (_reversedLinks.Count > 0)
        {
            CurrentReader!.ApiSettings.RelationshipMapping.BridgeInverseRelations = true;
        }
        
        // Signals anyone waiting on the item load. The scope is disposed by hand because it is not
        // declared with using.
        _itemsLoadedEvent.Set();
        progressScope.Dispose();
    }
#endif

#if OTHER_VERSION // left out (README): needs JamaProject, IAbstractItem, GetAllItemsForSyncAsync, GetItemParentIdOrDefaultAsync, GetRootItemId, ItemHasChildren, CurrentReader, JamaApiSetting.FolderItemTypeId/SyncFolderIds/SyncRootIds/RevisionSource; nothing built calls it
    /// <summary>
    /// Builds the set of items to load, keyed by item id, or by a running counter when composite
    /// ids are used. The project is placed at key 0 when a sync folder id matches the external id
    /// or the first sync root id.
    /// </summary>
    private async Task<IImmutableDictionary<int, IItem<int>>> LoadItemsForSync(int projectId, CancellationToken cancellationToken)
    {
        int folderItemTypeId = int.Parse(_settings.FolderItemTypeId);
        var itemsDict = new Dictionary<int, IAbstractItem>();

        foreach (var syncFolderId in JamaSettings.SyncFolderIds)
        {
            if (syncFolderId.Equals(JamaSettings.ExternalId, StringComparison.Ordinal) ||
                syncFolderId.Equals(JamaSettings.SyncRootIds?.FirstOrDefault()))
            {
                itemsDict.TryAdd(0, new JamaProject(projectId, syncFolderId));
            }
        }

        await foreach (var item in GetAllItemsForSyncAsync(projectId, cancellationToken))
        {
            var itemId = int.Parse(item.Id);
            var parentId = item.ParentId;

            // A parentId of 0 is passed as null, meaning there is no parent item to look up.
            int folderParentId = await GetItemParentIdOrDefaultAsync(projectId, parentId == 0 ? null : parentId, folderItemTypeId, cancellationToken);
            var folderParentItem = itemsDict.Select(x => x.Value).FirstOrDefault(i => i.ExternalId.Equals(folderParentId.ToString(), StringComparison.Ordinal));

            // Items whose nearest folder parent is not one of the configured sync folders are
            // skipped. This does not apply when the parent is the project entry with Id 0.
            if (JamaSettings.SyncFolderIds?.Contains(folderParentItem?.ExternalId) == false && folderParentItem?.Id is not 0)
            {
                continue;
            }

            if (!string.IsNullOrEmpty(_settings.RevisionSource) &&
                int.TryParse(item.Location.Sequence.Split('.').LastOrDefault(), out int index) && index == 2)
            {
                continue; // An orphaned revisionSources item can be skipped
            }

            string parentExternalId = GetRootItemId(item.Location.Sequence);
            var parent = itemsDict.Select(x => x.Value).FirstOrDefault(i => i.ExternalId.Equals(parentExternalId, StringComparison.Ordinal));

            // A parent that is not the project item is included only if it reports children. When
            // no parent was found, parent?.Id is null, which is not 0, so the ItemHasChildren
            // check still runs with a null parent.
            if (parent?.Id != 0)
            {
                bool hasChildren = parent?.Id == 0 || await ItemHasChildren(parent, projectId, cancellationToken);
                if (hasChildren == false)
                {
                    continue;
                }
            }

            string parentSequence = item.Location.Sequence;

            // In composite-id mode the last sequence segment is stripped so the parent's sequence
            // remains. Example: "4.2.7" becomes "4.2". This is skipped when the sequence equals
            // the item id, so a single-segment sequence has no dot to remove.
            if (CurrentReader!.ApiSettings.SyncWithCompositeId &&
                !parentSequence.Equals(item.Id))
            {
                var lastIndex = parentSequence.LastIndexOf('.');
                var length = parentSequence.Length - lastIndex;
                parentSequence = parentSequence.Remove(lastIndex, length);
            }

            if (CurrentReader!.ApiSettings.SyncWithCompositeId)
            {
                // Keys in composite mode are max+1, so they continue after key 0 or after the
                // highest key so far. When no sync folder matched and the dictionary is still
                // empty, Max throws.
                itemsDict.Add(itemsDict.Keys.Max() + 1, new JamaItem(item));
            }
            else
            {
                // Item id 0 is never stored, so it cannot overwrite the project entry at key 0.
                if (itemId != 0 && !itemsDict.ContainsKey(itemId))
                {
                    itemsDict.Add(itemId, new JamaItem(item));
                }

                // A project entry is added, keyed by the first sequence segment, only when the
                // parent is missing and the found parent is the project item.
                if (!itemsDict.Keys.Contains(parentId) && parent?.Id == 0)
                {
                    string firstId = parentSequence.Split('.').FirstOrDefault()!;
                  
                    if (int.TryParse(firstId, out int id))
                    {
                        if (JamaSettings.DifferentRootItemId == false)
                        {
                            // the first id of the sequence may not be the project id (e.g. a type id)
                            // -> as a workaround we use the projectid if root item id is not relevant
                            id = projectId;
                        }
                        
                        // With DifferentRootItemId set, the key is the first sequence segment.
                        // Otherwise it is the project id. When that key is already in the
                        // dictionary, the existing entry is kept.
                        itemsDict.TryAdd(id, new JamaProject(projectId, firstId));
                    }
                }
            }
        }

        return itemsDict.ToImmutableDictionary(x => x.Key, x => (IItem<int>)x.Value);
    }
#endif

#if OTHER_VERSION // repeat of ReadReleasesByProjectIdAsync in JamaApiBaseConnector.RelationsAndReleases.cs
    protected async Task ReadReleasesByProjectIdAsync(int projectId, CancellationToken cancellationToken)
    {
        using var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadReleasesByProjectIdAsync)}");

        int releasesFlat = 0,
            extractedReleases = 0;

        void evaluateLoadingInProgress(IPageInfo pageInfo, ListContentType contentType, int extractedReleases, out int skipIndex, out bool loadNextPage)
        {
            EvaluateNextPageLoading(pageInfo, out skipIndex, out loadNextPage);
            progressScope.ScopeDetail.SetProgress(extractedReleases, pageInfo.TotalResults);
        }

        var releasesResult = await LoadReleasesAsync(projectId, 0, cancellationToken);

        // The first page sets _releasesById, and later pages extend it. Each label is
        // the fix version, followed by the version in parentheses when one is set.
        _releasesById = releasesResult.Data.ToImmutableDictionary(r => r.Data.Id, r => r.Data.FixVersion + (!string.IsNullOrEmpty(r.Data.Version) ? $"({r.Data.Version})" : ""));
        // The running total in releasesFlat is what drives progress. skipIndex comes from
        // EvaluateNextPageLoading and is the start offset of the next request.
        evaluateLoadingInProgress(releasesResult.Meta.PageInfo, ListContentType.FixVersion, releasesFlat += releasesResult.Data.Length, out int skipIndex, out bool loadNextPage);

        while (loadNextPage)
        {
            var result = await LoadReleasesAsync(projectId, skipIndex, cancellationToken);
            _releasesById = _releasesById.SetItems(result.Data.ToImmutableDictionary(r => r.Data.Id, r => r.Data.FixVersion + (!string.IsNullOrEmpty(r.Data.Version) ? $"({r.Data.Version})" : "")));

            extractedReleases++;
            evaluateLoadingInProgress(result.Meta.PageInfo, ListContentType.FixVersion, releasesFlat += result.Data.Length, out skipIndex, out loadNextPage);
        }
    }
#endif

#if OTHER_VERSION // repeat of ReadRelationRuleSetsAsync in JamaApiBaseConnector.RelationsAndReleases.cs
    protected async Task ReadRelationRuleSetsAsync(CancellationToken cancellationToken)
    {
        using var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadRelationRuleSetsAsync)}");

        // With no project rule sets configured, nothing is requested and the loaded flag stays
        // false.
        if (!_settings.ProjectRuleSets.Any())
        {
            _ruleSetsLoaded = false;
            return;
        }

        var releasesResult = await LoadRelationRuleSetsAsync(0, cancellationToken);
        DistributeRuleSetsToProjects(releasesResult.Data);
        int loadedProjectRuleSets = releasesResult.ResultCount;


        void evaluateLoadingInProgress(IPageInfo pageInfo, ListContentType contentType, ref int extractedReleases, out int skipIndex, out bool loadNextPage)
        {
            EvaluateNextPageLoading(pageInfo, out skipIndex, out loadNextPage);
            // The count added is the last page's ResultCount, so the running total is the sum of
            // the pages loaded.
            extractedReleases += loadedProjectRuleSets;
            progressScope.ScopeDetail.SetProgress(extractedReleases, pageInfo.TotalResults + loadedProjectRuleSets);
        }

        int extractedRuleSets = loadedProjectRuleSets;

        // Pages after the first are fetched only when LoadAdditionalListData is set. Otherwise
        // only the first page's count is compared with the configured count.
        if (CurrentReader.ApiSettings.LoadAdditionalListData)
        {
            EvaluateNextPageLoading(releasesResult.Meta.PageInfo, out int skipIndex, out bool loadNextPage);

            while (loadNextPage)
            {
                var result = await LoadRelationRuleSetsAsync(skipIndex, cancellationToken);

                loadedProjectRuleSets = result.ResultCount;
                DistributeRuleSetsToProjects(result.Data);
                evaluateLoadingInProgress(result.Meta.PageInfo, ListContentType.RuleSets, ref extractedRuleSets, out skipIndex, out loadNextPage);
            }
        }

        // The rule sets count as loaded only when the number extracted equals the number of
        // configured project rule sets exactly.
        _ruleSetsLoaded = extractedRuleSets == CurrentReader.ApiSettings.ProjectRuleSets.Count;
    }
#endif

  

#if OTHER_VERSION // left out (README): needs ProgressBar, Indexer, GetCreateRequestParameters, Location.Position; built: CreateFromAsync in JamaApiConnector.Rest.cs
    internal async Task<JamaItem> CreateJamaItemAsync(IItemData itemData, CancellationToken token)
    {
       
        var loadingRelatedItemsSubScope = ProgressBar.LoadingScope(nameof(CreateJamaItemAsync));
        var jamaItem = await Indexer.CreateJamaItemFrom(itemData, token, request: GetCreateRequestParameters(itemData.Project, itemData.Location.Position, itemData), hasChildren: null);
        loadingRelatedItemsSubScope?.Dispose();
        return jamaItem;
    }
#endif
   

#if OTHER_VERSION // left out (README): needs ProgressBar, ProtocolContext, BufferSeparatedFirstPageRestCallAsync, CurrentReader, JamaUserModel; nothing built calls it
    protected async Task ReadAllProjectUsersAsync(int projectId, CancellationToken cancellationToken)
    {
        var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadAllProjectUsersAsync)}");
        await foreach (var userWrapper in BufferSeparatedFirstPageRestCallAsync(skip => _jamaRestClient.GetUsersAsync(projectId, skip, MaximumPageSize, cancellationToken), 5000, cancellationToken))
        {
            //parallel execution is not required due to low count of user for actual customers
            foreach (var item in userWrapper.Data)
            {
                CurrentReader.Data.Users.WriteUser(new JamaUserModel(item.Data));
            }

            progressScope.ScopeDetail.IncrementProgress(userWrapper.Data.Length);
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProgressBar, ProtocolContext, BufferSeparatedFirstPageRestCallAsync, CurrentReader, JamaPickListModel; nothing built calls it
    protected async Task ReadAllLookupTypesAsync(int projectId, CancellationToken cancellationToken)
    {
        var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadAllLookupTypesAsync)}");
        await foreach (var lookupType in BufferSeparatedFirstPageRestCallAsync(skip => LoadAllLookupsAsync(projectId, skip, cancellationToken), 900, cancellationToken))
        {
            //parallel execution is not required due to low count of user for actual customers
            foreach (var item in lookupType.Data)
            {
                CurrentReader.Data.LookupTypes.WriteLookupType(new JamaPickListModel(item.Data));
            }

            progressScope.ScopeDetail.IncrementProgress(lookupType.Data.Length);

            _lookupTypesLoadedEvent.Set();
        }
    }
#endif

#if OTHER_VERSION // repeat of ReadAllItemTypesAsync in JamaApiBaseConnector.ProjectItemsAndTypes.cs
    protected async Task ReadAllItemTypesAsync(int projectId, CancellationToken cancellationToken = default)
    {
        var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadAllItemTypesAsync)}");
        await foreach (var itemType in BufferSeparatedFirstPageRestCallAsync(skip => _jamaRestClient.GetItemTypesAsync(projectId, skip, MaximumPageSize, cancellationToken), 900, cancellationToken))
        {
            await ExecuteItemWriteTask(async accessor => {
                foreach (var item in itemType.Data)
                {
                    CurrentReader.Data.ItemTypes.WriteItemType(new JamaItemTypeModel(item.Data));
                }
                progressScope.ScopeDetail.IncrementProgress(itemType.Data.Length);
            });
            
            _itemTypesLoadedEvent.Set();
 
        }
    }
#endif

#if OTHER_VERSION // repeat of ReadRelationTypesAsync in JamaApiBaseConnector.RelationsAndReleases.cs
    protected async Task ReadRelationTypesAsync(int projectId, CancellationToken cancellationToken)
    {
        var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadRelationTypesAsync)}");
        await foreach (var relationshipType in BufferSeparatedFirstPageRestCallAsync(skip => _jamaRestClient.GetRelationShipTypesAsync(projectId, skip, MaximumPageSize, cancellationToken), 900, cancellationToken))
        {
            //parallel execution is not required due to low count of user for actual customers
            foreach (var item in relationshipType.Data)
            {
                CurrentReader.Data.RelationTypes.WriteRelationType(new JamaRelationTypeModel(item.Data));
            }

            progressScope.ScopeDetail.IncrementProgress(relationshipType.Data.Length);

            _relationTypesLoadedEvent.Set();
        }
    }
#endif

#if OTHER_VERSION // repeat of ReadProjectsAsync in JamaApiBaseConnector.ProjectReaders.cs
    protected async Task<IProject<int>[]?> ReadProjectsAsync(CancellationToken cancellationToken)
    {
        var projects = new List<IProject<int>>();

        await ExecuteItemWriteTask(async accessor =>
        {
            await accessor.ExecuteAndHandleExceptionAsync(async a =>
            {
                await foreach (var response in BufferSeparatedFirstPageRestCallAsync(skip => LoadProjectsAsync(skip, cancellationToken), 2000, cancellationToken))
                {
                    foreach (var item in response.Data)
                    {
                        var id = int.Parse(item.Id!);

                        var jamaProject = await Indexer.CreateJamaProjectFrom(item.Meta, item.Data, id, cancellationToken);

                        // Projects with Id 0 are placeholders and are never written or returned.
                        if (jamaProject!.Id == 0) // skip placeholder project, should never be visible in client.
                        {
                            continue;
                        }

                        //task writes to LocalReader
                        CurrentReader?.Data.ProjectChildrenLinkGroups.WriteWorkItem(new JamaClientItemModel(jamaProject));

                        projects.Add(new JamaProject(item, accessor.ApiConnector.JamaSettings.ConnectorMandatory.Name));
                    }
                }

                return 0;
            }, ApiConnector.GetRetrySettings(), RootApiConnector?.GetInternalAccessor(), cancellationToken, muteErrors: true);
        });

        return projects.ToArray();
    }
#endif


#if OTHER_VERSION // left out (README): needs Indexer, CurrentReader, JamaClientItemModel, ProgressBar, ProtocolContext, ExecuteItemWriteTask; built: ReadProjectAsync in JamaApiBaseConnector.ProjectReaders.cs
    protected async Task ReadProjectAsync(int projectId, string? rootEaGuid, CancellationToken cancellationToken)
    {
        var job = async (JamaApiBaseConnector a) =>
        {
            var projectWrapper = await a.LoadProjectByIdAsync(projectId, cancellationToken);
            
            var jamaProject = await a.Indexer.CreateJamaProjectFrom(projectWrapper.Meta, projectWrapper.Data, projectId, cancellationToken);

            // A null root guid is treated as no scoping, so the project is also written as a
            // project and as a sync folder.
            if (rootEaGuid is null) // assuming no scoping is applied
            {
                CurrentReader?.Data.Projects.WriteWorkItem(new JamaClientItemModel(jamaProject));
                CurrentReader?.Data.SyncFolderLinkGroups.WriteWorkItem(new JamaClientItemModel(jamaProject));
            }

            CurrentReader?.Data.ProjectChildrenLinkGroups.WriteWorkItem(new JamaClientItemModel(jamaProject));

            return new JamaClientItemModel(jamaProject);
        };

        using var progressScope = ProgressBar.LoadingScope($"{ProtocolContext.EndpointUrl}/{nameof(ReadProjectAsync)}");
        var result = await ExecuteItemWriteTask(async accessor => {

            var response = await accessor.ExecuteAndHandleExceptionAsync(job, ApiConnector.GetRetrySettings(), RootApiConnector?.GetInternalAccessor(), cancellationToken);

            progressScope.ScopeDetail.IncrementProgress(1);

            return response;
        });
    }
#endif

    public static void EvaluateNextPageLoading(IPageInfo pageInfo, out int skip, out bool loadNextPage)
    {
        // Computes the next page from the current page. Example: StartIndex 0, ResultCount 50,
        // TotalResults 120 gives skip 50 and another load; StartIndex 100, ResultCount 20 gives
        // 120, which is not below 120, so loading stops.
        loadNextPage = pageInfo.StartIndex + pageInfo.ResultCount < pageInfo.TotalResults;
        skip = pageInfo.StartIndex + pageInfo.ResultCount;
    }

    public static void EvaluateNextPageLoading(IPageInfo pageInfo, int totalLoadedCount, out bool loadNextPage)
    {
        // This overload also stops on an empty page (ResultCount 0), so a server that reports a
        // TotalResults larger than it delivers cannot keep the loop running.
        loadNextPage = totalLoadedCount < pageInfo.TotalResults && pageInfo.ResultCount > 0;
    }

    private void EvaluateNextPageLoading(IPageInfo pageInfo, ProgressScope progressScope, int extractedReleases, out int skipIndex, out bool loadNextPage)
    {
        EvaluateNextPageLoading(pageInfo, out skipIndex, out loadNextPage);
        progressScope.ScopeDetail.SetProgress(extractedReleases, pageInfo.TotalResults);
    }

#if OTHER_VERSION // left out (README): needs CurrentReader, DicomDateTime, IItemUserAndDate.Created/Modified; built: SetDateAndUserAsync in JamaApiConnector.Rest.cs
    protected async Task SetDateAndUserAsync(IItemUserAndDate<int> itemUserAndDate, int createdById, DateTime createdOn, int modifiedById, DateTime modifiedOn, CancellationToken cancellationToken)
    {
        var createdBy = await CurrentReader.Data.Users.GetElementAsync(createdById.ToString(), cancellationToken);
        var createdDateTime = new DicomDateTime(createdOn.ToUniversalTime(), DateTimeKind.Utc);

        itemUserAndDate.Created.SetValues(createdDateTime, createdBy);

        var modifiedBy = await CurrentReader.Data.Users.GetElementAsync(modifiedById.ToString(), cancellationToken);
        var modifiedDateTime = new DicomDateTime(modifiedOn.ToUniversalTime(), DateTimeKind.Utc);

        itemUserAndDate.Modified.SetValues(modifiedDateTime, modifiedBy);
    }
#endif


#if OTHER_VERSION // left out (README): needs ProgressBar, ProtocolContext, MessageLevel, GetItemParentIdOrDefaultAsync, IWriteTask.EaGuid/EaType/Name/ParentEaGuid/Position/PropertyValues; built: ExecuteCreateTaskAsync in JamaApiConnector.Rest.cs
    /// <summary>
    /// Processes a create task and invokes the appropriate API call to create an item.
    /// </summary>
    /// <returns>Returns -1 when the item cannot be created</returns>
    protected override async Task<int> ExecuteCreateTaskAsync(IWriteTask task, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        using var progressScope = ProgressBar.WritingScope($"{ProtocolContext.EndpointUrl}/{nameof(ExecuteCreateTaskAsync)}");

        // A guid that already has an internal id is refused with -1 and is not created a second
        // time.
        if (readerData.ExternalToInternalIds.ContainsKey(task.EaGuid))
        {
            _messageWriter.Write($"Item cannot be created due to the EaGuid already being present in the source system. [Type: {task.EaType}; Name: {task.Name}; Guid: {task.EaGuid}]", MessageLevel.Warning);
            return -1;
        }

        var parentId = await GetItemParentIdOrDefaultAsync(_jamaProjectId, task.ParentEaGuid, readerData, cancellationToken, projectAsParentProhibited: false, throwException: false);

        // When the parent is the project itself, parentId becomes null, which means the item is
        // created at project root.
        if (parentId.Equals(_jamaProjectId))
        {
            parentId = null;
        }

        // Creating an item under the obsolete-items folder is refused with -1.
        if (parentId.Equals(JamaSettings.ObsoleteItemsId))
        {
            _messageWriter.Write($"An item is about to be created in the \"Obsoletes\" folder and is therefore getting skipped. [Type: {task.EaType}; Name: {task.Name}; ParentGuid:{task.ParentEaGuid}]", MessageLevel.Warning);
            return -1;
        }

        var jamaItemWrapper = await CreateJamaItemAsync(task.PropertyValues, task.EaGuid, task.ParentEaGuid, task.EaType, task.EaType, task.Position, readerData, cancellationToken);


        if (jamaItemWrapper is null)
        {
            _messageWriter.Write($"An item of the ea-type \"{task.EaType}\" cannot be created because the jama-type \"{task.EaType}\" could not be found", MessageLevel.Warning);
            return -1;
        }

        // With progressive popup enabled, progress is not advanced here.
        if (_settings.EnableProgressivePopup is false)
        {
            progressScope.ScopeDetail.IncrementProgress(1);
        }

        return jamaItemWrapper.Id;
    }
#endif

#if OTHER_VERSION // left out (README): needs IItemFieldValue.FieldName/FieldValue and an accessible JamaFieldValueHandler.SetDefaultFieldValue(fields, name); nothing built calls it
    protected bool ResetStateOnUndelete(JamaItem existingItem, int newParentId, JamaFieldValueHandler jamaFieldHandler, Dictionary<string, object> fieldValues)
    {
        // Applies only to an item moved out of the obsolete folder whose Status is exactly
        // "Removed". The status is reset to its default, and true is returned so the restore can
        // be reported.
        if (existingItem.Parent?.Id == JamaSettings.ObsoleteItemsId && newParentId != JamaSettings.ObsoleteItemsId)
        {
            if (existingItem.FieldValues.Any(x => x.FieldName.Equals("Status", StringComparison.Ordinal) &&
                                                  x.FieldValue.ToString()?.Equals(JAMA_STATE_REMOVED, StringComparison.Ordinal) == true))
            {
                jamaFieldHandler.SetDefaultFieldValue(fieldValues, "status");
                return true;
            }
        }

        return false;
    }
#endif

#if OTHER_VERSION // left out (README): needs ProgressBar, ProtocolContext, DicomTag, DicomAttribute, ModifyJamaItemAsync, IsRelationRemovalRequest, IJamaRestApiClient.GetItemAsync/GetItemTypesAsync, IPropertyWriteTask.PropertyValues/FromRemovedLink, JamaFieldValueHandler.SetFieldValueAsync; built: ExecuteUpdateTaskAsync in JamaApiConnector.Rest.cs
    protected override async Task ExecuteUpdateTaskAsync(int id, MelteBex.WeltaTro.Adapters.IPropertyWriteTask updateTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        using var progressScope = ProgressBar.WritingScope($"{ProtocolContext.EndpointUrl}/{nameof(ExecuteUpdateTaskAsync)}");

        //addition of external reference should be set in reader, directly assigned to client item in a reader
        //also validation regarding changed references should be performed in readers

        var response = await _jamaRestClient.GetItemAsync(id, cancellationToken);
        // These response fields are removed before the item is written back, so they are not sent
        // in the modify request.
        List<string> handledResponseValues = ["availableVersion", "syncedVersion", "lastActivityDate", "downstreamLastActivityDate", "downstreamReversedLastActivityDate", "reviewer2s", "currentVersionCommentCount", "currentVersionPushComment", "currentVersionSourceDiffs"];

        var itemData = response.Data;
        var projectId = itemData.Project;

        var fieldValues = response.Data.Fields.RemoveKeys(handledResponseValues);
        var itemTypes = await _jamaRestClient.GetItemTypesAsync(projectId, 0, MaximumPageSize, cancellationToken);
        var itemTypeData = itemTypes.Data.FirstOrDefault(i => i.Data.Id == itemData.ItemType);

        // The item type is looked up by matching its Display name against the Key of the item's
        // own type. Only the first page of item types is searched. A miss throws.
        var jamaItemType = itemTypes.Data.FirstOrDefault(x => x.Data.Display.Equals(itemTypeData?.Data.Key, StringComparison.OrdinalIgnoreCase))?.Data;

        ArgumentNullException.ThrowIfNull(jamaItemType);
        var jamaFieldHandler = new JamaFieldValueHandler(cancellationToken, _messageWriter);
        string parentEaGuid = readerData.GetParentEaGuid(updateTask);

        var parentId = await GetItemParentIdOrDefaultAsync(updateTask, readerData, cancellationToken, projectAsParentProhibited: false);
        bool deleted = ResetStateOnUndelete(itemData, parentId, jamaFieldHandler, fieldValues);

        foreach (DicomAttribute propertyValuePair in updateTask.PropertyValues)
        {
            // A parent-id property becomes a move and goes through the parent field.
            // Relation-removal requests change no field.
            if (string.Equals(propertyValuePair.Name, DicomTag.ConnectorParentExternalId.Keyword, StringComparison.OrdinalIgnoreCase)) //special case: move operation is supported by jama
            {
                await jamaFieldHandler.SetFieldValueAsync(fieldValues, jamaItemType, _jamaRestClient, itemData.ProjectId, parentId.ToString()!, cancellationToken);
            } 
            else if (IsRelationRemovalRequest(updateTask.FromRemovedLink, propertyValuePair, readerData))
            {
                //skip handling as this path represents write property request to spring a item to root (removal of relation)
            }
            else
            {
                await jamaFieldHandler.SetGeneralFieldValueAsync(propertyValuePair, fieldValues, jamaItemType, _jamaRestClient, projectId, cancellationToken);
            }
        }

        var jamaItemResponse = await ModifyJamaItemAsync(id, updateTask.Name, fieldValues, cancellationToken);


        // The success path only advances progress and reports the restore. A status other than
        // "ok" is ignored without a message.
        if (jamaItemResponse.Meta.Status.Equals("ok", StringComparison.OrdinalIgnoreCase))
        {
            progressScope.ScopeDetail.IncrementProgress(1);

            if (deleted)
            {
               
                _messageWriter.Write($"Item '{itemData.Id}' with name '{itemData.Fields.Name}' was restored from {JAMA_STATE_REMOVED}", MessageLevel.Info);
            }
            return;
        }
    }
#endif

#if OTHER_VERSION // left out (README): needs ProgressBar, ProtocolContext, IWriteTask.EaGuid; built: ExecuteDeleteTaskAsync in JamaApiConnector.Rest.cs
    protected override async Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        using var progressScope = ProgressBar.BuildLocalScope($"{ProtocolContext.EndpointUrl}/{nameof(ExecuteDeleteTaskAsync)}({deleteTask.EaGuid})");
        await ExecuteDeleteAsync(deleteTask.EaGuid, readerData, cancellationToken);
        progressScope.ScopeDetail.IncrementProgress(1);
    }
#endif

#if OTHER_VERSION // left out (README): needs JamaPurgingBehavior, JamaApiSetting.PurgingBehavior, ModifyJamaItemAsync, MaximumPageSize, IJamaRestApiClient.GetItemTypesAsync, JamaFieldValueHandler.SetFieldValueAsync; nothing built calls it
    protected async Task ExecuteDeleteAsync(string eaGuid, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        // The guid must be present in the map, or the indexer throws. Deleting an item that is
        // already gone from the server does nothing.
        var id = readerData.InternalToExternalIds[eaGuid];
        var response = await LoadJamaItemByIdAsync(id, cancellationToken);

        if (response is null)
        {
            return;
        }

        var itemData = response.Data;
        var projectId = itemData.Project;
        var getBehavior = _settings.PurgingBehavior;

        // An undefined purging behaviour is resolved for each item. Items whose type has a status
        // field are moved to the default status, and all others are deleted.
        if (_settings.PurgingBehavior == JamaPurgingBehavior.Undefined)
        {
            // When no type matches, the null check below throws.
            var jamaItemType = (await _jamaRestClient.GetItemTypesAsync(projectId, 0, MaximumPageSize, cancellationToken)).Data
                .FirstOrDefault(x => x.Data.Id == itemData.ItemType)
                ?.Data;

            ArgumentNullException.ThrowIfNull(jamaItemType);

            string? statefield = itemData.Fields.FirstOrDefault(f => jamaItemType.Fields.Any(fieldData => fieldData.FieldType.Equals("status", StringComparison.OrdinalIgnoreCase) && fieldData.Name.Equals(f.Key, StringComparison.OrdinalIgnoreCase))).Key;
            getBehavior = string.IsNullOrEmpty(statefield) ? JamaPurgingBehavior.Deleting : JamaPurgingBehavior.DefaultStatus;

            _messageWriter.Write($"'{nameof(_settings.PurgingBehavior)}' is set to '{getBehavior}'.", MessageLevel.Info);
        }

        if (getBehavior == JamaPurgingBehavior.Deleting)
        {
            await _jamaRestClient.DeleteItemAsync(id, apiVersion: null, cancellationToken);
        }
        
        if (getBehavior == JamaPurgingBehavior.DefaultStatus)
        {
            var fieldValues = response.Data.Fields;
            var jamaItemResponse = await ModifyJamaItemAsync(id, itemData.Fields.Name, fieldValues, cancellationToken);

            var jamaItemType = (await _jamaRestClient.GetItemTypesAsync(projectId, 0, MaximumPageSize, cancellationToken)).Data
                .FirstOrDefault(x => x.Data.Id == itemData.ItemType)
                ?.Data;

            string? statusField = itemData.Fields.FirstOrDefault(f => jamaItemType.Fields.Any(fieldData => fieldData.FieldType.Equals("status", StringComparison.OrdinalIgnoreCase) && fieldData.Name.Equals(f.Key, StringComparison.OrdinalIgnoreCase))).Key;

            if (string.IsNullOrEmpty(statusField))
            {
                return;
            }

            var jamaFieldHandler = new JamaFieldValueHandler(cancellationToken, _messageWriter);

            int obsoleteItemsId = JamaSettings.ObsoleteItemsId;

            ArgumentNullException.ThrowIfNull(obsoleteItemsId);

            // The item is moved under the obsolete-items folder and saved again. This is the
            // second modify in this branch.
            await jamaFieldHandler.SetFieldValueAsync(fieldValues, jamaItemType, _jamaRestClient, itemData.ProjectId, obsoleteItemsId.ToString(), cancellationToken);
            await ModifyJamaItemAsync(id, itemData.Fields.Name, fieldValues, cancellationToken);
        }
    }
#endif

    protected RequestLocation GetRequestLocation(string ownerGuid, IReaderData<int> readerData)
    {
        readerData.InternalToExternalIds.TryGetValue(ownerGuid, out var parentItemId);

        var requestParent = new RequestParent(0, 0);

        // A parent that is the project is sent as a project location. Any other parent, including
        // a missing one with id 0, is sent as an item location.
        if (parentItemId == _jamaProjectId)
        {
            requestParent.Project = _jamaProjectId;
        }
        else
        {
            requestParent.Item = parentItemId;
        }

        return new RequestLocation(requestParent);
    }

    protected RequestLocation GetRequestLocation(JamaItem jamaItem)
    {
        var requestParent = new RequestParent(0, 0);

        // A missing ParentId means the item sits at project root.
        if (jamaItem.ParentId.HasValue)
        {
            requestParent.Item = jamaItem.ParentId.Value;
        }
        else
        {
            requestParent.Project = _jamaProjectId;
        }

        return new RequestLocation(requestParent);
    }

#if OTHER_VERSION // left out (README): needs CreateJamaUmlItemAsync, CurrentReader, ProtocolContext, GetPositionInHierarchy, ParentHasBeenDeleted, _tempItems, MaximumPageSize, IJamaRestApiClient.ModifyItemAsync/CreateItemRelationAsync/GetRelationShipTypesAsync, JamaFieldValueHandler.SetDefaultFieldValues/SetFieldValueAsync; nothing built calls it
    protected async Task<JamaItem> CreateJamaItemAsync(IDictionary<string, string> propertyValues, string eaGuid, string parentEaGuid, string jamaItemType, string eaType, int position, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        var fieldValues = new Dictionary<string, object>();
        var jamaFieldHandler = new JamaFieldValueHandler(cancellationToken, _messageWriter);
        // The item type is matched by exact, case-sensitive Display name. When no type matches,
        // null is returned so the caller can report -1.
        var jamaItemTypeData = (await _jamaRestClient.GetItemTypesAsync(_settings.JamaProjectId, 0, MaximumPageSize, cancellationToken)).Data.FirstOrDefault(x => x.Data.Display.Equals(jamaItemType, StringComparison.Ordinal))?.Data;

        if (jamaItemTypeData is null)
        {
            return null;
        }

        // Defaults are applied first, so the property values set below take precedence over them.
        jamaFieldHandler.SetDefaultFieldValues(fieldValues, propertyValues.Keys);

        foreach (var prop in propertyValues)
        {
            await jamaFieldHandler.SetFieldValueAsync(prop, fieldValues, jamaItemTypeData, _jamaRestClient, _settings.JamaProjectId, cancellationToken);
        }

        if (fieldValues.TryGetValue(ProtocolContext.Dicom.NameTag, out var name) == false)
        {
            if (JamaSettings.RequestName is not null)
            {
                // Strips the set-id suffix and the 2 separator characters from the guid to get the
                // owning key. Example: with set id 12 and guid "100_x12", 4 characters are
                // removed, leaving "100".
                var projectEaGuid = eaGuid.Remove(eaGuid.Length - (_currentSetId.ToString().Length + 2));
                name = (await LoadItemByKeyAsync(projectEaGuid, cancellationToken))!.Name;
            }
            else
            {
                throw new InvalidOperationException($"Name parameter for item with EaType {eaType}, EaGuid {eaGuid} is null");
            }
        }

        var requestParent = new RequestParent(0, 0);

        // Model types are created as UML items. Any pending delete marker is cleared first.
        if (string.Equals(eaType, ProtocolContext.ModelTypes.ModelType, StringComparison.Ordinal))
        {
            if (CurrentReader!.LastDeleteTask!.HasValue)
            {
                CurrentReader.LastDeleteTask = null;
            }

            return new JamaItem(await CreateJamaUmlItemAsync((string)name, parentEaGuid, readerData, cancellationToken), cancellationToken);
        }

        // When the last delete removed this item's parent, a relation to the parent is created
        // instead of an item. The first relationship type on the first page is used.
        if (CurrentReader!.LastDeleteTask!.HasValue)
        {
            bool parentHasBeenDeleted = ParentHasBeenDeleted(CurrentReader.LastDeleteTask.Value.ParentExternalId);

            if (parentHasBeenDeleted)
            {
                CurrentReader.LastDeleteTask = null;

                readerData.InternalToExternalIds.TryGetValue(parentEaGuid, out int relationshipTargetItemId);
                var relationshipType = (await _jamaRestClient.GetRelationShipTypesAsync(_settings.JamaProjectId, 0, 1, cancellationToken)).Data.FirstOrDefault();

                return new JamaItem(await _jamaRestClient.CreateItemRelationAsync(relationshipTargetItemId, relationshipType.Data.Id, cancellationToken), cancellationToken);
            }
        }

        int? positionOfItemAfter = GetPositionInHierarchy(position, eaGuid);

        // Item relations and elements skip resolving the parent. For all other types, a missing
        // parent guid throws.
        if (!(eaType is "itemrel" or ProtocolContext.ModelTypes.ElementType))
        {
            if (readerData.InternalToExternalIds.TryGetValue(parentEaGuid, out var parentId))
            {
                if (parentId == _jamaProjectId)
                {
                    requestParent.Project = _jamaProjectId;
                }
                else
                {
                    requestParent.Item = parentId;
                }
            }
            else
            {
                throw new KeyNotFoundException($"Unable to find required parent with GUID ({parentEaGuid}) in master collection.");
            }
        }

        if (CurrentReader!.LastDeleteTask!.HasValue)
        {
            CurrentReader.LastDeleteTask = null;
        }

        JamaItem jamaItem;
        
        if (CurrentReader!.ApiSettings.SyncWithCompositeId)
        {
            // Composite mode pops a stored position and external id. When the stack is empty, the
            // default pair is used and no externalid is sent.
            var stack = _tempItems.TryPop(out var tempKeyValuePair);

            if (stack)
            {
                fieldValues.Add("externalid", tempKeyValuePair.Key);
            }

            jamaItem = await _sortAndHierarchyService.CreateRequiredAreaPosition(tempKeyValuePair.Value, _jamaRestClient, parentEaGuid, name.ToString(), cancellationToken);

            await _jamaRestClient.ModifyItemAsync(jamaItem.Id, name.ToString(), fieldValues, null, cancellationToken);
            // The external id is removed again so it does not carry into any later writes of the
            // same dictionary.
            fieldValues.Remove("externalid");
        }
        else
        {
            // Without a computed position, the item goes at position + 2.
            jamaItem = await _sortAndHierarchyService.CreateRequiredAreaPosition(positionOfItemAfter ?? position + 2, _jamaRestClient, parentEaGuid, name.ToString(), cancellationToken);
            await _jamaRestClient.ModifyItemAsync(jamaItem.Id, name.ToString(), fieldValues, requestParent.Project, cancellationToken);
        }

        return jamaItem;
    }
#endif

#if OTHER_VERSION // left out (README): needs SyncResult.TryAgain and SyncResult.ThrowException; nothing built calls it
    protected SyncResult EvaluateApiException(ApiException ex)
    {
        if (ex.ErrorCode == HTTP_STATUS_UNAUTHORIZED)
        {
            // A 401 is retried only when the error body is exactly the locked-item message; any
            // other 401, and every other status code, is rethrown.
            if (GetErrorContentMessage(ex, string.Empty).Equals(ITEM_LOCKED_MESSAGE))
            {
                return SyncResult.TryAgain;
            }

            return SyncResult.ThrowException;
        }

        return SyncResult.ThrowException;
    }
#endif
}

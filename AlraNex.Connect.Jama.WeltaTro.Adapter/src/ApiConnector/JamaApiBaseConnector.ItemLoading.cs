using System;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Settings.Contract;
#endif
using AlraNex.Connect.Common.Connector.Contract;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.Utilities.DependencyInjection.Contract;
#endif
using Nito.AsyncEx;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;
using Flurl;
using Flurl.Http;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Jama.WeltaTro.Adapter.UserSettings;
#endif
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Attributes;
#endif
using AlraNex.Connect.Common.ApiConnector.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.ApiConnector.Exceptions;
#endif
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Settings;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Common.Authentication.Settings.Contract;
#endif
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector
{
    public abstract partial class JamaApiBaseConnector: AlraNex.Connect.Common.ApiConnector.ApiConnector<int, PickListOption>
    {
        public async Task<IConnectorProgress> LoadAndPrepareDataAsync(string loadMode,
            CancellationToken cancellationToken)
        {
            // A SetId of -1 means no set is configured; loading stops before any request is made.
            if (JamaSettings.SetId == -1)
                throw new ApiConnectorException("SetId is missing.");

            var stopwatch = Stopwatch.StartNew();
            _logger.Info($"LoadAndPrepareDataAsync({loadMode}) - entering...");
            // The load-stage events are reset so that dependent readers wait for this run's data
            // and not a previous run's.
            _userLoadedEvent.Reset();
            _itemTypesLoadedEvent.Reset();
            _lookupTypesLoadedEvent.Reset();
            _relationsLoadedEvent.Reset();
            _itemsLoadedEvent.Reset();
            await PauseExecutionAsync(cancellationToken);
            try
            {
                var totalCount = (uint)0;

                // The total starts at zero; item totals are reported per scope once the first page
                // is known.
                await _connectorProgress.SetTotalCountAsync((int)totalCount).ConfigureAwait(false);
                
                // read lookup types, users, item types, relations, releases and items from Jama
                var readLookupTypesTask = LoadLookupTypesListAsync(RootId, cancellationToken);
                var readProjectsUsersTask = LoadAllProjectUsersAsync(RootId, cancellationToken);
                var readItemTypeTask = ReadAllItemTypesAsync(RootId, cancellationToken);
                var relationRuleSetsTask = ReadRelationRuleSetsAsync(cancellationToken);
                var readProjectTask = ReadProjectAsync(RootId, cancellationToken);
                var readRelationTypesTask = ReadRelationTypesAsync(RootId, cancellationToken);
                var readRelationsTask = ReadRelationsAsync(RootId, cancellationToken);
                var readReleasesTask = ReadReleasesByProjectIdAsync(RootId, cancellationToken);
                var readItemsTask = ReadItemsByProjectIdAsync(RootId, cancellationToken);
                await Task.WhenAll(readLookupTypesTask, readProjectsUsersTask, readItemTypeTask,
                    relationRuleSetsTask, readProjectTask, readRelationTypesTask, readRelationsTask,
                    readReleasesTask, readItemsTask);

                return _connectorProgress;
            }
            finally
            {
                _logger.Info($"LoadAndPrepareDataAsync({loadMode}) - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s)");
            }
        }
        
        protected override async Task<IItem<int>?> LoadItemByIdAsync(int id, CancellationToken cancellationToken, bool throwOnError = false)
        {
            // Id 0 is never requested and yields null.
            if (id == 0) return null;
            // A cached item is returned without a request.
            if (_itemsById.TryGetValue(id, out var itemApi)) return itemApi;
            try
            {
                var itemDataWrapper = await LoadJamaItemByIdAsync(id, cancellationToken);
                if (itemDataWrapper?.Data != null)
                {
                    var jamaItem = await CreateJamaItemAsync(itemDataWrapper.Data, cancellationToken).ConfigureAwait(false);
                    itemApi = jamaItem;
                    // Both caches are updated together so lookups by id and by key stay
                    // consistent.
                    _itemsById = _itemsById.SetItem(id, itemApi);
                    _itemsByKey = _itemsByKey.SetItem(itemApi.Key, itemApi);
                }
            }
            catch (ApiException apiExc)
            {
                _logger.Error(apiExc, $"item with id {id} not found");
                // By default a failed request is logged and null is returned; only throwOnError
                // rethrows it.
                if (throwOnError)
                    throw;
            }

            return itemApi;
        }
        
        private async Task<IImmutableDictionary<int, IItem<int>>> LoadItemsByProjectIdAndRootIdAsync(int projectId, int rootId, CancellationToken cancellationToken)
        {
            _logger.Info($"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - entering...");
            // Item mapping waits until users have been loaded.
            await _userLoadedEvent.WaitAsync(cancellationToken).ConfigureAwait(false);
            using IConnectorProgressScope iteractionScope = _connectorProgress.CreateScope("Items", 0, false);
            var stopwatch = Stopwatch.StartNew();
            
            var items = new ConcurrentDictionary<int,IItem<int>>();

            try
            {
                // load root item
                var item = await LoadItemByIdAsync(rootId, cancellationToken);
                if (item == null) throw new ApiConnectorException($"Item with id {rootId}' not found");

                // The sequence pattern selects every item below the root's sort position.
                var sequence = $"{item.SortValue}.*";

                items.TryAdd(rootId, item);
                
                await PauseExecutionAsync(cancellationToken);
                _logger.Info($"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - rootItem generated ({stopwatch.Elapsed.TotalSeconds:0.00}s).");

                // load child items by sequence
                var apiItemListResult = await LoadItemChildrenBySequenceAsync(projectId, sequence, 0, cancellationToken);
                // The count from the first page excludes the root item, so one is added to compare
                // directly against items, which already holds the root.
                var totalResults = apiItemListResult.Meta.PageInfo.TotalResults + 1;
                var chunk = apiItemListResult.Data;
                foreach (var itemData in chunk)
                {
                    var parsedItem = await MapItemDataToJamaItemAsync(itemData, cancellationToken).ConfigureAwait(false);

                    items.TryAdd(parsedItem.Id, parsedItem);

                    iteractionScope.ScopeDetail.SetProgress(items.Count, totalResults);
                }
                await PauseExecutionAsync(cancellationToken);
                _logger.Info($"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - totalResultCount: {totalResults} ({stopwatch.Elapsed.TotalSeconds:0.00}s)");

                // Only when the first page did not return everything are the remaining offsets
                // fetched; items.Count includes the root, matching the +1 above.
                if (items.Count < totalResults)
                {
                    var offsets = apiItemListResult.Meta.PageInfo.ResultCount;
                    // Chunks hold at most 50 offsets; when fewer results remain, the chunk shrinks
                    // to that remainder so the partitioner still gets a positive range size.
                    var chunkSize = Math.Min(50, totalResults - apiItemListResult.Meta.PageInfo.ResultCount);
                    // Ranges run from the end of the first page up to totalResults, so the first
                    // page is never requested again.
                    var sequentialEnum = Partitioner.Create(offsets, totalResults, chunkSize);
                    var dynamicEnum = sequentialEnum.GetDynamicPartitions();
                    var options = new ParallelOptions
                    {
                        MaxDegreeOfParallelism = _settings.MaxConcurrentTasks,
                        CancellationToken = cancellationToken
                    };
                    // Partitions run concurrently, bounded by MaxConcurrentTasks; items is a
                    // ConcurrentDictionary so these workers can add to it without extra locking.
                    await Parallel.ForEachAsync(dynamicEnum, options, async (t, _) =>
                    {
                        var from = t.Item1;
                        // The partitioner's upper bound is exclusive, so one is subtracted to get
                        // the last offset of the range.
                        var to = t.Item2 - 1;
                        // Each outer range is split again into chunkSize pieces; each piece
                        // becomes one request in this worker.
                        var currentChunkSequence = Partitioner.Create(from, to + 1, chunkSize);
                        var currentChunk = currentChunkSequence.GetDynamicPartitions();
                        foreach (var chunkData in currentChunk)
                        {
                            var partFrom = chunkData.Item1;
                            var partTo = chunkData.Item2 - 1;
                            // The upper and lower offsets are passed in that order, upper before
                            // lower.
                            var results = await LoadItemChildrenByIdAsync(projectId, item.SortValue, partTo, partFrom,
                                cancellationToken);
                            var parsedChunk = results.Data;
                            foreach (var itemData in parsedChunk)
                            {
                                var parsedItem = await MapItemDataToJamaItemAsync(itemData, cancellationToken).ConfigureAwait(false);
                                // TryAdd keeps the first copy when the same id arrives on more
                                // than one page.
                                items.TryAdd(parsedItem.Id, parsedItem);
                            }
                            iteractionScope.ScopeDetail.SetProgress(items.Count, totalResults);
                        }
                    });
                }

                // Parents are linked only after every page has been read, because a child may
                // arrive before its parent; a parent outside the loaded set leaves the child
                // unlinked.
                foreach (var jamaItem in items.Values.OfType<JamaItem>())
                {
                    var parentId = jamaItem.ParentId;
                    if (parentId is null) continue;
                    if (!items.TryGetValue(parentId.Value, out var parentItem)) continue;
                    jamaItem.SetParent(parentItem);
                }

                // The configured set must be among the loaded items; otherwise loading fails
                // instead of continuing without a root.
                if (items.TryGetValue(JamaSettings.SetId, out var set))
                {
                    SetRootItem(set);
                    _currentSetId = set.ItemType.Id;
                }
                else
                {
                    throw new ApiConnectorException($"Set with id {JamaSettings.SetId}' not found");
                }

                return items.ToImmutableDictionary();
            }
            catch (Exception exc) when (exc is not OperationCanceledException)
            {
                _logger.Error(exc, $"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - error happened.");
                throw;
            }
            finally
            {
                await PauseExecutionAsync(cancellationToken);
                _logger.Info($"LoadItemsByProjectIdAndRootIdAsync({projectId}, {rootId}) - {items.Count} item(s) loaded ({stopwatch.Elapsed.TotalSeconds:0.00}s).");
            }
        }
    }
}

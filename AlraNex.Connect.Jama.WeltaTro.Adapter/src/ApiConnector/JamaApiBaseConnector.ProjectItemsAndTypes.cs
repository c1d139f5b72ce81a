using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Jama.Components.OpenApi;
using AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.WeltaTro.Adapter.Configuration;
#endif
using NLog;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    private async Task<IImmutableDictionary<int, IItem<int>>> LoadItemsByProjectIdAsync(int projectId, CancellationToken cancellationToken)
    {
        _logger.Info($"LoadItemsByProjectIdAsync({projectId}) - entering...");
        var totalStopwatch = Stopwatch.StartNew();
        var jamaItems = ImmutableDictionary.CreateBuilder<int, IItem<int>>();

        try
        {
            var skip = 0;
            var nextPageAvailable = true;

            do
            {
                var itemWrapper = await LoadItemsByProjectIdAsync(projectId, skip, cancellationToken).ConfigureAwait(false);
                // The page info is evaluated before this page's items are processed, so skip
                // already points at the next page. The loop ends once the server reports no
                // further page.
                EvaluateNextPageLoading(itemWrapper.Meta.PageInfo, out skip, out nextPageAvailable);
                foreach (var item in itemWrapper.Data)
                {
                    var jamaItem = await CreateJamaItemAsync(item, cancellationToken).ConfigureAwait(false);
                    // TryAdd keeps the first item seen for an id. A repeated id on a later page is
                    // silently dropped.
                    jamaItems.TryAdd(jamaItem.Id, jamaItem);
                }

                _logger.Info($"LoadItemsByProjectIdAsync({projectId}) -  skip: " +
                             skip + " - (" + totalStopwatch.Elapsed.TotalSeconds.ToString("0.0") + "s)");
            } while (nextPageAvailable);

            // Parents are linked only after every page is loaded, because a parent can arrive on a
            // later page than its child. A child whose parent id is not among this project's items
            // stays unlinked.
            foreach (var jamaItem in jamaItems.Values)
            {
                // Only JamaItem carries a ParentId, so any other IItem implementation is skipped.
                if (jamaItem is not JamaItem cJamaItem || !cJamaItem.ParentId.HasValue)
                {
                    continue;
                }

                if (jamaItems.TryGetValue(cJamaItem.ParentId.Value, out var parentItem))
                {
                    cJamaItem.SetParent(parentItem);
                }
            }

            _logger.Info($"LoadItemsByProjectIdAsync({projectId}) - {jamaItems.Count} items loaded ({totalStopwatch.Elapsed.TotalSeconds:0.0}s)");

            // The configured SetId must be one of the loaded items, otherwise loading fails. It
            // becomes the root of the tree.
            if (jamaItems.TryGetValue(JamaSettings.SetId, out var setOrComponent))
            {
                SetRootItem(setOrComponent);
                // This stores the root item's type id, not the item id itself.
                _currentSetId = setOrComponent.ItemType.Id;
            }
            else
            {
                throw new ApiConnectorException($"Component with id {JamaSettings.SetId}' not found");
            }

            return jamaItems.ToImmutableDictionary();
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"LoadItemsByProjectIdAsync({projectId}, {jamaItems.Count}) - error happened.");
            throw;
        }
        finally
        {
            // This runs on success, failure and cancellation, so the count may be partial.
            _logger.Info($"LoadItemsByProjectIdAsync({projectId}) - {jamaItems.Count} item(s) loaded ({totalStopwatch.Elapsed.TotalSeconds:0.0}s).");
        }
    }

    protected async Task ReadAllItemTypesAsync(int projectId, CancellationToken cancellationToken)
    {
        _logger.Info($"ReadAllItemTypesAsync({projectId}) - entering...");
        var totalStopwatch = Stopwatch.StartNew();
        var itemTypes = new List<ItemType>();
        using var connectorProgressScope = _connectorProgress.CreateScope("Item Types");
        var itemTypesById = new Dictionary<int, IItemType<int>>();
        // Names are compared case-insensitively, so "Req" and "REQ" collide. The first type wins
        // and later ones are only logged.
        var itemTypesByName = new Dictionary<string, IItemType<int>>(StringComparer.OrdinalIgnoreCase);
        try
        {
            var skip = 0;
            var nextPageAvailable = true;

            do
            {
                var itemWrapper = await LoadAllItemTypesAsync(projectId, skip, cancellationToken).ConfigureAwait(false);
                EvaluateNextPageLoading(itemWrapper.Meta.PageInfo, connectorProgressScope, itemTypes.Count,out skip, out nextPageAvailable);
                foreach (var item in itemWrapper.Data)
                {
                    itemTypes.Add(item);
                }
                await PauseExecutionAsync(cancellationToken);
            } while (nextPageAvailable);

            // The CORE type is mandatory, because its fields, keyed by label, are handed to every
            // JamaItemType. ToDictionary throws if two CORE fields share a label.
            var coreItemType = itemTypes.FirstOrDefault(x => x.TypeKey == "CORE");
            if (coreItemType == null)
            {
                _logger.Warn("ItemType 'CORE' not found, stop processing!");
                throw new ApiConnectorException("ItemType 'CORE' not found!");
            }
            var coreFields = coreItemType.Fields.ToDictionary(x => x.Label);

            foreach (var item in itemTypes)
            {
                var jamaItemType = new JamaItemType(projectId, item, coreFields);
                // The id map keeps the first type per id, independent of name collisions.
                itemTypesById.TryAdd(jamaItemType.Id, jamaItemType);
                if (!itemTypesByName.TryGetValue(jamaItemType.Name, out var alreadyExisting))
                {
                    itemTypesByName.TryAdd(jamaItemType.Name, jamaItemType);
                }
                else
                {
                    _logger.Warn($"Cannot add another jama item type with key '{jamaItemType.Key}' and id {jamaItemType.Id} (display name: '{jamaItemType.Display}') as there is already another one with id {alreadyExisting.Id} (display name: '{alreadyExisting.Display}')");
                }
            }

            _itemTypesById = itemTypesById.ToImmutableDictionary();
            _itemTypesByName = itemTypesByName.ToImmutableDictionary(StringComparer.OrdinalIgnoreCase);

            // The type listing is produced only when debug is enabled, even though it is written
            // at Info level.
            if (_extendedApilogger.IsDebugEnabled)
            {
                _extendedApilogger.Info("Item Types:");
                foreach (var iType in _itemTypesByName.Values.OrderBy(x => x.Display))
                {
                    _extendedApilogger.Info($"itemType: {iType.Display} - '{iType.Name}' (id: {iType.Id})");
                }
            }
        }
        finally
        {
            // The event is set in finally so that waiters are released even when loading fails or
            // is cancelled.
            _itemTypesLoadedEvent.Set();
            await PauseExecutionAsync(cancellationToken);
            _logger.Info($"ReadAllItemTypesAsync({projectId}) - {_itemTypesById.Count} type(s) loaded ({totalStopwatch.Elapsed.TotalSeconds:0.00}s)");
        }
    }

#if OTHER_VERSION // left out (README): needs _adapterConfiguration, LoadAllLookupValuesForLookupTypeAsync, CreateLookupValue and another LoadAllLookupValuesAsync; nothing built calls it
    private async Task<IImmutableDictionary<int, ILookupType<int, PickListOption>>> ReadAllLookupValuesAsync(int projectId, CancellationToken cancellationToken)
    {
        _logger.Info($"ReadAllLookupValuesAsync({projectId}) - entering...");
        var totalStopwatch = Stopwatch.StartNew();

        var lookupTypeBuilder = ImmutableDictionary.CreateBuilder<int, IDictionary<int, ILookupValue<int, PickListOption>>>();

        // The configured pause is applied once before the first request to throttle the server.
        await Task.Delay(
            TimeSpan.FromMilliseconds(_adapterConfiguration.PauseExecutionMillisecondsPerRequest),
            cancellationToken);

        // Without an adapter configuration, up to 10 lookup types are fetched concurrently.
        var parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = _adapterConfiguration?.NumberOfParallelTasks ?? 10, CancellationToken = cancellationToken };
        // this is kind of a workaround to have the user feedback progress bar
        using var connectorProgressScope = _connectorProgress.CreateScope("PickListOption Types");
        try
        {
            var lookupTypes = new List<ILookupType<int, PickListOption>>();
            var skip = 0;

            var nextPageAvailable = true;

            do
            {
                var items = await LoadAllLookupValuesAsync(projectId, skip, cancellationToken).ConfigureAwait(false);
                EvaluateNextPageLoading(items.Meta.PageInfo, connectorProgressScope, lookupTypes.Count, out skip, out nextPageAvailable);
                foreach (var item in items.Data)
                {
                    lookupTypes.Add(item);
                }
                await PauseExecutionAsync(cancellationToken).ConfigureAwait(false);
            } while (nextPageAvailable);

            // Each lookup type pages through its own values independently, so up to
            // MaxDegreeOfParallelism request loops run at once.
            await Parallel.ForEachAsync(lookupTypes, parallelOptions, async (lookupType, localToken) =>
            {
                var lookupValues = ImmutableDictionary.CreateBuilder<int, ILookupValue<int, PickListOption>>();
                var skip = 0;
                var nextPageAvailable = true;
                do
                {
                    // The per-iteration token is used so that one failing or cancelled iteration
                    // stops the others.
                    var response = await LoadAllLookupValuesForLookupTypeAsync(projectId, lookupType.Id, skip, localToken);
                    EvaluateNextPageLoading(response.Meta.PageInfo, out skip, out nextPageAvailable);
                    foreach (var item in response.Data)
                    {
                        // Add throws on a value id repeated within one lookup type, which fails
                        // the whole parallel run.
                        lookupValues.Add(item.Id, CreateLookupValue(projectId, item, lookupType));
                    }
                    // The pause after each page throttles every parallel loop separately. With 10
                    // loops and a 100 ms pause, this still allows roughly 100 requests per second
                    // in total.
                    await Task.Delay(TimeSpan.FromMilliseconds(_adapterConfiguration!.PauseExecutionMillisecondsPerRequest), localToken);
                } while (nextPageAvailable);
                // The builder is shared by all parallel iterations and is not thread-safe, so
                // writes are serialized here.
                lock (lookupTypeBuilder)
                {
                    // TryAdd keeps the first value set if a lookup type id appears twice in the
                    // type list.
                    lookupTypeBuilder.TryAdd(lookupType.Id, lookupValues.ToImmutableDictionary());
                }
            });
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            _logger.Error(ex, $"ReadAllItemTypesAsync({projectId}, {lookupTypeBuilder.Count}) - error happened.");
            throw;
        }
        finally
        {
            _logger.Info($"ReadAllItemTypesAsync({projectId}) - {lookupTypeBuilder.Count} item(s) loaded ({totalStopwatch.Elapsed.TotalSeconds:0.0}s).");
        }

        return lookupTypeBuilder.ToImmutableDictionary();
    }
#endif
}

/*
 * Turns write tasks into Jama REST calls and keeps the in-memory item caches in step with them. A
 * delete is not a removal: it PUTs the item back with an "[OBSOLETE]" name prefix and a removed
 * status, under the obsolete-items folder when that folder is loaded. A create POSTs a new item
 * under the parent found through the reader's EA-guid-to-Jama-id map, then reloads it into
 * _itemsById and _itemsByKey. An update PUTs a single attribute, checking status options against
 * the server first. Because a create looks up its parent in both the id map and _itemsById,
 * parents must be created or loaded before their children.
 */
using System.Diagnostics;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Expressions;
using AlraNex.Connect.Common.ApiConnector.Extensions;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication.Extensions;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Utils;
using AlraNex.Connect.Jama.Components.OpenApi.Interfaces;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using NLog;
using static AlraNex.Connect.Common.ApiConnector.Contracts.Constants;
using static AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models.JamaConstants;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;


public abstract partial class JamaApiBaseConnector : ApiConnector<int, PickListOption>
{
    /// <summary>
    /// Resolves the EA guid to a cached JamaItem through the reader's id map and _itemsById, then
    /// rewrites that item in place instead of deleting it on the server.
    /// </summary>
    private async Task ExecuteDeleteAsync(string eaGuid, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        if (!readerData.InternalToExternalIds.TryGetValue(eaGuid, out var externalId)
            || !_itemsById.TryGetValue(externalId, out var item)
            || item is not JamaItem jamaItem)
        {
            // An unmapped guid, an uncached id or a non-JamaItem entry makes the call a silent
            // no-op, with no log and no sync result.
            return;
        }

        _logger.Info($"ExecuteDeleteAsync('{eaGuid}') - entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            // The location starts as the item's current one, so if the obsolete folder is missing
            // the item stays where it is but is still renamed and given the removed status.
            var requestLocation = GetRequestLocation(jamaItem);
            // Move the item to the obsolete items folder
            if (_itemsById.TryGetValue(JamaSettings.ObsoleteItemsId, out var folder))
            {
                requestLocation.Parent.Item = JamaSettings.ObsoleteItemsId;
            }
            else
            {
                _logger.Warn($"ExecuteDeleteAsync('{eaGuid}') - Obsolete item folder with id {JamaSettings.ObsoleteItemsId} not found.");
            }

            var fieldValueHandler = new JamaFieldValueHandler(jamaItem.ItemType!, _usersById, _lookupTypeOptionsByTypeId, _releasesById);
            // An item named "Pump" is sent back as "[OBSOLETE] Pump", with its "status" field set
            // to JAMA_STATE_REMOVED.
            var fields = fieldValueHandler.PrepareValuesForDelete(jamaItem, $"[OBSOLETE] {jamaItem.Name}", "status", JAMA_STATE_REMOVED);
            var requestItem = new RequestItem(
                createdDate: null,
                project: _jamaProjectId,
                itemType: jamaItem.ItemType!.Id,
                sortOrder: 0,
                location: requestLocation,
                fields: fields);

            // A failed PUT is only logged. It neither throws nor adds a sync result, so the caller
            // cannot tell that the delete failed.
            OperationResult response = await _jamaRestClient.PutItemAsync(externalId, requestItem, cancellationToken);
            if (!response.IsSuccess)
            {
                _logger.Warn($"ExecuteDeleteAsync('{eaGuid}') - unable to update item '{jamaItem.Id}' ({response.ErrorMessage})");
            }
        }
        finally
        {
            // Sits in finally so the exit line and elapsed time are logged even when preparing or
            // sending the request throws.
            _logger.Info($"ExecuteDeleteAsync('{eaGuid}') - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    private async Task ExecuteDeleteTaskAsync(IWriteTask deleteTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        // The task's IntermediateObjectGuid.Id is the EA guid that ExecuteDeleteAsync looks up in
        // the id map.
        await ExecuteDeleteAsync(deleteTask.IntermediateObjectGuid.Id, readerData, cancellationToken);
    }

    private async Task<int> ExecuteCreateTaskAsync(IWriteTask createTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        _logger.Info("ExecuteCreateTaskAsync() - Entering...");
        var sw = Stopwatch.StartNew();
        try
        {
            var jamaTypeAsString = createTask.MetaInfo.GetInfoTag("JamaType");
            var eaType = createTask.MetaInfo.GetInfoTag("EaType");
            var taskSortOrder = createTask.MetaInfo.GetTaskSortPosition();
            // Properties with a null or empty name are dropped and null values become "". Keys
            // ignore case, so two names that differ only in case make ToDictionary throw.
            var jamaFields = createTask.GetIntermediateProperties()
                .Where(p => !string.IsNullOrEmpty(p.Name))
                .ToDictionary(p => p.Name!, p => p.Value ?? "", StringComparer.OrdinalIgnoreCase);

            // The location comes from the task's object guid, while the owner guid is what the new
            // Jama id gets mapped to and what is stored as "ea_guid".
            var createdJamaItem = await CreateJamaItemAsync(
                fieldNamesAndValues: jamaFields,
                parentEaGuid: createTask.IntermediateObjectGuid.Id,
                classifierEaGuid: createTask.IntermediateObjectOwnerGuid.Id,
                itemTypeAsString: jamaTypeAsString,
                eaItemType: eaType,
                sortOrder: taskSortOrder,
                readerData: readerData,
                cancellationToken: cancellationToken
            );
            // Returns -1 when the server refused the item and CreateJamaItemAsync returned null.
            // Exceptions from it are not caught here and reach the caller.
            return createdJamaItem?.Id ?? -1;
        }
        finally
        {
            _logger.Info($"ExecuteCreateTaskAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    private async Task ExecuteUpdateTaskAsync(int jamaId, IPropertyWriteTask attributeTask, IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        _logger.Info($"ExecuteUpdateTaskAsync('{attributeTask.AttributeName}', jamaId {jamaId}) - Entering...");
        var sw = Stopwatch.StartNew();

        try
        {
            // Lookup is by Jama id, unlike delete, which starts from an EA guid.
            if (!_itemsById.TryGetValue(jamaId, out var jamaItem) || jamaItem is not JamaItem jamaItemImpl)
            {
                _logger.Warn($"ExecuteUpdateTaskAsync('{attributeTask.AttributeName}') - item with Jama id '{jamaId}' not found, giving up...");
                return;
            }

            var fieldValueHandler = new JamaFieldValueHandler(jamaItemImpl.ItemType!, _usersById, _lookupTypeOptionsByTypeId, _releasesById);

            // For Status fields on existing items: check if the target option exists without modifying fieldValueHandler's internal cache
            if (attributeTask.AttributeName is not null
                && attributeTask.AttributeName.StartsWith("status", StringComparison.OrdinalIgnoreCase)
                && jamaItemImpl.ItemType?.Id is int itemTypeId
                && attributeTask.NewValue?.ToString() is string statusValueString
                && !string.IsNullOrWhiteSpace(statusValueString)
                && _lookupTypeOptionsByTypeId.TryGetValue(itemTypeId, out var statusLookupCache)
                && statusLookupCache is not null)
            {
                // This check runs only for attributes starting with "status" that have a non-blank
                // value and cached options for the item type. The trimmed value must match an
                // option; only on a miss is the server asked for a fresh list.
                if (!statusLookupCache.TryGetValue(statusValueString.Trim(), out var _))
                {
                    _logger.Warn($"ExecuteUpdateTaskAsync() - target status option '{statusValueString}' not found. Attempting server refresh.");
                    var requestLocationForStatusRefresh = GetRequestLocation(jamaItemImpl);
                    statusLookupCache = await fieldValueHandler.RefreshDynamicLookupListAsync(
                        _projectApiClient,
                        _jamaProjectId,
                        itemTypeId,
                        requestLocationForStatusRefresh,
                        $"status on item type {itemTypeId}",
                        cancellationToken).ConfigureAwait(false);

                    if (statusLookupCache is not null && statusLookupCache.TryGetValue(statusValueString.Trim(), out var _))
                    {
                        _logger.Info($"ExecuteUpdateTaskAsync() - target status option '{statusValueString}' found after server refresh.");
                    }
                    else
                    {
                        _logger.Warn($"ExecuteUpdateTaskAsync() - target status option '{statusValueString}' still not found after server refresh. Skipping status update to prevent Client Errors.");
                        // Returning here skips the whole PUT, not just the status field. The
                        // finally block still logs the exit.
                        return;
                    }
                }
            }

            // Pre-resolve pure-Type dynamic fields using fieldValueHandler's clean code path
            switch (attributeTask.AttributeName)
            {
                // Replaces NewValue on the task object itself, so the caller's task carries the
                // resolved value afterwards.
                case JAMA_FIELD_NAME_TYPE:
                case "CustomFieldType":
                    attributeTask.NewValue = fieldValueHandler.ResolveTypeKeyToNumericName("Type", attributeTask.NewValue?.ToString());
                    break;
                case JAMA_FIELD_NAME_SUBTYPE1:
                case "CustomTaskType":
                    attributeTask.NewValue = fieldValueHandler.ResolveTypeKeyToNumericName("Subtype1", attributeTask.NewValue?.ToString());
                    break;
            }

            var fields = fieldValueHandler.PrepareValuesForUpdate(jamaItemImpl, attributeTask.AttributeName, attributeTask.NewValue);

            // Write warning messages also to Syncfile
            foreach (var message in fieldValueHandler.FieldWarnings)
            {
                // Each handler warning becomes a warning sync result for this item, with
                // "CreateJamaItemAsync" in the text replaced by this method and attribute name.
                // The guid is taken from readerData rather than the task.
                AddSyncResult(new SyncItemResult<int>(jamaId, readerData.IntermediateObjectGuid.Id, jamaItem.Name, jamaItem.ItemType!.Name, message.Replace("CreateJamaItemAsync", $"ExecuteUpdateTaskAsync({attributeTask.AttributeName})"), SyncOperation.Update, SyncResult.Warning));
            }


            // The attribute name is lowercased before the prefix tests. Name and tags keep the
            // current location, description and child item type also add an After position, and
            // any other attribute yields null, which becomes an empty RequestLocation below.
            var requestLocation = attributeTask.AttributeName?.ToLower() switch
            {
                string s when s.StartsWith(JAMA_FIELD_NAME_NAME) => GetRequestLocation(jamaItemImpl),

                string s when s.StartsWith(JAMA_FIELD_NAME_DESCRIPTION)
                    => GetRequestLocation(jamaItemImpl) with { Position = new() { PositionElement = PositionElement.After } },

                string s when s.StartsWith(JAMA_FIELD_NAME_TAGS) => GetRequestLocation(jamaItemImpl),

                string s when s.StartsWith(JAMA_FIELD_NAME_CHILDITEMTYPE)
                    => GetRequestLocation(jamaItemImpl) with { Position = new() { PositionElement = PositionElement.After } },

                _ => null
            };

            // ChildItemType is copied from the cached item so the PUT carries the value the item
            // already has.
            var requestItem = new RequestItem(
                createdDate: null,
                project: _jamaProjectId,
                itemType: jamaItemImpl.ItemType!.Id,
                sortOrder: 0,
                location: requestLocation ?? new RequestLocation(),
                fields: fields
            )
            {
                ChildItemType = jamaItemImpl.ChildItemType
            };
            // As with delete, a failed PUT is logged but not reported as a sync result.
            var response = await _jamaRestClient.PutItemAsync(jamaId, requestItem, cancellationToken);
            if (!response.IsSuccess)
            {
                _logger.Warn($"ExecuteUpdateTaskAsync('{attributeTask.AttributeName}', jamaId '{jamaId}') - unable to update item '{jamaItemImpl.Id}' ({response.ErrorMessage})");
            }
        }
        finally
        {
            _logger.Info($"ExecuteUpdateTaskAsync('{attributeTask.AttributeName}', jamaId '{jamaId}') - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    private async Task<JamaItem?> CreateJamaItemAsync(IDictionary<string, string> fieldNamesAndValues, string parentEaGuid,
        string classifierEaGuid, string itemTypeAsString, string eaItemType, int sortOrder,
        IReaderData<int> readerData, CancellationToken cancellationToken)
    {
        // Only the owner guid is checked for emptiness. An empty parent guid fails the id-map
        // lookup below instead.
        if (string.IsNullOrEmpty(classifierEaGuid))
        {
            throw new ArgumentException("eaGuid");
        }

        // The item type is resolved through the connector held by readerData, not through this
        // instance.
        if (!readerData.ApiConnector.TryGetItemTypeByName(itemTypeAsString, out var jamaItemType))
        {
            throw new ApiConnectorException($"Cannot create EA type '{eaItemType}', mapped jama type '{itemTypeAsString}' not exists.");
        }

        // The parent must be both mapped to a Jama id and present in _itemsById. Otherwise the
        // create throws before any request is built.
        if (!readerData.InternalToExternalIds.TryGetValue(parentEaGuid, out var parentJamaId)
            || !_itemsById.TryGetValue(parentJamaId, out var parentItem))
        {
            throw new ApiConnectorException($"parentEaGuid '{parentEaGuid}' not found in internal to external id mapping");
        }

        try
        {
            // This mutates the caller's dictionary. With the case-insensitive dictionary from
            // ExecuteCreateTaskAsync, a property named "EA_GUID" also counts as present.
            if (!fieldNamesAndValues.ContainsKey("ea_guid"))
            {
                fieldNamesAndValues.Add("ea_guid", classifierEaGuid);
            }

            var fieldValueHandler = new JamaFieldValueHandler(jamaItemType, _usersById, _lookupTypeOptionsByTypeId, _releasesById, isCreatingItem: true);
            var fields = fieldValueHandler.PrepareValuesForCreate(fieldNamesAndValues);

            fields.Add("setKey", eaItemType);

            var requestLocation = GetRequestLocation(parentEaGuid, readerData);
            var request = new RequestItem(
                createdDate: null,
                project: _jamaProjectId,
                itemType: jamaItemType.Id,
                sortOrder: 0,
                location: requestLocation,
                fields: fields);
            // The new item inherits its parent's ChildItemType. A parent that is not a JamaItem
            // makes the cast throw, which the catch logs and rethrows.
            request.ChildItemType = ((JamaItem)parentItem).ChildItemType;
            // Overrides the 0 passed to the constructor with the task's sort position.
            request.SortOrder = sortOrder;
            var response = await _jamaRestClient.PostItemAsync(request, cancellationToken);
            if (response.IsSuccess)
            {
                // The guid is mapped before the reload, so the mapping exists even if
                // LoadItemByIdAsync throws afterwards.
                readerData.MapExternalIdToEaGuid(response.Item, classifierEaGuid);
                var item = await LoadItemByIdAsync(response.Item, cancellationToken, true);
                var jamaItem = (JamaItem)item!;
                // Make the created item available internally.
                _itemsById = _itemsById.SetItem(jamaItem.Id, jamaItem);
                // Both caches are replaced with the results of SetItem, so later creates can use
                // this item as their parent.
                _itemsByKey = _itemsByKey.SetItem(jamaItem.Key, jamaItem);

                foreach (var message in fieldValueHandler.FieldWarnings)
                {
                    AddSyncResult(new SyncItemResult<int>(jamaItem.Id, classifierEaGuid, jamaItem.Name, itemTypeAsString, message, SyncOperation.Update, SyncResult.Warning));
                }

                // A failed EA link only adds a warning. The success result below is still
                // recorded.
                if (!await CreateEALinkAsync(response.Item, classifierEaGuid, cancellationToken))
                {
                    AddSyncResult(new SyncItemResult<int>(jamaItem.Id, classifierEaGuid, jamaItem.Name, itemTypeAsString, "Link not created.", SyncOperation.Update, SyncResult.Warning));
                }

                AddSyncResult(new SyncItemResult<int>(jamaItem.Id, classifierEaGuid, jamaItem.Name, itemTypeAsString, SyncOperation.Update, SyncResult.Success));
                return jamaItem;
            }

            _logger.Warn($"CreateJamaItemAsync({classifierEaGuid}, {parentEaGuid}, {itemTypeAsString}, {eaItemType}) - cannot create jama item on server - response state '{response.State}': {response.ErrorMessage}");
            // This error result has no Jama id, since the server did not create one.
            AddSyncResult(new SyncItemResult<int>(classifierEaGuid, itemTypeAsString, $"'{response.State}': {response.ErrorMessage} ({classifierEaGuid})", SyncOperation.Update, SyncResult.Error));
        }
        catch (Exception exception)
        {
            _logger.Error(exception, $"CreateJamaItemAsync({classifierEaGuid}, {parentEaGuid}, {itemTypeAsString}, {eaItemType}) - error creating item.");
            // Rethrows after logging, so the exception reaches ExecuteCreateTaskAsync, which does
            // not catch it.
            throw;
        }

        // Reached only after a failed POST. ExecuteCreateTaskAsync turns this null into -1.
        return null;
    }

    private async Task SetTargetAndSourceOnRelationsAsync(IEnumerable<JamaItemRelation> relations, JamaApiBaseConnector connector, CancellationToken cancellationToken, DataStatisticsHandler? dataStatisticsHandler)
    {
        var processedRelations = 0;
        // With no relations the loop never runs, so the percentage division below never sees a
        // zero total.
        var totalRelations = relations.Count();
        var sw = Stopwatch.StartNew();
        foreach (var relation in relations)
        {
            Interlocked.Increment(ref processedRelations);
            // Integer division: after 3 of 8 relations this gives 300 / 8 = 37.
            var percentage = processedRelations * 100 / totalRelations;
            // Reversing happens before the keys are parsed, so for these relationship types the
            // swapped ends decide source and target below.
            if (ReversedLinks != null && ReversedLinks.Contains(relation.RelationshipTypeName))
            {
                _logger.Info($"Reverting: {relation}");
                relation.ExchangeEnds();
            }

            _logger.Info($"SetTargetAndSourceOnRelationsAsync() - {processedRelations} relations processed ({percentage}% , {sw.Elapsed.TotalSeconds:0}s).");
            // If either key is not an integer, the relation gets only a warning and is neither
            // ignored nor attached.
            if (int.TryParse(relation.SourceKey, out var sourceKeyAsInt) && int.TryParse(relation.TargetKey, out var targetKeyAsInt))
            {
                IItem<int>? source = null;
                IItem<int>? target = null;

                // The && short-circuits, so when the source is cached the target is not looked up
                // here and is fetched below. For example, with source 12 cached and target 40 not,
                // 40 is loaded from the server. The relation is ignored only when neither end is
                // cached.
                if (!_itemsById.TryGetValue(sourceKeyAsInt, out source) && !_itemsById.TryGetValue(targetKeyAsInt, out target))
                {
                    relation.Ignore();
                    _logger.Info($"SetTargetAndSourceOnRelationsAsync() - relation '{relation.RelationshipTypeName}' is ignored (source {sourceKeyAsInt} and target {targetKeyAsInt} item not loaded).");
                    continue;
                }

                // Only the missing end is fetched, passing false to LoadItemByIdAsync where the
                // create path passes true.
                source ??= await LoadItemByIdAsync(sourceKeyAsInt, cancellationToken, false);
                target ??= await LoadItemByIdAsync(targetKeyAsInt, cancellationToken, false);
                relation.Source = source;
                relation.Target = target;
                if (relation.Source != null && relation.Target != null)
                {
                    // The relation is attached only to its source item, and only when both ends
                    // were found.
                    source?.AddRelation(relation);
                }
                else
                {
                    _logger.Warn($"SetTargetAndSourceOnRelationsAsync() . source or target item not found for relation. Name: {relation.RelationshipTypeName}, SourceKey: {relation.SourceKey}, TargetKey: {relation.TargetKey}");
                }
            }
            else
            {
                _logger.Warn($"SetTargetAndSourceOnRelationsAsync() . SourceKey '{relation.SourceKey}' or TargetKey '{relation.TargetKey}' item not found for relation. Name: {relation.RelationshipTypeName}");
            }
        }
    }
}

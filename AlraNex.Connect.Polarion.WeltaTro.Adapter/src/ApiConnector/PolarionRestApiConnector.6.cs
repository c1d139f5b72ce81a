/*
 * Handles the update, lookup and insert side of a Polarion REST connector, using state shared
 * across the class: the `_itemTypesById` and `_itemsByKey` lookups, `_patchBatch`, `_bulkInserter`
 * and the REST client `_polarionApiConnector`. A property write is turned into a patch and queued
 * in the shared batch, and any failure is recorded through `AddSyncResult` rather than thrown. The
 * guid lookup parses a reference string, queries by the `ea_guid` field and reduces the outcome to
 * a single key or an empty string. Bulk insertion first converts each work item, maps its
 * `ea_guid` to the new key and queues the matching write task, then makes one bulk insert call.
 */
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Configuration;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.ModelVisitors;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Utils;
using AlraNex.Connect.Common.IO;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Threading;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.Components.Utils;
using AlraNex.Connect.Polarion.Utils;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Contracts;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Extensions;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Utils;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using Nito.AsyncEx.Coordination;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;
using ApiItemType = AlraNex.Connect.Common.ApiConnector.ItemType;
using MelteBex.WeltaTro;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

#pragma warning disable S3881 // Implementing IDisposable correctly doesn't make sense in this case, there are no unmanaged resources to dispose.
public partial class PolarionRestApiConnector(
    BaseUri baseUri,
    PolarionSettings polarionSettings,
    PolarionSortOptions polarionSortOptions,
    ISyncStorage syncLog,
    IFileRepository userDataRepository,
    ILinkRoleProviderAdapter? linkRoleProviderAdapter = null,
    IProxyOptions? proxyOptions = null) : PolarionApiConnector<EnumOption>(
    baseUri,
    polarionSettings,
    polarionSortOptions,
    syncLog,
    userDataRepository, linkRoleProviderAdapter, proxyOptions)
    , IPolarionApiConnector
{
#pragma warning restore S3881
    private async Task UpdateItemPropertiesAsync(IPropertyWriteTask writeTask, string externalId)
    {
        // The item type comes from the write task's "PolarionType" info tag; if that type is
        // unknown, an Error result is recorded and nothing is patched.
        string polarionType = writeTask.MetaInfo.GetInfoTag("PolarionType");
        if (!_itemTypesById.TryGetValue(polarionType, out var itemType))
        {
            AddSyncResult(new SyncItemResult<string>(
                externalId,
                writeTask.IntermediateObjectGuid.Id,
                polarionType,
                $"Item type '{polarionType}' not found.",
                SyncOperation.Update,
                SyncResult.Error));
            return;
        }

        // The item must exist and also be a `RestPolarionItem`; an item of any other kind is
        // reported exactly like a missing one.
        if (!_itemsByKey.TryGetValue(externalId, out var item) ||
            item is not RestPolarionItem polarionItem)
        {
            AddSyncResult(new SyncItemResult<string>(
                externalId,
                writeTask.IntermediateObjectGuid.Id,
                polarionType,
                $"Workitem with Id '{externalId}' not found.",
                SyncOperation.Update,
                SyncResult.Error));
            return;
        }

        // Properties with null values are dropped here, so they are neither written into the patch
        // nor counted below.
        List<IntermediateProperty> properties = writeTask.IntermediateProperties
            .Where(p => p.Value is not null)
            .ToList();

        // When the item has a description parser, the incoming description text is merged into it
        // and replaced by the parser's generated value. The name match ignores case and
        // `FindIndex` takes only the first match.
        if (TryGetDescriptionParsersByExternalId(item.Key, out IDescriptionParser? descriptionParser))
        {
            int descriptionIndex = properties.FindIndex(p => string.Equals(p.Name, "description", StringComparison.OrdinalIgnoreCase));
            if (descriptionIndex > -1)
            {
                IntermediateProperty descriptionProperty = properties[descriptionIndex];
                descriptionParser!.UpdateDescriptionText(descriptionProperty.Value);
                properties[descriptionIndex] = descriptionProperty.WithValue(descriptionParser.GenerateDescriptionValue());
            }
        }

        // Two properties whose names differ only by case make `ToDictionary` throw an
        // `ArgumentException`.
        Dictionary<string, string> propertyValues = properties.ToDictionary(
            p => p.Name,
            p => p.Value,
            StringComparer.OrdinalIgnoreCase);
        List<string> errors = new();
        // If every value was null, no patch is created and no result is recorded.
        if (propertyValues.Count > 0)
        {
            ItemRequest patch = _patchBatch.CreatePatch("workitems", (KeyWorkItem)polarionItem.Key);
            // The patch is queued in the shared batch only when `TryFillPatch` succeeds, but every
            // message it collected is still reported below as its own Error result. That holds
            // even when the patch was queued.
            if (TryFillPatch(patch, properties, itemType, errors, polarionItem))
            {
                _patchBatch.AddPatch(patch);
            }

            foreach (string error in errors)
            {
                AddSyncResult(new SyncItemResult<string>(
                    polarionItem.Id,
                    writeTask.IntermediateObjectGuid.Id,
                    polarionItem.Name,
                    itemType.Name,
                    error,
                    SyncOperation.Update,
                    SyncResult.Error));
            }
        }
    }

    public async Task<Result<HashSet<string>>> GetSupportedLinkRoleIdsAsync(CancellationToken ct = default)
    {
        // Link roles are read for the root project (`RootId`); a failure is logged and its message
        // is returned inside an Error result.
        OperationResultList<EnumOption> linkRolesResult = await _polarionApiConnector.GetLinkRolesAsync(RootId, ct);

        if (!linkRolesResult.IsSuccess)
        {
            _logger.Error($"GetAllLinkRolesAsync() - error: {linkRolesResult.ErrorMessage}");
            return Result<HashSet<string>>.Error(linkRolesResult.ErrorMessage);
        }

        // Role ids are collected into a set, so duplicate ids appear only once.
        return Result<HashSet<string>>.Ok(linkRolesResult.Items.Select(it => it.Id).ToHashSet());
    }

    public async Task<string?> FindItemExternalIdByGuidAsync(string? eaGuid, bool throwOnError = false, CancellationToken ct = default)
    {
        _logger.Info($"FindItemExternalIdByGuidAsync({eaGuid}, {throwOnError}) - entering...");
        // The input is split into guid, project id and item type id. Input that cannot be parsed
        // returns an empty string without querying.
        if (!ReferenceTargetExternalGuid.TryParse(
            eaGuid,
            out string? guid,
            out string? projectId,
            out string? itemTypeId))
        {
            return string.Empty;
        }

        // A reference without a project falls back to `RootId`.
        if (string.IsNullOrEmpty(projectId))
        {
            projectId = RootId;
        }

        try
        {
            // Search the workitem with the ea_guid is equal to the guid
            OperationResultList<WorkItem> result = await _polarionApiConnector.GetWorkItemsByEAGuidAsync(projectId, guid!, itemTypeId!, ct);
            // A failed query throws only when `throwOnError` is set. Otherwise it falls through
            // with an empty key, because the success check below is false.
            if (result.State == OperationResultState.Failed && throwOnError)
            {
                throw new ApiConnectorException(result.ErrorMessage);
            }

            // Results: an empty string when nothing matches, on failure or on ambiguity. The key
            // is returned when exactly one work item matches, and null if that item's key has no
            // value.
            string? key = string.Empty;
            if (result.State == OperationResultState.Success &&
                result.Items.Any())
            {
                // Two or more matches, for example two work items sharing one `ea_guid`, are
                // logged with all their keys. The method then throws or returns an empty string,
                // depending on `throwOnError`.
                if (result.Items.Length > 1)
                {
                    _logger.Warn($"FindItemExternalIdByGuidAsync({eaGuid}, {throwOnError}) - found several workitems with same ea_guid: {string.Join(", ", result.Items.Select(wi => (string)wi.Key))}");
                    if (throwOnError)
                    {
                        throw new ApiConnectorException($"{result.Count} workitems with same ea_guid '{guid}' found (project: '{projectId}')");
                    }

                    return string.Empty;
                }

                KeyWorkItem? firstKey = result.Items.FirstOrDefault()?.Key;
                key = firstKey.HasValue ? (string)firstKey.Value : null;
                _logger.Info($"FindItemExternalIdByGuidAsync({eaGuid}, {throwOnError}) - found key: {key}.");
            }

            return key;
        }
        catch (Exception ex)
        {
            // Every exception lands here, including the `ApiConnectorException`s thrown above;
            // each is logged as a warning and rethrown only when `throwOnError` is set.
            _logger.Warn(ex, $"FindItemExternalIdByGuidAsync({eaGuid}, {throwOnError}) - error.");
            if (throwOnError)
            {
                throw;
            }

            return string.Empty;
        }
        finally
        {
            _logger.Info($"FindItemExternalIdByGuidAsync({eaGuid}, {throwOnError}) - exit.");
        }
    }

    private async Task<RestPolarionItem> ToPolarionItemAsync(string projectId, WorkItem workItem, CancellationToken ct)
    {
        // The result is discarded; the call only makes sure the work item's type is loaded before
        // the item is built.
        await GetItemTypeAsync(workItem.Attributes.Type, ct);
        RestPolarionItem item = new(projectId, _baseUri, this, _parentLinkRoleId);

        // Field values are read first, then enum options, then post-processing, all on the same
        // new item.
        await item.ReadRestFieldValuesAsync(workItem, _polarionApiConnector, _polarionSettings.MaxDiagramWidth, ct);

        await ReadEnumOptionsAsync(projectId, item, ct);

        await PostProcessItemAsync(item, ct);
        return item;
    }

    public override async Task BulkInsertItemsAsync(
        IEnumerable<WorkItem> workItems,
        string projectId,
        CancellationToken ct,
        IReaderData<string> readerData,
        List<IWriteTask> writeTasks)
    {
        // Create the items.
        foreach (var workItem in workItems)
        {
            // Work items rejected by `CanBeInserted` are neither converted nor mapped nor queued.
            if (!CanBeInserted(workItem))
            {
                continue;
            }

            // Conversion happens before the `ea_guid` check, so a work item without that field is
            // still converted but not mapped or queued.
            RestPolarionItem polarionItem = await ToPolarionItemAsync(projectId, workItem, ct);

            if (!workItem.Attributes.CustomFields.ContainsKey("ea_guid"))
            {
                continue;
            }

            // The `ea_guid` custom field is read as a JSON string and mapped to the converted
            // item's key, linking the external id back to its source guid.
            string? eaGuid = workItem.Attributes.CustomFields["ea_guid"].GetString();
            await readerData.MapExternalIdToEaGuidAsync(
                externalItemId: polarionItem.Key,
                eaGuid: eaGuid!);

            // The first write task whose intermediate object id equals the `ea_guid` is queued;
            // with no match the item is skipped.
            var writeTask = writeTasks.FirstOrDefault(wt => wt.IntermediateObjectGuid.Id == eaGuid);

            if (writeTask is null)
            {
                continue;
            }

            await _bulkInserter.AddItemAsync(writeTask, ct);
        }

        // The final bulk insert receives the whole `workItems` sequence, including the entries
        // skipped in the loop above.
        await _bulkInserter.BulkInsertItemsAsync(workItems, ct).ConfigureAwait(false);
    }
}

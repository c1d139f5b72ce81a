/*
 * Carries out two kinds of write tasks against Polarion through the REST client: refreshing a
 * diagram image embedded in a work item's description, and handling the deletion of a synced item.
 * The image update maps the task's intermediate id to a Polarion id and checks the item type and
 * the cached work item. It uploads the image as an attachment only when the per-item description
 * parser reports a new hash, then patches the description only if the parser's HTML changed.
 * Description parsers are cached per Polarion id, so later tasks for the same item reuse the same
 * parser state. Deletion sends no delete request: it either records the item for a recycle-bin
 * warning, or re-parents it under a configured obsolete-items work item.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Authentication;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Description;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Settings;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Client;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
    public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>, IPolarionApiConnector
    {
        #region ExecuteUpdateTasks
        /// <summary>
        /// A missing id mapping throws, an unknown type or missing cached work item is recorded as
        /// a failed sync result, and a missing image file or failed upload only logs and returns;
        /// in every case the finally block logs the elapsed time.
        /// </summary>
        protected override async Task ExecuteDiagramImageUpdateAsync(IReaderData<string> readerData, IWriteTask task, CancellationToken cancellationToken)
        {
            _logger.Info($"{nameof(ExecuteDiagramImageUpdateAsync)}() - entering...");
            var sw = Stopwatch.StartNew();

            try
            {
                // The task carries the intermediate id; the Polarion id is taken from the reader's
                // internal-to-external map.
                if (!readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out var polarionObjectId))
                    throw new ApiConnectorException($"Diagram item with id '{task.IntermediateObjectGuid.Id}' not found.");

                // The item type comes from the task's meta info tag and must be a key of
                // _itemTypesById.
                var polarionType = task.MetaInfo.GetInfoTag("PolarionType");
                if (!_itemTypesById.TryGetValue(polarionType, out var workitemType))
                {
                    AddSyncResult(new SyncItemResult<string>(polarionObjectId, task.IntermediateObjectGuid.Id, polarionType, $"Item type '{polarionType}' not found.",
                                                             SyncOperation.Update, SyncResult.Failure));
                    return;
                }

                // Only cached items of type RestPolarionItem can be updated; a cached item of any
                // other type is reported the same way as a missing one.
                if (!_itemsByKey.TryGetValue(polarionObjectId, out var item) || item is not RestPolarionItem workitem)
                {
                    AddSyncResult(new SyncItemResult<string>(polarionObjectId, task.IntermediateObjectGuid.Id, polarionType, $"Workitem with Id {polarionObjectId}' not found.",
                                                             SyncOperation.Update, SyncResult.Failure));
                    return;
                }

                var diagram = _diagramImageService.GetImage(task.IntermediateObjectGuid.Id);
                // Without an image file there is nothing to upload, so the task ends with a
                // warning and adds no sync result.
                if (!diagram.FileExists)
                {
                    _logger.Warn($"{nameof(ExecuteDiagramImageUpdateAsync)}() - Diagram image file '{diagram.FilePath}' not found for workitem id '{polarionObjectId}' - no image uploaded.");
                    return;
                }

                // The image name comes from the first intermediate property whose key contains the
                // full-name field name, falling back to the work item's name when no property
                // matches or its value is null.
                var name = task.GetIntermediateProperties().FirstOrDefault(p => 
                     p.Key.Contains(PolarionRestClient.FieldNameDiagramImageFullName)).Value
                ?? workitem.Name;

                var description = task.GetIntermediateProperties().FirstOrDefault(p 
                    => p.Key.Contains(PolarionRestClient.FieldNameDescription)).Value;

                // The last-changed date is the value of the first property whose key contains the
                // last-changed field name, converted with ToDate.
                var date = task.GetIntermediateProperties().FirstOrDefault(p 
                            => p.Key.Contains(PolarionRestClient.FieldNameDiagramImageLastChanged)).Value.ToDate();

                // A parser created here is seeded with the task's description, or an empty string,
                // and cached under the Polarion id, so later image tasks for the same item build
                // on its state.
                if (!TryGetDescriptionParsersByExternalId(polarionObjectId, out var parser))
                {
                    parser = new PolarionDescriptionParser(_polarionSettings.MaxDiagramWidth);
                    parser.UpdateDescriptionText(description ?? "");
                    AddDescriptionParsersByExternalId(polarionObjectId, parser);
                }

                // With no description in the task, the parser's current text is used, so the value
                // passed to UpdateDescriptionText below is never null.
                description ??= parser.DescriptionText;

                var htmlUpdated = false;
                var aAttachmentItem = (AttachmentItem) null;
                // The upload is skipped when the parser already holds this image hash, so
                // unchanged images are not sent again.
                if (parser.IsHashDifferent(diagram.Hash))
                {
                    _logger.Debug(
                        $"Create/update attachment of diagram image '{diagram.DiagramGuid}' for Item '{polarionObjectId}");

                    (int width, int height) = GetImageSize(diagram.FilePath);

                    // Add or update attachment
                    var operationResult =
                        await _client.AddOrUpdateDiagramAsync(polarionObjectId,
                                                              diagram,
                                                              cancellationToken);

                    // An upload error ends the task before CreateUpdateAttachment is called, so
                    // the description is not changed for an image that failed to upload.
                    if (operationResult.State == OperationResultState.Error)
                    {
                        _logger.Error($"{nameof(ExecuteDiagramImageUpdateAsync)}() - Error adding/updating attachment: {operationResult.ErrorMessage}");
                        return;
                    }

                    aAttachmentItem = operationResult.Item;

                    // The size read from the image file is handed to the parser; the compound OR
                    // keeps htmlUpdated true once any step reports a change.
                    htmlUpdated |= parser.SetImageSize(width, height);
                }

                // When no upload happened because the hash was unchanged, the existing attachment
                // is searched for so its id can still be written into the description.
                if (aAttachmentItem is null)
                {
                    // search for existing diagram attachment
                    aAttachmentItem = await GetDiagramAttachmentAsync(polarionObjectId, diagram.DiagramGuid,
                                                                      cancellationToken);
                }

                // An empty string is passed as the attachment id when neither the upload nor the
                // search returned an attachment with an id.
                htmlUpdated |= parser.CreateUpdateAttachment(diagram.DiagramGuid, date,
                                                             diagram.Hash, name, aAttachmentItem?.Attributes?.Id ?? "",
                                                             Path.GetExtension(diagram.FilePath));

                // if image did change OR description text did change update description of WorkItem in Polarion!
                htmlUpdated |= parser.UpdateDescriptionText(description);

                // Only the description field is patched; SetFieldValue decides whether the value
                // goes into the request, and the PATCH is sent only when it returns true.
                if (htmlUpdated)
                {
                    // This list starts empty and is not read again in this method after
                    // SetFieldValue.
                    List<string> sectionIds = new();

                    var parts = _requestBuilder.AddPatch("workitems", polarionObjectId);
                    _logger.Debug($"Updating Description of Item '{polarionObjectId}'");
                    if (SetFieldValue(parts, "description",
                        parser.GenerateDescriptionValue(), workitemType, sectionIds, workitem))
                        await _client.PatchWorkItemAsync(polarionObjectId, parts, cancellationToken);
                }
            }
            finally
            {
                _logger.Info($"{nameof(ExecuteDiagramImageUpdateAsync)}() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
            }
        }

        /// <summary>
        /// The mode is chosen in order: with a document configured the item is only recorded, with
        /// obsolete items disabled nothing happens, and otherwise the item is found by its GUID and
        /// re-parented under the obsolete-items work item.
        /// </summary>
        protected override async Task ExecuteDeleteTaskAsync(IReaderData<string> readerData, IWriteTask task, CancellationToken cancellationToken)
        {
            // In document mode the Polarion key of the cached item is only added to
            // _warnShowRBItems; no request is sent to Polarion.
            if (_polarionSettings.DocumentSetting.IsConfigured)
            {
                // a document already contains the item and can therefore not be deleted
                if (!readerData.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out var polarionObjectId))
                {
                    _logger.Error(
                        $"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Id of the polarion item to delete {task.IntermediateObjectGuid.Id} not found.");
                    return;
                }

                if (_itemsByKey.TryGetValue(polarionObjectId, out var item))
                {
                    if (item is RestPolarionItem polarionItem)
                    {
                        _logger.Info($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - move item to document recylce bin");

                        _warnShowRBItems.Add(polarionItem.PolarionKey);

                        return;
                    }
                }

                // Reached both when the id has no cache entry and when the cached item is not a
                // RestPolarionItem.
                _logger.Error(
                    $"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Id of the polarion item to delete {task.IntermediateObjectGuid.Id} not found.");
                return;
            }

            if (!_polarionSettings.IsObsoleteItemsEnabled)
            {
                _logger.Debug($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - IsObsoleteItemsEnabled is false");
                return;
            }

            // ObsoleteItemsServerUri is used as the work item key of the obsolete-items container;
            // if that item cannot be fetched, the delete is skipped.
            var keyWorkItem = _polarionSettings.ObsoleteItemsServerUri;
            var obsoleteItem = await _client.GetWorkItemByKeyAsync(keyWorkItem, cancellationToken: cancellationToken);
            if (!obsoleteItem.IsSuccess)
            {
                _logger.Debug($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Obsolete items object with URI '{_polarionSettings.ObsoleteItemsServerUri}' not found!");
                return;
            }

            // The mapped id is not used below, but the task is processed only when the reader data
            // holds a mapping for it.
            if (!readerData.InternalToExternalIds.ContainsKey(task.IntermediateObjectGuid.Id))
            {
                _logger.Error(
                    $"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Id of the polarion item to delete {task.IntermediateObjectGuid.Id} not found.");
                return;
            }

            //find item in Polarion by given guid
            var operation =
                await _client.GetWorkItemsByEAGuidAsync(_polarionSettings.ExternalId,
                                                        task.IntermediateObjectGuid.Id, "", cancellationToken);
            // The search matches the intermediate id against the external-id field named in the
            // settings; exactly one hit is required, and zero or several hits only log a warning.
            if (!operation.IsSuccess)
            {
                _logger.Warn($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Error happened searching for ea_guid '{task.IntermediateObjectGuid.Id}': {operation.ErrorMessage}");
                return;
            }

            if (operation.Count == 0)
            {
                _logger.Warn($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - No workitem found for ea_guid '{task.IntermediateObjectGuid.Id}'");
                return;
            }

            if (operation.Count > 1)
            {
                _logger.Warn($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - More than one workitem found ({operation.Count}) for ea_guid '{task.IntermediateObjectGuid.Id}'");
                return;
            }

            var workItem = operation.Items.FirstOrDefault();

            // The key is recorded before the child and link checks, so it is recorded even when
            // the item ends up not being moved.
            _warnShowRBItems.Add(workItem.Key);

            // Child items are checked using the intermediate id, the key and the title before any
            // move.
            await ValidateChildItemsAsync(task.IntermediateObjectGuid.Id, workItem.Key, workItem.Attributes.Title);

            // An item with no linked work items, or with any link accepted by IsExcludedLink, is
            // left where it is.
            if (workItem.Relationships.LinkedWorkItems == null ||
                workItem.Relationships.LinkedWorkItems.Data.Any(IsExcludedLink))
                return;

            // Among the links with the obsolete link role, one that points at the obsolete
            // container means the item was already moved there.
            if (workItem.Relationships.LinkedWorkItems.Data
                        .Where(x => x.Role == _polarionSettings.ObsoleteLinkRoleId)
                        .ToList()
                        .Any(x => IsLinkedToWorkItem(x, obsoleteItem.Item.Key)))
            {
                _logger.Debug($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Item {task.IntermediateObjectGuid.Id} already located in Obsolete Items folder.");
                return;
            }

            //move workitem to parent objectType with Obsoltes
            var success = await SetNewParentAsync(workItem.Key, obsoleteItem.Item.Key, cancellationToken);
            // Only a successful re-parent is logged here; a false result returns without a
            // message.
            if (success)
                _logger.Debug($"{nameof(ExecuteDeleteTaskAsync)}({task.IntermediateObjectGuid.Id}) - Item {task.IntermediateObjectGuid.Id} moved to Obsolete Items folder.");

        }
        #endregion
    }
}

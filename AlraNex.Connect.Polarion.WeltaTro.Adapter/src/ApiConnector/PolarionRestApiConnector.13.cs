/*
 * Writes the intermediate references of each write task to the Polarion server as links or parent
 * changes. For each work package the references go through FilterDuplicateReferences and are
 * sorted by SourceMultiplicitySortOrder. Each one is resolved to a server source and target item,
 * then either removes a link, sets a parent, is rejected, or adds a link. The items held in the
 * connector (including their cached relations) and the reader's internal-to-external id map are
 * shared by every step. A failure on one reference is logged and stored as a sync result, and the
 * loop goes on with the next reference.
 */
#nullable disable
namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Authentication;
using AlraNex.Connect.Common.Authentication.Interfaces;
using AlraNex.Connect.Common.Filters;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.Utils;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Authenticators;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Utils;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Validation;
using MelteBex.WeltaTro.AdapterServices;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using NLog;
using System.Diagnostics;
using ConnectorProgress = AlraNex.Connect.Common.Connector.Contract.ConnectorProgress;
using ConnectorProgressScope = AlraNex.Connect.Common.Connector.Contract.ConnectorProgressScope;

/// <summary>
/// ApiConnector that connects to a polarion rest api.
/// </summary>
public partial class PolarionRestApiConnector : PolarionApiConnector<EnumOption>
{
    /// <summary>
    /// The workPackages sequence is enumerated twice, once to count references for progress and
    /// once to process them.
    /// </summary>
    private async Task SyncReferencesAsync(IEnumerable<IWriteTask> workPackages, IReaderData<string> readerData, CancellationToken cancellationToken)
    {
        var sw = Stopwatch.StartNew();
        try
        {
            _logger.Info("SyncReferencesAsync() - entering...");
            await _connectorProgress.PauseAsync(cancellationToken);

            // The total is counted before duplicate filtering, so the progress scope is sized for
            // every reference, including those that filtering later drops.
            var referencesCount = workPackages.SelectMany(x => x.IntermediateReferences).Count();
            using var progressScope = _connectorProgress.CreateScope("References", referencesCount);
            foreach (var workPackage in workPackages)
            {
                foreach (var reference in workPackage.IntermediateReferences.FilterDuplicateReferences().OrderBy(r => r.SourceMultiplicitySortOrder))
                {
                    // Cancellation is checked outside the per-reference try, so the exception
                    // leaves the method instead of becoming a sync result; the finally block still
                    // logs the exit.
                    cancellationToken.ThrowIfCancellationRequested();

                    // The link role (LinkField) and whether this reference removes a link
                    // (IsRemove) are both read from this value built from the group name.
                    var link = new ReferenceGroupName(string.Empty, reference.GroupName);
                    // This starts as the internal id and is replaced by the server item's name
                    // once the source loads, so the catch message shows the most readable id
                    // reached.
                    var sourceId = reference.Source.Id;
                    try
                    {
                        // Progress advances before any work, so skipped and failed references
                        // still count toward the scope total.
                        progressScope.IncreaseProgress();
                        if (readerData.InternalToExternalIds.TryGetValue(reference.Source.Id, out var srcExternalKey))
                        {
                            var srcItem = (RestPolarionItem)await GetItemByKeyAsync(srcExternalKey, cancellationToken);
                            sourceId = srcItem.Name;

                            // Target resolution falls through in order: an id that already is an
                            // OsTyp key is used as is, else ItemApiMap maps it, else a GUID lookup
                            // runs, and for removals only the source's first relation with the
                            // same role is used.
                            var trgExternalKey = KeyUtility.IsKey(UriPartType.OsTyp, reference.Target.Id)
                                ? reference.Target.Id
                                : ItemApiMap(readerData, reference.Target.Id);

                            if (string.IsNullOrEmpty(trgExternalKey))
                            {
                                trgExternalKey = await FindItemExternalIdByGuidAsync(reference.Target.Id, cancellationToken, true);
                            }

                            if (string.IsNullOrEmpty(trgExternalKey) && link.IsRemove)
                            {
                                // A link being removed may point to an item the reader no longer
                                // knows, so the existing relation on the server source supplies
                                // the target key.
                                trgExternalKey = srcItem.Relations.FirstOrDefault(e => e.Role == link.LinkField)?.TargetKey;
                            }

                            if (string.IsNullOrEmpty(trgExternalKey))
                            {
                                _logger.Warn($"SyncReferencesAsync() - Target item '{reference.Target.Id}' not found (source: {reference.Source.Id}, linkrole: {reference.GroupName}). If target item was previously imported to EA we can ignore this warning.");
                                continue;
                            }

                            // Owner references get special handling by command type first; cases
                            // that do not continue here fall through to the general root check and
                            // parent logic below.
                            if (link.LinkField == "Owner")
                            {
                                if (workPackage.CommandType == TaskType.Update)
                                {
                                    if (trgExternalKey.Equals(RootItem.Key))
                                    {
                                        // An updated item whose owner is the project root is only
                                        // updated; no parent link is written.
                                        await _polarionItemUpdater
                                            .UpdateItemAsync(workPackage, srcItem.Key, trgExternalKey, cancellationToken);
                                        continue;
                                    }
                                }
                                else if (workPackage.CommandType == TaskType.CreateWithId ||
                                            workPackage.CommandType == TaskType.Create)
                                {
                                    if (trgExternalKey.Equals(RootItem.Key))
                                    {
                                        // A newly created item placed directly under the root has
                                        // its links to every real parent removed, skipping the
                                        // dummy root id.
                                        var parentKeys = srcItem.ParentKeys
                                            .Where(parent => parent != TreeMetaData.DummyRootExternalId);
                                        foreach (var parentKey in parentKeys)
                                        {
                                            await RemoveWorkItemLinksAsync(srcItem.Key, parentKey, _parentLinkRoleId, cancellationToken);
                                        }
                                        continue;
                                    }
                                }
                                else if (workPackage.CommandType == TaskType.Move)
                                {
                                    // The TryGetValue check above already found this key, so the
                                    // indexer lookup finds it too.
                                    var externalIdOfSourceItem = readerData.InternalToExternalIds[reference.Source.Id];
                                    // if the workitem is in the exclusion list
                                    if (_excludedWorkItems.Contains(externalIdOfSourceItem))
                                    {
                                        continue;
                                    }

                                    // if the workitem is the root item
                                    if (externalIdOfSourceItem.Equals(RootItem.Key))
                                    {
                                        continue;
                                    }
                                }
                            }

                            // Any reference still pointing at the project root after the Owner
                            // cases is reported as an error, since a link to the project itself is
                            // not made.
                            if (trgExternalKey.Equals(RootItem.Key))
                            {
                                var message = $"Cannot create reference '{reference.GroupName}' between item '{srcItem.Id}' ({srcItem.ItemType?.Name} '{srcItem.Name}') and project '{RootId}' ({RootItem.Identifier.Id}).";
                                AddSyncResult(new SyncItemResult<string>(srcItem.Id, srcItem.Identifier.Id, srcItem.Name, srcItem.ItemType?.Name, message, SyncOperation.Undefined, SyncResult.Error));
                                continue;
                            }

                            RestPolarionItem trgItem = null;
                            if (!string.IsNullOrEmpty(trgExternalKey))
                            {
                                trgItem = (RestPolarionItem)await GetItemByKeyAsync(trgExternalKey, cancellationToken);
                            }

                            // If the external key did not yield an item, the target's own internal
                            // id is tried through the reader's id map.
                            if (trgItem == null && readerData.InternalToExternalIds.TryGetValue(reference.Target.Id, out var trgIntKey))
                            {
                                trgItem = (RestPolarionItem)await GetItemByKeyAsync(trgIntKey, cancellationToken);
                            }

                            if (trgItem == null)
                            {
                                _logger.Error($"SyncReferencesAsync() - Target item not found: {reference}");
                                // A missing target counts as a warning; the operation is Undefined
                                // for removals and InsertNew for additions.
                                var operation = link.IsRemove ? SyncOperation.Undefined : SyncOperation.InsertNew;
                                AddSyncResult(new SyncItemResult<string>("", "reference", $"Cannot find server target item '{reference.Target}' (source: '{reference.Source}', role: '{reference.GroupName}').", operation, SyncResult.Warning));
                                continue;
                            }

                            if (link.IsRemove)
                            {
                                _logger.Trace($"SyncReferencesAsync() - removing link - source:{srcItem.Key} target:{trgItem.Key} type:{link.LinkField}");
                                // The cached relation is dropped only when the server removal
                                // succeeds, which keeps srcItem.Relations matching the server.
                                var result = await _reqIfReader.RemoveLinkAsync(new KeyLink(srcItem.PolarionKey, trgItem.PolarionKey, link.LinkField));
                                if (result.State == OperationResultState.Succeeded)
                                {
                                    srcItem.RemoveRelation(srcItem.Key, trgItem.Key, link.LinkField);
                                }
                                continue;
                            }

                            if (link.LinkField == "Owner")
                            {
                                // Setting the parent locally first lets SetItemIdValues recompute
                                // ids from the new hierarchy before the update is sent.
                                srcItem.SetParent(trgItem);
                                srcItem.SetItemIdValues(RootItem, this._itemsByKey);
                                await _polarionItemUpdater
                                    .UpdateItemAsync(workPackage, srcItem.Key, trgItem.Key, cancellationToken);
                                var documentKey = srcItem.AttachedToDocument;
                                // A server parent link is written only when no document
                                // configuration exists or the item has no valid attached document.
                                if (!_documentConfiguration.IsConfigured || !documentKey.IsValid)
                                {
                                    // CancellationToken.None means the caller's token cannot
                                    // interrupt this call after the local update has been sent.
                                    await _reqIfReader.SetWorkitemParentAsync(srcItem.Key, trgItem.Key, this._parentLinkRoleId, CancellationToken.None);
                                }
                            }
                            else if (_parentLinkRoleId == link.LinkField)
                            {
                                // The parent link role is reserved for document hierarchy, so a
                                // plain reference using it is turned into a warning instead of a
                                // link.
                                var documentKey = new KeyLink(srcItem.PolarionKey, trgItem.PolarionKey, link.LinkField);

                                AddSyncResult(new SyncItemResult<string>("", "reference", $"Cannot create link '{documentKey.Role}' between '{documentKey.Source}' and '{documentKey.Target}' because '{documentKey.Role}' is only allowed for document hierarchy structure.", SyncOperation.Undefined, SyncResult.Warning));
                                continue;
                            }
                            else
                            {
                                // The link is added only when no cached relation already has the
                                // same target and link role, so repeated runs do not send
                                // duplicate links.
                                if (!srcItem.Relations.Any(e => e.TargetKey == trgItem.Key && e.LinkRole == link.LinkField))
                                {
                                    var result = await _reqIfReader.AddLinkAsync(new KeyLink(srcItem.PolarionKey, trgItem.PolarionKey, link.LinkField));
                                    _logger.Trace($"SyncReferencesAsync() - link workitem: source:{srcItem.Key} target:{trgItem.Key} type:{link.LinkField} - added: {result.State}");
                                    if (result.State == OperationResultState.Succeeded)
                                    {
                                        // Source and target are fetched again by key so the cached
                                        // relation refers to the connector's held item instances.
                                        var relation = new ItemRelation<string>(srcItem.Key, trgItem.Key, false, link.LinkField)
                                        {
                                            Source = await GetItemByKeyAsync(srcItem.Key, cancellationToken),
                                            Target = await GetItemByKeyAsync(trgItem.Key, cancellationToken)
                                        };
                                        srcItem.AddRelation(relation);
                                    }
                                }
                            }
                        }
                        else
                        {
                            _logger.Warn("SyncReferencesAsync() - reference.Source.Id " + reference.Source.Id + " cannot be mapped to external id.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message uses sourceId, which holds the item name when the source
                        // loaded and the internal id otherwise.
                        var message = $"Error syncing reference between '{sourceId}' ('{reference.Source.Id}')->'{reference.Target.Id}' ({reference.GroupName}): {ex.Message}";
                        _logger.Error(message);
                        AddSyncResult(new SyncItemResult<string>("", "reference", message, SyncOperation.Undefined, SyncResult.Error));
                    }
                }
            }
        }
        finally
        {
            // Elapsed time is logged on every exit, including cancellation and exceptions that
            // escape the loop.
            _logger.Info($"SyncReferencesAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }
}

/*
 * Pushes reference links from work items to Jama as relations, then hands sort order and hierarchy
 * sync to a separate service. SyncReferencesAsync walks each work item's untyped intermediate
 * references in link-position order, resolves both ends through the reader data, and removes or
 * adds a link as the group name directs. Each added link is also recorded in the connector's
 * shared _relations and on the source item, so later lookups see it. Per-reference errors are
 * logged and recorded as failed sync results. Entries collected into the shared failure list make
 * the method throw once all references are done.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.AttributeMapping;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Reader;
using MelteBex.WeltaTro.Contracts;
using System.Diagnostics;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector : JamaApiBaseConnector
{
    /// <summary>
    /// Cancellation is checked once per reference, outside the per-reference try block, so it stops
    /// the whole run rather than being logged as a reference failure.
    /// </summary>
    private async Task SyncReferencesAsync(IEnumerable<IWriteTask> items, IReaderData<int> source, CancellationToken token)
    {
        _logger.Info("SyncReferencesAsync() - entering...");

        var sw = Stopwatch.StartNew();
        try
        {
            await _connectorProgress.PauseAsync(token);

            var progressCount = items.Select(i => i.IntermediateReferences).Count();
            using var progress = _connectorProgress.CreateScope("References", progressCount, false);

            var newRelations = new List<(JamaRelation typeId, string sourceId)>();

            foreach (var workItem in items)
            {
                // Only references whose Type is null, empty or whitespace are handled here. They
                // run in LinkPosition order, so links are created in the order they appear in the
                // work item.
                foreach (var intermediateReference in workItem.IntermediateReferences
                             .Where(r => string.IsNullOrWhiteSpace(r.Type))
                             .OrderBy(r => r.LinkPosition))
                {
                    token.ThrowIfCancellationRequested();

                    var groupName = new ReferenceGroupName("", intermediateReference.GroupName);
                    if (groupName.IsReversed)
                    {
                        _logger.Info("SyncReferencesAsync() - Reverting: " + intermediateReference);
                    }

                    progress.IncreaseProgress();

                    // For a reversed group, source and target swap and the link field becomes the
                    // group name of the new reference. For example, A→B becomes B→A. Both the root
                    // check and the lookups below use this swapped reference.
                    var newReference = groupName.IsReversed
                        ? new IntermediateReference(intermediateReference.Target,
                            intermediateReference.Source, groupName.LinkField)
                        : intermediateReference;

                    try
                    {
                        // Links that touch the root item are skipped without a sync result.
                        if (newReference.Source.Id.Equals(RootItem.Identifier) || newReference.Target.Id.Equals(RootItem.Identifier))
                        {
                            continue;
                        }

                        // A missing source or target is only logged. No failure result is added,
                        // and the loop moves on.
                        var source1 = await GetItemByIdAsync(source, newReference.Source.Id, token);
                        if (source1 is null)
                        {
                            _logger.Error("SyncReferencesAsync() - Source item not found: " + newReference);
                            continue;
                        }

                        var target = await GetItemByIdAsync(source, newReference.Target.Id, token);
                        if (target is null)
                        {
                            _logger.Error("SyncReferencesAsync() - Target item not found: " + newReference);
                            continue;
                        }

                        if (groupName.IsRemove)
                        {
                            _logger.Trace($"link workitem: source:{source1.Key} target:{target.Key} type:{groupName.LinkField}");

                            // The local relation is dropped only when the remote removal reports
                            // success, so the two stay consistent.
                            var success = await RemoveReferenceAsync(source1.Id, target.Id, -1, token);
                            if (success)
                            {
                                source1.RemoveRelation(source1.Key, target.Key, groupName.LinkField);
                            }

                            continue;
                        }


                        // The duplicate check compares only the source and target keys, not the
                        // link field. So a second link of a different type between the same pair
                        // is also skipped.
                        if (source1.Relations.Any(r => r.Target.Key == target.Key && r.Source.Key == source1.Key))
                        {
                            // already exists, no need to create it again!
                            continue;
                        }

                        // newRelations is passed in so AddReferenceAsync can collect entries. Any
                        // entry makes the method throw after the loop.
                        var added = await AddReferenceAsync(source1, target, groupName.LinkField, newRelations);

                        _logger.Trace($"link workitem: source:{source1.Key} target:{target.Key} type:{groupName.LinkField} - added: {added}");
                        if (!added)
                        {
                            continue;
                        }

                        var relation = new JamaItemRelation(source1.Key, target.Key, false, groupName.LinkField);

                        // adding a reference means adding a JamaRelation
                        // "type" is here the Jama relation type! 
                        // "source" is (here) always the work item / document containing the reference (relationship)
                        // "target" is any object that is referenced
                        // upon export, these will map wich be exported as relations
                        _relations = _relations.Add(relation);

                        // These lookups take only the Id, not the reader data, and fill the
                        // relation's endpoint objects after it has been added to _relations.
                        relation.Source = await GetItemByIdAsync(source1.Id, token);
                        relation.Target = await GetItemByIdAsync(target.Id, token);

                        source1.AddRelation(relation);
                    }
                    catch (Exception ex)
                    {
                        var message = $"Error syncing reference between '{intermediateReference.Source.Id}'->'{intermediateReference.Target.Id}' ({intermediateReference.GroupName}): {ex.Message}";

                        _logger.Error(message);
                        // The failure is recorded with an empty key and a Create operation, even
                        // when the group asked for removal.
                        AddSyncResult(new SyncItemResult<int>("", "reference", message, SyncOperation.Create, SyncResult.Failure));
                    }
                }
            }

            if (newRelations.Any())
            {
                // Every collected entry becomes one line of the exception message. This is thrown
                // only after all work items have been processed.
                var errors = string.Join(Environment.NewLine, newRelations.Select(m => $"Failed to create new Relation of type '{m.typeId}' for source '{m.sourceId}'"));
                throw new ApiConnectorException($"Error(s) occured during creation of releations: {Environment.NewLine}{errors}");
            }
        }
        finally
        {
            // Runs in finally, so elapsed time is logged on success, on exception and on
            // cancellation.
            _logger.Info($"SyncReferencesAsync() - exit ({sw.Elapsed.TotalSeconds:0.00}s).");
        }
    }

    private async Task SyncSortOrderAndHierarchyAsync(CancellationToken token)
    {
        await _sortAndHierarchyService.SyncSortOrderAndHierarchyAsync(true, token);
    }
}

#nullable enable
using System.Diagnostics;
using System.Linq;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Common.ApiConnector.Writer;
using IProgress = AlraNex.Connect.Common.Connector.Contract.ConnectorProgressScope;
using AlraNex.Connect.Polarion.Components;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Extensions;
#endif
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
#if OTHER_VERSION // namespace exists nowhere
using Polarion.Adapter.Repository;
#endif

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector;

public partial class PolarionRestApiConnector
{
    /// <summary>
    /// Runs one write sync in a fixed order: validate, then creates, updates, diagram images,
    /// deletes, and last the EA link refresh. Any failed batch throws, and the phases after it do
    /// not run.
    /// </summary>
    public override async Task SyncWriteTasksAsync(PreparedWriteTasks tasks, IReaderData<string> repository, CancellationToken cancellationToken) 
    {
        Stopwatch stopwatch = Stopwatch.StartNew();
        try
        {
            _logger.Info("SyncWriteTasksAsync() - entering...");

            (bool isValid, IEnumerable<IItemType<string>> missingFields) = ValidateRequiredExportFields(tasks);

            // Validation happens before the buffers are reset or any remote call is made, so an
            // invalid export changes nothing.
            if (!isValid)
                throw new ApiConnectorException($"Required fields 'ea_guid' and/or 'my_uml_type' are missing on type(s): {string.Join(", ", missingFields.Select(e => e.Key))}");

            // ExecuteCreateTaskAsync and ExecuteUpdateTaskAsync collect items into these buffers,
            // and each buffer is sent as one batch. Resetting them keeps items from an earlier run
            // out of this run's batches.
            _postItems.Reset();
            _patchItems.Reset();
            _polarionRestSortAndHierarchyService.UpdateReaderData(RootItem.Key, repository, tasks, false);

            // Progress reporting is paused while the property reader synchronizes.
            await _connectorProgress.PauseAsync(cancellationToken);
            await _polarionRestSortAndHierarchyService.StartSynchronizationAsync(RootItem.Key, cancellationToken);

#if OTHER_VERSION // left out (README): _SyncClassesAsync exists nowhere
            await _SyncClassesAsync(tasks.UpdateTasks, repository, cancellationToken);
#endif

            List<IPropertyWriteTask> updateTasks =
                tasks.UpdateTasks.OfType<IPropertyWriteTask>().ToList();

            using IProgress createProgress = _connectorProgress.CreateScope("Create", tasks.CreateTasks.Count);
            using IProgress updateProgress = _connectorProgress.CreateScope("Update", updateTasks.Count);
            using IProgress deleteProgress = _connectorProgress.CreateScope("Delete", tasks.DeleteTasks.Count);
            // Union removes tasks that appear in both lists, so a diagram listed as both created
            // and updated is rendered once.
            List<IWriteTask> diagramTasks =
                tasks.CreateTasks.Union(tasks.UpdateTasks).Where(IsDiagramTask).ToList();
            using IProgress diagramProgress =
                _connectorProgress.CreateScope("Diagram", diagramTasks.Count);
            using IProgress ealinkProgress = _connectorProgress.CreateScope("EA Links", ItemsWhichNeedEalinkUpdate.Count());

            // create if workitems are new
            if (tasks.CreateTasks.Any())
            {
                // The lookup for work items that already carry a create task's ea_guid runs only
                // when a document setting is configured. Otherwise every create task goes straight
                // to creation.
                if (_polarionSettings.DocumentSetting.IsConfigured)
                {
                    OperationResultList<WorkItem> itemsInSameEaGuid = await _polarionRestClient
                                                                          .GetWorkItemsByEAGuidListAsync(
                                                                               RootId,
                                                                               tasks.CreateTasks.Select(e =>
                                                                                    e.IntermediateObjectGuid.Id),
                                                                               CancellationToken.None);
                    // A failed lookup stops the run, because creating without it could produce a
                    // second work item for the same ea_guid.
                    if (!itemsInSameEaGuid.IsSuccess)
                        throw new ApiConnectorException("Error querying existing workitems with following ea_guids: " +
                                                        string.Join(",",
                                                                    tasks.CreateTasks.Select(e =>
                                                                         e.IntermediateObjectGuid.Id)));

                    (WorkItem[] items, WorkItem[] duplicates) duplicates = _polarionRestClient.CheckWorkItemsForSameEaGuids(itemsInSameEaGuid.Items);
                    // Each ea_guid found on more than one work item is reported once, with all of
                    // its work item ids and a query that finds them.
                    foreach (var group in duplicates.duplicates.GroupBy(e => e.EA_Guid ?? string.Empty))
                    {
                        AddSyncResult(new SyncItemResult<string>(
                                          group.Key,
                                          "duplicate",
                                          $"EA Guid '{group.Key}' was found in multiple workitems and are ignored: {string.Join(", ", group.Select(e => e.Id))} - query:(ea_guid:\"{group.Key}\")",
                                          SyncOperation.Update,
                                          SyncResult.Failure));
                    }

                    if (duplicates.duplicates.Any())
                    {
                        // The failure results are recorded before this throw, so they stay listed
                        // when the run aborts.
                        if (_failOnDuplicates)
                            throw new ApiConnectorException("Duplicate EA-Guids found, see 'System Output' for element list. For more information see help page FAQ.",
                                                            new Uri(
                                                                "https://help.example/Polarion/frequently-asked-questions/#what-to-do-if-duplicate-ea-guids-are-found"));

                        // A create task for an ambiguous ea_guid is dropped instead of creating
                        // yet another work item with that guid.
                        foreach (var workItem in duplicates.duplicates)
                        {
                            IWriteTask? createWriteTask = tasks.CreateTasks.FirstOrDefault(e => workItem.Key == e.IntermediateObjectGuid.Id);
                            tasks.CreateTasks.Remove(createWriteTask);
                        }
                    }
                    
                    // Existing work items with a single match get their EA link before their
                    // create tasks are turned into updates below.
                    await CreateEALinkForExistingWorkItems(RootId,
                                                           duplicates.items,
                                                           repository,
                                                           tasks.CreateTasks,
                                                           false,
                                                           cancellationToken);

                    foreach (var workItem in duplicates.items)
                    {
                        // An item with no internal id mapping, or with no entry in _itemsByKey,
                        // keeps its create task.
                        if (!repository.ExternalToInternalIds.TryGetValue((string)workItem.Key, out string internalId))
                        {
                            continue;
                        }

                        if (!_itemsByKey.TryGetValue((string)workItem.Key, out var item))
                        {
                            continue;
                        }

                        // The work item already exists, so its create task becomes an update that
                        // carries the same guid, meta info, property bag, references and owner.
                        var createTask = tasks.CreateTasks.FirstOrDefault(e => internalId == e.IntermediateObjectGuid.Id);
                        tasks.CreateTasks.Remove(createTask);
                        var convertedTask = new PropertyWriteTask(
                                                                    TaskType.Update,
                                                                    createTask.IntermediateObjectGuid,
                                                                    createTask.MetaInfo,
                                                                    ((IElementWriteTask)createTask).IntermediateObject.PropertyBag,
                                                                    createTask.IntermediateReferences,
                                                                    createTask.IntermediateObjectOwnerGuid
                                                                   );
                        tasks.UpdateTasks.Add(convertedTask);
                        updateTasks.Add(convertedTask);
                    }
                }

                foreach (var task in tasks.CreateTasks)
                {
                    _logger.Info("execute {0}: {1}; ID={2}",
                                 task.CommandType,
                                 task.MetaInfo,
                                 task.IntermediateObjectGuid.Id);
                    await ExecuteCreateTaskAsync(task, repository, cancellationToken).ConfigureAwait(false);
                }


                // All work items collected by the create tasks are posted in one batch.
                OperationResultList<WorkItem> createResult = await _polarionRestClient.PostWorkItemsAsync(RootId,
                                                                  _postItems,
                                                                  createProgress,
                                                                  cancellationToken);

                // A failed post aborts the whole sync before any update, diagram or delete runs.
                if (!createResult.IsSuccess)
                {
                    _logger.Error($"Cannot create workitems: {createResult.ErrorMessage}");
                    throw new ApiConnectorException($"Cannot create workitems: {createResult.ErrorMessage}");
                }

                // New work items are linked only after the post succeeds, since their ids exist
                // only from then on.
                await CreateEALinkForExistingWorkItems(RootId,
                                                       createResult.Items,
                                                       repository,
                                                       tasks.CreateTasks,
                                                       true,
                                                       cancellationToken);

                // Results are summarized as one count per work item type, not one line per item.
                foreach (IGrouping<PolarionTypes, WorkItem> group in createResult.Items.GroupBy(e => e.Type))
                {
                    AddSyncResult(new SyncItemResult<string>(
                                      group.Key.ToString(),
                                      $"{group.Count()} items created.",
                                      SyncOperation.Create,
                                      SyncResult.Success));
                }
            }

            // Closes the create scope now so the create progress ends before updates start.
            createProgress.Dispose();

            // Only tasks that are IPropertyWriteTask are sent as property updates.
            foreach (var task in updateTasks)
            {
                _logger.Info("execute {0}: {1}; ID={2}", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);
                // A task whose internal id has no external work item id is skipped without an
                // error.
                if (repository.InternalToExternalIds.TryGetValue(task.IntermediateObjectGuid.Id, out string polarionGuid))
                    await ExecuteUpdateTaskAsync(polarionGuid, task, repository, cancellationToken).ConfigureAwait(false);
            }

            // Every collected update is sent in one patch batch. An empty buffer still goes
            // through this call.
            OperationResultList<WorkItem> updateResult = await _polarionRestClient.PatchWorkItemsAsync(RootId,
                                                              _patchItems,
                                                              updateProgress,
                                                              cancellationToken);
            if (!updateResult.IsSuccess)
            {
                _logger.Error($"Cannot update workitems: {updateResult.ErrorMessage}");
                throw new ApiConnectorException($"Cannot update workitems: {updateResult.ErrorMessage}");
            }

            // After the patch, the EA links of the updated work items are refreshed.
            await CreateEALinkForExistingWorkItems(RootId,
                                                   updateResult.Items,
                                                   cancellationToken);

            foreach (IGrouping<PolarionTypes, WorkItem> group in updateResult.Items.GroupBy(e => e.Type))
            {
                AddSyncResult(new SyncItemResult<string>(
                                  group.Key.ToString(),
                                  $"{group.Count()} items updated.",
                                  SyncOperation.Update,
                                  SyncResult.Success));
            }

            updateProgress.Dispose();

            // Diagram images are refreshed after the creates and updates, so their work items
            // already exist.
            foreach (IWriteTask task in diagramTasks)
            {
                _logger.Info("execute DiagramImageUpdate: {1}; ID={2}", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);
                await ExecuteDiagramImageUpdateAsync(task, repository, cancellationToken).ConfigureAwait(false);
                diagramProgress.IncreaseProgress(1);
            }

            diagramProgress.Dispose();

            // Classes are synced for the delete tasks before any delete runs.
#if OTHER_VERSION // left out (README): _SyncClassesAsync exists nowhere
            await _SyncClassesAsync(tasks.DeleteTasks, repository, cancellationToken);
#endif
            
            foreach(var task in tasks.DeleteTasks)
            {
                _logger.Info("execute {0}: {1}; ID={2}", task.CommandType, task.MetaInfo, task.IntermediateObjectGuid.Id);
                await ExecuteDeleteTaskAsync(task, repository, cancellationToken).ConfigureAwait(false);
                deleteProgress.IncreaseProgress(1);
            }

            deleteProgress.Dispose();

            // This runs last, after creates, updates and deletes. Items without an internal id are
            // skipped but still counted in the progress, so it reaches its total.
            foreach (var itemId in ItemsWhichNeedEalinkUpdate)
            {
                if (repository.ExternalToInternalIds.TryGetValue(itemId, out var guid))
                {
                    if (await CreateEALinkAsync(itemId, guid, cancellationToken))
                    {
                        _logger.Debug("EALink updated: {0}; {1}", itemId, guid);
                    }
                }

                ealinkProgress.IncreaseProgress(1);
            }
        }
        finally
        {
            // Logged in finally, so the elapsed time is written even when a phase throws.
            _logger.Info($"SyncWriteTasksAsync() - exit ({stopwatch.Elapsed.TotalSeconds:0.00}s).");
        }
    }
}

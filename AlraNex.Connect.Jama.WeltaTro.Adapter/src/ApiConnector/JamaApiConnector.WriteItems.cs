using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.FieldConversion.Models;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Common.ApiConnector.Writer;
using AlraNex.Connect.Jama.Components.OpenApi.Api;
using AlraNex.Connect.Jama.Components.OpenApi.Client;
using AlraNex.Connect.Jama.Components.OpenApi.Model;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Mapping.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Configuration;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Controls;
using AlraNex.Connect.Jama.WeltaTro.Adapter.Mapping.Extensions;
using AlraNex.Connect.Jama.WeltaTro.Adapter.UmUtil;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Events;
using MelteBex.WeltaTro.Contracts.Helper;
using MelteBex.WeltaTro.Contracts.Serialization;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter.ApiConnector;

public partial class JamaApiConnector
{
    /// <summary>
    /// Asynchronously writes all staged write tasks to the backend.
    /// </summary>
    /// <param name="readerData">The reader data produced during the preceding read phase.</param>
    /// <param name="preparedWriteTasks">The collection of write tasks to execute.</param>
    /// <param name="cancellationToken">A token that propagates cancellation notifications.</param>
    public override async Task WriteTasksAsync(IReaderData<int> readerData, PreparedWriteTasks preparedWriteTasks, CancellationToken cancellationToken)
    {
        // Reader data must be brought up to date before any item is added, because the hierarchy
        // service works from it.
        _sortAndHierarchyService.UpdateReaderData(RootId, readerData, preparedWriteTasks, true);

        // Execute all creation tasks first.
        foreach (var writeTask in preparedWriteTasks.CreateTasks)
        {
            // Creates run before updates so that new parents exist when updated children are
            // placed under them.
            await _sortAndHierarchyService.AddItemAsync(writeTask, cancellationToken);
        }

        // For update tasks, only proceed if the target item has an external ID.
        // Then reload the item.
        foreach (var writeTask in preparedWriteTasks.UpdateTasks)
        {
            // An update whose intermediate object has no external id is skipped entirely and gets
            // no reload.
            if (readerData.InternalToExternalIds.TryGetValue(writeTask.IntermediateObjectGuid.Id,
                    out var externalId))
            {
                await _sortAndHierarchyService.AddItemAsync(writeTask, cancellationToken);
                // Reloading forces a fresh copy, so the later sort and hierarchy sync sees the
                // written state and not the cached one.
                await LoadItemByIdAsync(externalId, cancellationToken, true).ConfigureAwait(false);
            }
        }

        // Finally, reconcile sort order and hierarchy across all items in this batch.
        await _sortAndHierarchyService.SyncSortOrderAndHierarchyAsync(false, cancellationToken);
        // Write states are set only after the sync, so they include the result of reordering and
        // moving.
        _sortAndHierarchyService.UpdateTaskWriteStates();
    }

}

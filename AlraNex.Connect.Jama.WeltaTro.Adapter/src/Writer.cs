/*
 * Writes sync tasks back to Jama through the API connector. ExecuteTaskAsync drops delete tasks
 * unless obsolete-items handling is enabled, and it returns early when no tasks remain. The
 * remaining tasks go through PrepareTasksAndConfirmChangesAsync. Only when that result says to
 * continue and still holds tasks are items written, then sort order and hierarchy, and finally
 * references over all prepared tasks.
 */
using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Writer;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.ModelReaders;

namespace AlraNex.Connect.Jama.WeltaTro.Adapter;

public class Writer : ApiWriter<int>
{
    public Writer(IApiConnector<int> apiConnector, Func<IModelReader, IModelReader> converterFactory,
        IReaderData<int> readerData, bool diagramsOnly, ConfirmChangesHandler? confirmChangesHandler = null,
        CancellationToken cancellationToken = default)
        : base(apiConnector, converterFactory, readerData, diagramsOnly, confirmChangesHandler, cancellationToken)
    {
    }

    public override async Task ExecuteTaskAsync(IEnumerable<IWriteTask> writeTasks)
    {
        // When obsolete-items handling is off, deletes are ignored rather than sent.
        var tasks = _serverSettings.IsObsoleteItemsEnabled
            ? writeTasks
            : writeTasks.Where(x => x.CommandType is not TaskType.Delete); // ignore removement
        if (!tasks.Any())
        {
            _logger.Info("No tasks to write found");
            return;
        }

        PreparedWriteTasks preparedWriteTasks = await PrepareTasksAndConfirmChangesAsync(tasks, _cancellationToken);
        // A declined confirmation or an empty prepared set ends the write without touching the
        // server.
        if (preparedWriteTasks.ContinueSync && preparedWriteTasks.Any())
        {
            await _apiConnector.SyncWriteTasksAsync(preparedWriteTasks, _readerData, _cancellationToken).ConfigureAwait(false);
            await _apiConnector.SyncSortAndHierarchyAsync(_cancellationToken);
            _logger.Trace("create or update references");
            // References are synced last, after the item writes and the hierarchy update have
            // finished.
            await _apiConnector.SyncReferencesAsync(preparedWriteTasks.AllTasks, _readerData, _cancellationToken).ConfigureAwait(false);
        }
    }
}

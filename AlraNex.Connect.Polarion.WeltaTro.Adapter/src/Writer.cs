/*
 * Writes a batch of tasks to the server through the API connector. It filters the tasks, prepares
 * them and asks for confirmation, then syncs the tasks, their references, and sort order and
 * hierarchy, awaiting each step in turn.
 */
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Writer;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using MelteBex.WeltaTro.Contracts.ModelReaders;
namespace AlraNex.Connect.Polarion.WeltaTro.Adapter
{
    public class Writer : ApiWriter<string>
    {
        public Writer(IApiConnector<string> apiConnector, Func<IModelReader, IModelReader> converterFactory, IReaderData<string> readerData, bool diagramsOnly, ConfirmChangesHandler confirmChangesHandler = null,
            CancellationToken cancellationToken = default) : base(apiConnector, converterFactory, readerData, diagramsOnly, confirmChangesHandler, cancellationToken)
        {
        }

        public override async Task ExecuteTaskAsync(IEnumerable<IWriteTask> writeTasks)
        {
            // When the server settings report obsolete items as disabled, Delete tasks are dropped
            // and nothing is removed on the server; otherwise every task passes through.
            var tasks = !_serverSettings.IsObsoleteItemsEnabled ? writeTasks.Where(t => t.CommandType != TaskType.Delete) : writeTasks;            
            if (!tasks.Any())
            {
                _logger.Info("No tasks to write found");
                return;
            }
            PreparedWriteTasks syncTasks = await PrepareTasksAndConfirmChangesAsync(tasks, _cancellationToken);
            // Syncing runs only if preparation allows it to continue and at least one task
            // remains.
            if (syncTasks.ContinueSync && syncTasks.Any())
            {
                await _apiConnector.SyncWriteTasksAsync(syncTasks, _readerData, _cancellationToken).ConfigureAwait(false);
                await _apiConnector.SyncReferencesAsync(syncTasks.AllTasks, _readerData, _cancellationToken).ConfigureAwait(false);
                await _apiConnector.SyncSortAndHierarchyAsync(_cancellationToken).ConfigureAwait(false);
            }
        }
    }
}

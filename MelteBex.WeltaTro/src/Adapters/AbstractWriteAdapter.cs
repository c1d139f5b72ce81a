using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;

namespace MelteBex.WeltaTro.Adapters;

/// <summary>
/// The base class for repository writers. Subclasses implement the store, update and delete steps
/// and the transaction lifecycle that wraps them.
/// </summary>
public abstract class AbstractWriteAdapter<TTaskTransaction> : IAsyncWriteAdapter
    where TTaskTransaction : ITaskTransaction
{
    /// <summary>
    /// New elements can be stored without references and then linked by HandleNewElementReferences.
    /// This allows elements that refer to each other to exist before their references are set.
    /// </summary>
    protected abstract void StoreNewElementWithoutReferences(TTaskTransaction taskTransaction, IWriteTask task);

    protected abstract void StoreNewElementWithReferences(TTaskTransaction taskTransaction, IWriteTask task);

    protected abstract void HandleNewElementReferences(TTaskTransaction taskTransaction, IWriteTask task);

    protected abstract void UpdateElement(TTaskTransaction taskTransaction, IWriteTask task);

    protected abstract void DeleteElement(TTaskTransaction taskTransaction, IWriteTask task);

    /// <summary>
    /// Wraps the incoming transaction in the adapter's own type. The result is what the store,
    /// update and delete methods and CloseTransaction receive.
    /// </summary>
    protected abstract TTaskTransaction StartTransaction(ITaskTransaction taskTransaction);

    protected abstract void CloseTransaction(TTaskTransaction taskContext);

    /// <summary>
    /// Takes the base ITaskTransaction rather than TTaskTransaction, so a rollback is possible even
    /// when no adapter-specific transaction was created.
    /// </summary>
    protected abstract void RollbackTransaction(ITaskTransaction taskTransaction);

    /// <summary>
    /// Executes all the enqueued TaskTransactions.
    /// </summary>
    public abstract void ExecuteTask(ITaskTransaction taskTransaction,
        SaveOptions options);

    /// <summary>
    /// Saves the delta from the repository.
    /// </summary>
    /// <param name="repository">The repository.</param>
    /// <param name="from">The version to be diffed from.</param>
    /// <param name="to">The version to be diffed to.</param>
    /// <param name="options">Additional options for the save operation</param>
    /// <returns>Set of Guids that were modified during the save</returns>
    public abstract ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to,
        SaveOptions options);

    /// <summary>
    /// Saves the delta from the repository.
    /// </summary>
    /// <param name="repository">The repository.</param>
    /// <param name="from">The version to be diffed from.</param>
    /// <param name="options">Additional options for the save operation</param>
    /// <param name="to">The version to be diffed to.</param>
    /// <returns>Set of Guids that were modified during the save</returns>
    public abstract Task<ISet<Identifier>> SaveAsync(IIntermediateRepository repository, ObjectId from, ObjectId to,
        SaveOptions options);

    /// <summary>
    /// Receives the create, update and delete sets together, so an implementation can move or
    /// remove tasks across the sets before they are executed.
    /// </summary>
    protected abstract void FixWriteTasks(HashSet<IWriteTask> createNewTasks,
        HashSet<IWriteTask> updateTasks,
        HashSet<IWriteTask> deleteTasks);
}

/*
 * Sorts write tasks into five lists by command type as they are added, and exposes each list,
 * their combined count and a merged view.
 */
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Adapters;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Adapters;

public class WriteTaskCollection : IWriteTaskCollection
{
    public IEnumerable<IWriteTask> CreateTasks => _create;
    public IEnumerable<IWriteTask> UpdateTasks => _update;
    public IEnumerable<IWriteTask> DeleteTasks => _delete;
    public IEnumerable<IWriteTask> ForceUpdateTasks => _forceUpdate;
    public IEnumerable<IWriteTask> UnchangedTasks => _unchanged;

    /// <summary>
    /// Union drops duplicates by the tasks' default equality, so a task added twice appears once
    /// here but counts twice in TaskCount; ToList takes a snapshot of the lists at this moment.
    /// </summary>
    public IEnumerable<IWriteTask> AllTasks => CreateTasks.Union(UpdateTasks).Union(DeleteTasks).Union(ForceUpdateTasks).Union(UnchangedTasks).ToList();

    public int TaskCount => _create.Count + _update.Count + _delete.Count + _forceUpdate.Count + _unchanged.Count;

    public bool HasAny =>
        CreateTasks.Any()
        || UpdateTasks.Any()
        || DeleteTasks.Any()
        || ForceUpdateTasks.Any()
        || UnchangedTasks.Any();

    public void AddToCollection(IWriteTask task)
    {
        // Any command type other than Create, Delete, Update or ForceUpdate is filed as unchanged,
        // and a null task throws here.
        switch (task.CommandType)
        {
            case TaskType.Create:
                _create.Add(task);
                break;
            case TaskType.Delete:
                _delete.Add(task);
                break;
            case TaskType.Update:
                _update.Add(task);
                break;
            case TaskType.ForceUpdate:
                _forceUpdate.Add(task);
                break;
            default:
                _unchanged.Add(task);
                break;
        }
    }

    /// <summary>
    /// The lists only grow, because nothing here removes tasks.
    /// </summary>
    private List<IWriteTask> _create = new();
    private List<IWriteTask> _update = new();
    private List<IWriteTask> _delete = new();
    private List<IWriteTask> _forceUpdate = new();
    private List<IWriteTask> _unchanged = new();
}

using System.Collections.Generic;

namespace MelteBex.WeltaTro.Contracts;

/// <summary>
///     Collection of write tasks.
///     Spans all different write task types.
/// </summary>
public interface IWriteTaskCollection
{
    /// <summary>
    ///     Gets the tasks that are in creation mode.
    /// </summary>
    /// <value>
    ///     The creation tasks.
    /// </value>
    IEnumerable<IWriteTask> CreateTasks { get; }

    /// <summary>
    ///     Gets the tasks that are in update mode.
    /// </summary>
    /// <value>
    ///     The update tasks.
    /// </value>
    IEnumerable<IWriteTask> UpdateTasks { get; }

    /// <summary>
    ///     Gets the tasks that are in delete mode.
    /// </summary>
    /// <value>
    ///     The delete tasks.
    /// </value>
    IEnumerable<IWriteTask> DeleteTasks { get; }

    /// <summary>
    ///     Gets the tasks that are in force update mode.
    /// </summary>
    /// <value>
    ///     The force update tasks.
    /// </value>
    IEnumerable<IWriteTask> ForceUpdateTasks { get; }
    
    /// <summary>
    /// Tasks with TaskType.Unchanged. They still count toward the full task set.
    /// </summary>
    IEnumerable<IWriteTask> UnchangedTasks { get; }

    /// <summary>
    ///     Gets all tasks.
    /// </summary>
    /// <value>
    ///     All tasks.
    /// </value>
    IEnumerable<IWriteTask> AllTasks { get; }

    /// <summary>
    ///     Gets the task count.
    /// </summary>
    /// <value>
    ///     The task count.
    /// </value>
    int TaskCount { get; }

    /// <summary>
    ///     Gets a value indicating whether this instance has any tasks.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance has any; otherwise, <c>false</c>.
    /// </value>
    bool HasAny { get; }
}

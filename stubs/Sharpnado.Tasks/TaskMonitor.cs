// Stand-in for Sharpnado.TaskMonitor (namespace Sharpnado.Tasks): watches a task that is not
// awaited ("fire and forget"), traces its error instead of losing it, then calls whenCompleted
// (any outcome), then whenFaulted (on error) or whenSuccessfullyCompleted, as the library does.
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Sharpnado.Tasks
{
    /// <summary>
    /// This stub's interface has only Task, TaskCompleted, IsFaulted and Exception; the library's
    /// ITaskMonitor also exposes state such as IsCompleted, IsCanceled and ErrorMessage.
    /// </summary>
    public interface ITaskMonitor
    {
        Task Task { get; }
        Task TaskCompleted { get; }
        bool IsFaulted { get; }
        AggregateException Exception { get; }
    }

    public class TaskMonitor : ITaskMonitor
    {
        private readonly Action<ITaskMonitor> whenCompleted, whenFaulted, whenSuccessfullyCompleted;

        private TaskMonitor(Task task, Action<ITaskMonitor> whenCompleted, Action<ITaskMonitor> whenFaulted, Action<ITaskMonitor> whenSuccessfullyCompleted)
        {
            Task = task;
            this.whenCompleted = whenCompleted;
            this.whenFaulted = whenFaulted;
            this.whenSuccessfullyCompleted = whenSuccessfullyCompleted;
            TaskCompleted = MonitorAsync();
        }

        public Task Task { get; }
        public Task TaskCompleted { get; }
        public bool IsFaulted => Task.IsFaulted;
        public AggregateException Exception => Task.Exception;

        public static TaskMonitor Create(Task task, Action<ITaskMonitor> whenCompleted = null, Action<ITaskMonitor> whenFaulted = null, Action<ITaskMonitor> whenSuccessfullyCompleted = null)
            => new TaskMonitor(task, whenCompleted, whenFaulted, whenSuccessfullyCompleted);

        public static TaskMonitor Create(Func<Task> task, Action<ITaskMonitor> whenCompleted = null, Action<ITaskMonitor> whenFaulted = null, Action<ITaskMonitor> whenSuccessfullyCompleted = null)
            => new TaskMonitor(task(), whenCompleted, whenFaulted, whenSuccessfullyCompleted);

        private async Task MonitorAsync()
        {
            try
            {
                await Task;
            }
            catch (Exception exception)
            {
                Trace.TraceError($"TaskMonitor|Error in wrapped task: {exception}");
            }
            Call(whenCompleted);
            Call(IsFaulted ? whenFaulted : Task.IsCanceled ? null : whenSuccessfullyCompleted);
        }

        private void Call(Action<ITaskMonitor> callback)
        {
            try
            {
                callback?.Invoke(this);
            }
            catch (Exception exception)
            {
                Trace.TraceError($"TaskMonitor|Error in callback: {exception}");
            }
        }
    }
}

/*
 * Helpers that check and end processes by id and that run work either with a bounded wait or on a
 * Nito.AsyncEx AsyncContext. The process helpers absorb failures into a result or ignore them, and
 * the runners pass exceptions thrown by the action to a callback.
 */
using System;
using System.Diagnostics;
using Nito.AsyncEx;

namespace MelteBex.Components.Messaging.Contracts
{
    public static class ThreadingExtensions
    {
        public static bool IsProcessDead(this int processId)
        {
            try
            {
                if(processId <= 0)
                {
                    // Non-positive ids count as dead without a lookup.
                    return true;
                }

                return Process.GetProcessById(processId).HasExited;
            }
            catch
            {
                // GetProcessById throws when no process has that id, so a process that has
                // vanished also reports true.
                return true;
            }
        }

        public static void KillProcess(this int processId)
        {
            try
            {
                if(processId <= 0)
                {
                    return;
                }

                var process = Process.GetProcessById(processId);
                process.Kill();
            }
            catch{}
        }

        public static void RunInThreadAndJoin(this Action action)
        {
            // Defaults to the 10-second MessageTimeout and ignores exceptions.
            action.RunInThreadAndJoin(Constants.MessageTimeout, ex => { });
        }

        public static void RunInThreadAndJoin(this Action action, TimeSpan timeOut, Action<Exception> exceptionHandling)
        {
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    action();
                }
                catch(Exception ex)
                {
                    exceptionHandling?.Invoke(ex);
                }
            });

            thread.IsBackground = true;
            thread.Start();
            // Join returns after timeOut even if the action is still running; the thread keeps
            // going, and as a background thread it does not keep the process alive.
            thread.Join(timeOut);
        }

        public static void RunOnAsyncContext(this Action action, Action<Exception> exceptionHandling)
        {
            try
            {
                // AsyncContext.Run blocks the caller while the action runs on a single-threaded
                // context.
                AsyncContext.Run(action);
            }
            catch(Exception ex)
            {
                exceptionHandling?.Invoke(ex);
            }
        }
    }
}

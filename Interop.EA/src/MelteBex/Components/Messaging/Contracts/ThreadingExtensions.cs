/*
 * Checks and kills processes by id, and runs work either on a background thread joined with a
 * timeout or inside a Nito AsyncContext that blocks until the work completes.
 */
using Nito.AsyncEx;
using System;
using System.Diagnostics;
using System.Threading;

namespace MelteBex.Components.Messaging.Contracts
{
    public static class ThreadingExtensions
    {
        /// <summary>
        /// Ids of zero or below, and any id that can't be looked up, count as dead.
        /// </summary>
        public static bool IsProcessDead(this int processId)
        {
            if(processId <= 0)
            {
                return true;
            }
            try
            {
                var p = Process.GetProcessById(processId);
                return p.HasExited;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Lookup and kill errors are swallowed, so a process that has already exited is ignored.
        /// </summary>
        public static void KillProcess(this int processId)
        {
            if (processId <= 0)
            {
                return;
            }
            try
            {
                var p = Process.GetProcessById(processId);
                p.Kill();
            }
            catch
            {
            }
        }

        public static void RunInThreadAndJoin(this Action action)
        {
            action.RunInThreadAndJoin(Constants.MessageTimeout, (a) => { });
        }

        public static void RunInThreadAndJoin(this Action action, TimeSpan timeOut, Action<Exception> exceptionHandling)
        {
            var thread = new Thread(() => 
            {
                try 
                { 
                    action(); 
                }
                catch (Exception ex)
                {
                    exceptionHandling?.Invoke(ex);
                }
            });
            // As a background thread, an action still running after the join timeout won't keep
            // the process alive. Join returns after at most timeOut, while the action may carry
            // on.
            thread.IsBackground = true;
            thread.Start();
            bool isAttached = Debugger.IsAttached;
            thread.Join(timeOut);
        }

        public static void RunOnAsyncContext(this Action action, Action<Exception> exceptionHandling)
        {
            //for removing deadlock scenarios
            try
            {
                // AsyncContext.Run waits for async work started by the action, so async lambdas
                // finish before this returns, and their exceptions reach exceptionHandling.
                AsyncContext.Run(action);
            }
            catch (Exception ex)
            {
                exceptionHandling?.Invoke(ex);
            }
        }
    }
}

/*
 * Process and thread helpers: check whether a process id is gone, kill a process while ignoring
 * failures, and run an action on a background thread that the caller waits for at most a given
 * time.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public static class ThreadingExtensions
    {
        public static bool IsProcessDead(this int processId)
        {
            // Zero, negative and unknown ids all count as dead, since GetProcessById throws for an
            // id with no running process.
            if (processId <= 0) return true;
            try
            {
                var process = Process.GetProcessById(processId);
                return process.HasExited;
            }
            catch
            {
                return true;
            }
        }

        public static void KillProcess(this int processId)
        {
            if (processId <= 0) return;

            try
            {
                var process = Process.GetProcessById(processId);
                process.Kill();
            }
            catch { }
        }

        public static void RunInThreadAndJoin(this Action action)
        {
            RunInThreadAndJoin(action, Constants.MessageTimeout, ex => { });
        }

        public static void RunInThreadAndJoin(this Action action, TimeSpan timeOut, Action<Exception> exceptionHandling)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exc)
                {
                    if (exceptionHandling != null)
                    {
                        exceptionHandling(exc);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            // Join returns after the timeout even if the action is still running; the background
            // flag keeps that thread from holding the process open.
            thread.Join(timeOut);
        }
    }
}

/*
 * Lets a caller stop waiting for a task once a token is cancelled, by racing the task against a
 * delay that only the token can end.
 */
using System.Threading;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter
{
    /// <summary>
    /// Extension to support a timeout without rewriting the library
    /// </summary>
    public static class ThreadExtension
    {
        public static async Task<TResult> OrCancelledBy<TResult>(this Task<TResult> task, CancellationToken cancellationToken)
        {
            var resultTask = await Task.WhenAny(task, GetTaskToWait<TResult>(cancellationToken));
            return await resultTask;
        }

        internal static async Task<T> GetTaskToWait<T>(CancellationToken c)
        {
            // The delay is infinite, so it ends only by cancellation and throws instead of
            // returning the default value.
            await Task.Delay(System.Threading.Timeout.Infinite, c);
             return default(T);
        }
    }
}

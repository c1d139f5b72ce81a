/*
 * Runs an action up to a given number of attempts and sleeps a random delay after each failure.
 * Once the attempts run out, it rethrows the last exception; a null action does nothing.
 */
using System;
using System.Threading;
using Microsoft.Extensions.Logging;

internal static class RetryHelper
{
    internal const int DefaultAttempts = 5;
    internal const int DefaultMinDelayMs = 100;
    internal const int DefaultMaxDelayMs = 1000;

    internal static void ExecuteWithRetry(ILogger logger, Action action, Func<int, int, Exception, bool> policy = null, Action onFail = null, int retries = DefaultAttempts, int minWait = DefaultMinDelayMs, int maxWait = DefaultMaxDelayMs)
    {
        if (action == null) return;
        var index = 0;
        bool done;
        do
        {
            try
            {
                action();
                done = true;
            }
            catch (Exception ex)
            {
                done = false;

                if (policy != null)
                {
                    // A supplied policy receives the zero-based attempt index, the attempt count
                    // and the exception. It replaces the default logging, and returning false
                    // rethrows at once without calling onFail.
                    if (!policy(index, retries, ex))
                        throw;
                }
                else
                {
                    if (index < retries-1)
                    {
                        logger.LogWarning(ex, "Action failed! Retrying ...");
                    }
                    else
                    {
                        logger.LogError(ex, "Action failed! Giving up");
                    }
                }
                // With the defaults, attempts 0 to 3 sleep and retry, and attempt 4 calls onFail
                // and rethrows. A retries value of 1 or less never retries. The delay runs from
                // minWait up to but not including maxWait.
                if (index >= retries-1)
                {
                    if(onFail != null)
                        onFail();
                    throw;
                }
                // Wait before retrying. 
                Thread.Sleep(SysRandom.Next(minWait, maxWait));
            }
            index++;
        } while (index < retries && !done);
    }

    private static readonly Random SysRandom = new Random();
}

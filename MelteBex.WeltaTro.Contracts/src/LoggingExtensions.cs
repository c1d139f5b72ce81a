/*
 * Adds ILogger shortcuts: exception overloads that log at a given level with the exception's
 * Message as text, a trace helper that builds its message only when trace is enabled, and a debug
 * call kept only in DEBUG builds.
 */
using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Contracts;

#pragma warning disable IDE0130

public static class LoggingExtensions
{
    public static void LogError(this ILogger logger, Exception ex)
    {
        logger.LogError(ex, ex.Message);
    }
    public static void LogDebug(this ILogger logger, Exception ex)
    {
        logger.LogDebug(ex, ex.Message);
    }
    public static void LogWarning(this ILogger logger, Exception ex)
    {
        logger.LogWarning(ex, ex.Message);
    }
    public static void LogTrace(this ILogger logger, Exception ex)
    {
        logger.LogTrace(ex, ex.Message);
    }

    public static void LogIfTraceEnabled(this ILogger logger, Func<string> getMessage)
    {
        if (logger.IsEnabled(LogLevel.Trace))
        {
            logger.LogTrace(getMessage());
        }
    }

    /// <summary>
    /// Calls are dropped, arguments included, when the calling code is compiled without DEBUG.
    /// </summary>
    [Conditional("DEBUG")]
    public static void ConditionalDebug(this ILogger logger, string message)
    {
        logger.LogDebug(message);
    }
}

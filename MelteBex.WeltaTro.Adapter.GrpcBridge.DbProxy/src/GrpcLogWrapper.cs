/*
 * Adapts an NLog logger to the gRPC core logging interface so that gRPC's internal messages go to
 * NLog, with each level mapped directly and Warning mapped to Warn.
 */
using System;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;
using NLog;
using ILogger = Grpc.Core.Logging.ILogger;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy;

public class GrpcLogWrapper: ILogger
{
    private readonly NLog.ILogger _logger;

    public GrpcLogWrapper(NLog.ILogger nlog)
    {
        _logger = nlog;
    }

    public void Debug(string message) => _logger.Debug(message);

    public void Debug(string format, params object[] formatArgs) => _logger.Debug(format, formatArgs);

    public void Error(string message) => _logger.Error(message);

    public void Error(string format, params object[] formatArgs) => _logger.Error(format, formatArgs);

    public void Error(System.Exception exception, string message) => _logger.Error(exception, message);

    /// <summary>
    /// Names the NLog logger after the type's short name, not its full name, so gRPC types with the
    /// same name in different namespaces share one logger.
    /// </summary>
    public ILogger ForType<T>()
    {
        return new GrpcLogWrapper(LogManager.GetLogger(typeof(T).Name));
    }

    public void Info(string message) => _logger.Info(message);

    public void Info(string format, params object[] formatArgs) => _logger.Info(format, formatArgs);

    public void Warning(string message) => _logger.Warn(message);

    public void Warning(string format, params object[] formatArgs) => _logger.Warn(format, formatArgs);

    public void Warning(Exception exception, string message)
    {
        // Drops channel-shutdown failures caused by InvalidOperationException or IOException. The
        // match is on the exact message text, so any other wording or exception type is still
        // logged as a warning.
        if (message == "Channel shutdown failed.")
        {
            if (exception is System.InvalidOperationException or System.IO.IOException)
            {
                return;
            }
        }
        _logger.Warn(exception, message);
    }
}

/*
 * Hosts one process-wide gRPC server for the bridge service and keeps a thread-safe registry of
 * database connections keyed by GUID string. The lazy singleton builds and starts the server on
 * the first access to Instance, reading host and port from settings. Connections are registered
 * under their GUID, looked up by it, and dropped after being signalled to complete. A shared
 * cancellation token goes to the service implementation and is cancelled when the app domain
 * unloads or the instance is finalized.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.Services;
using NLog;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy;

public sealed class GrpcBridgeServer
{
    private static readonly ILogger logger = LogManager.GetCurrentClassLogger();
    
    /// <summary>
    /// Lazy&lt;T&gt; is thread-safe by default, so concurrent first callers share a single
    /// constructed and started server.
    /// </summary>
    private static readonly Lazy<GrpcBridgeServer> lazy = new(() => new GrpcBridgeServer());
    public static GrpcBridgeServer Instance => lazy.Value;

    private CancellationTokenSource _cancellationTokenSource = new();
    public int BoundPort { get; }

    /// <summary>
    /// Acts as a fallback cancel; exceptions are only logged, because an exception escaping a
    /// finalizer would end the process.
    /// </summary>
    ~GrpcBridgeServer()
    {
        try
        {
            _cancellationTokenSource.Cancel();   
        }
        catch(Exception ex)
        {
            logger.Debug(ex, "Failed to cancel the server on finalization.");
        }
    }

    private GrpcBridgeServer()
    {
        AppDomain.CurrentDomain.DomainUnload += OnUnloadCurrentDomain;

        // start the server
        var ip = WeltaTroSettingsManager.GetSetting("Host", "127.0.0.1"); 
        // With the default port 0, gRPC picks a free port, and the chosen port is read back into
        // BoundPort after Start.
        var portStr = WeltaTroSettingsManager.GetSetting("ProxyPort", "0");
        // A non-numeric ProxyPort aborts construction, and Lazy caches that exception and rethrows
        // it on every later Instance access.
        if (!int.TryParse(portStr, out var port))
        {
            throw new ArgumentException("'ProxyPort' setting must be an integer!");
        }
        
        Grpc.Core.GrpcEnvironment.SetLogger(new GrpcLogWrapper(logger));

        // connection management
        _connections = new();

        // A value of -1 removes the gRPC message size limits for both receiving and sending.
        _server = new Grpc.Core.Server(new[]
        {
            new Grpc.Core.ChannelOption(Grpc.Core.ChannelOptions.MaxReceiveMessageLength, -1),
            new Grpc.Core.ChannelOption(Grpc.Core.ChannelOptions.MaxSendMessageLength, -1),
            new Grpc.Core.ChannelOption("grpc.keepalive_permit_without_calls", 500),
            new Grpc.Core.ChannelOption("grpc.keepalive_timeout_ms", 60000),
            new Grpc.Core.ChannelOption("grpc.keepalive_timeout_ms", 60000),
            new Grpc.Core.ChannelOption("grpc.keepalive_permit_without_calls", 1),
            new Grpc.Core.ChannelOption("grpc.initial_reconnect_backoff_ms", 0),
            new Grpc.Core.ChannelOption("grpc.min_reconnect_backoff_ms", 0),
            new Grpc.Core.ChannelOption("grpc.max_reconnect_backoff_ms", 0),
        }) { Ports = { new Grpc.Core.ServerPort(ip, port, Grpc.Core.ServerCredentials.Insecure) } };
        _server.Services.Add(GrpcBridgeService.BindService(new GrpcBridgeServiceImplementation(this, _cancellationTokenSource.Token)));
        _server.Start();
        // Index 0 is the only port added above, so this gives the port actually bound.
        BoundPort = _server.Ports.ElementAt(0).BoundPort;
    }

    private void OnUnloadCurrentDomain(object? sender, EventArgs e)
    {
        _cancellationTokenSource.Cancel();
    }

    public void RegisterConnection(string guid, GrpcDbConnection connection)
    {
        _connections[guid] = connection;
    }

    /// <summary>
    /// Unknown GUIDs are ignored, and a known connection is signalled before it leaves the
    /// registry.
    /// </summary>
    public void DropConnection(string guid)
    {
        if (_connections.TryGetValue(guid, out var connection))
        {
            connection.SignalCompletion();
        }
        _connections.TryRemove(guid, out _);
    }

    /// <summary>
    /// Returns null when no connection is registered under the GUID.
    /// </summary>
    public GrpcDbConnection? GetConnection(string guid)
    {
        _connections.TryGetValue(guid, out var connection);
        return connection;
    }

    private readonly ConcurrentDictionary<string, GrpcDbConnection> _connections;
    private Grpc.Core.Server _server;
}

/*
 * Keeps the live gRPC database connections in a concurrent dictionary keyed by GUID string.
 * ServerStartup registers this class as a singleton, so every resolver shares one map. Registering
 * an existing key replaces its entry, and looking up an unknown key returns null.
 */
using System.Collections.Concurrent;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
	public sealed class GrpcBridgeServer
	{
		private readonly ConcurrentDictionary<string, GrpcDbConnection> connections;
		
		public GrpcBridgeServer()
		{
			connections = new ConcurrentDictionary<string, GrpcDbConnection>();
		}

		public void RegisterConnection(string guid, GrpcDbConnection connection)
		{
			connections[guid] = connection;
		}

		public void DropConnection(string guid)
		{
			// Completion is signalled before the entry is removed. An unknown guid is ignored
			// without error.
			if (connections.TryGetValue(guid, out var connection))
				connection.SignalCompletion();
			connections.TryRemove(guid, out var _);
		}

		public GrpcDbConnection GetConnection(string guid)
		{
			connections.TryGetValue(guid, out var connection);
			return connection;
		}
	}
}

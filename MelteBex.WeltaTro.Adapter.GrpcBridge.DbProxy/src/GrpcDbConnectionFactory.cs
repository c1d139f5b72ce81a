/*
 * Creates a connection under a new GUID and registers it with the bridge server before launching
 * the client executable. The launch receives the bound port and the GUID, so the registration must
 * already exist by then. A failed launch rolls the registration back.
 */
using System;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
	public static class GrpcDbConnectionFactory
	{
		public static GrpcDbConnection CreateDbConnection(string connectionString, string grpcClientExe)
		{
			var guid = Guid.NewGuid().ToString();
			GrpcDbConnection connection=null;
			connection = new GrpcDbConnection(guid) { ConnectionString = connectionString};
ServerStartup.Instance.GetGrpcBridgeServerInstance().RegisterConnection(guid, connection);

// An empty default means no path is configured, and the empty value is passed on as is.
var mkeXePath = WeltaTroSettingsManager.GetSetting("Engines/All/MkePath", "");
try
{

					connection.StartJetExe(grpcClientExe, mkeXePath, ServerStartup.Instance.BoundPort,guid);
}
catch
{
	// The entry is removed before the original exception is rethrown, so a failed launch leaves no
	// orphan connection in the registry.
	ServerStartup.Instance.GetGrpcBridgeServerInstance().DropConnection(guid);
	throw;
}
			return connection;
		}
	}
}

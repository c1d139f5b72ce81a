/*
 * Public entry point that forwards to GrpcDbConnectionFactory, which registers a new connection
 * under a fresh GUID and launches its client executable.
 */
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy
{
	public static class DbConnectionFactory
	{
		public static GrpcDbConnection CreateDbConnection(string connectionString, string grpcClientExe)
		{
			return GrpcDbConnectionFactory.CreateDbConnection(connectionString, grpcClientExe);
		}
	}
}

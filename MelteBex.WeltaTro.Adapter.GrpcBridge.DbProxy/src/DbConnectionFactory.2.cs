/*
 * Creates a bridged database connection by passing the bound port of the process-wide gRPC server
 * to GrpcDbConnectionFactory, which starts that server on first use.
 */
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy;

public class DbConnectionFactory
{
    public static GrpcDbConnection CreateDbConnection(string connectionString, string jetExe)
    {
        return GrpcDbConnectionFactory.CreateDbConnection(connectionString, jetExe, GrpcBridgeServer.Instance.BoundPort);
    }
}

/*
 * Creates a connection under a fresh GUID and registers it with the bridge server. It then
 * launches the helper executable with the RecordId setting, the port and the GUID. If the launch
 * throws, the connection is unregistered and signalled before the exception is rethrown.
 */
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy;

public class GrpcDbConnectionFactory
{
    public static GrpcDbConnection CreateDbConnection(string connectionString, string jetExe, int port)
    {
        var guid = System.Guid.NewGuid().ToString();
        var connection = new GrpcDbConnection(guid)
        {
            ConnectionString = connectionString,
        };
        GrpcBridgeServer.Instance.RegisterConnection(guid, connection);
        var recordId = WeltaTroSettingsManager.GetSetting("RecordId", "0");
        try
        {
            connection.StartJetExe(jetExe, recordId, port, guid);
        }
        catch
        {
            GrpcBridgeServer.Instance.DropConnection(guid);
            throw;
        }
        return connection;
    }

}

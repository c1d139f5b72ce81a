/*
 * Implements a DbCommand whose text, type, timeout and parameters all live on a RemoteDbCommand
 * message that is sent through the GrpcDbConnection. ExecuteNonQuery and ExecuteScalar send the
 * message and read the single result's Data. ExecuteDbDataReader first receives the serialized
 * schema, then starts a background thread that moves further results from the call's channel into
 * a GrpcDataReader while the caller reads. The connection must be assigned before any Execute
 * call, since each one dereferences it.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using CommandType = System.Data.CommandType;
using RemoteCommandType = MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.CommandType;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

[DesignerCategory("")]
public class GrpcDbCommand : DbCommand
{
    private readonly GrpcDbParameterCollection _DbParameterCollection;
    /// <summary>
    /// Holds every property of the command, so the request carries whatever values it has at the
    /// moment of execution.
    /// </summary>
    private RemoteDbCommand _RemoteDbCommand = new RemoteDbCommand();
    private UpdateRowSource _UpdatedRowSource;
    private GrpcDbConnection _DbConnection;
    private bool _DesignTimeVisible;
    private GrpcDataReader _GrpcDataReader;

    private static readonly ILogger Logger = LogManager.CreateLogger<GrpcDbCommand>();
    public RemoteDbCommand RemoteDbCommand => _RemoteDbCommand;

    public GrpcDbCommand()
    {
        _RemoteDbCommand.CommandType = RemoteCommandType.Text;
        CommandTimeout = 120;
        // The parameter collection is built around the same RemoteDbCommand instance that is sent.
        _DbParameterCollection = new GrpcDbParameterCollection(_RemoteDbCommand);
    }


    public override void Prepare()
    {
        throw new NotImplementedException();
    }

    public override string CommandText { get => _RemoteDbCommand.CommandText; set => _RemoteDbCommand.CommandText = value; }
    public sealed override int CommandTimeout { get => _RemoteDbCommand.CommandTimeout; set => _RemoteDbCommand.CommandTimeout = value; }
    /// <summary>
    /// Converts between the two enums by numeric value, so their members must have matching
    /// numbers.
    /// </summary>
    public sealed override CommandType CommandType { get => (CommandType)_RemoteDbCommand.CommandType; set => _RemoteDbCommand.CommandType = (RemoteCommandType)value; }

    public override UpdateRowSource UpdatedRowSource { get => _UpdatedRowSource; set => _UpdatedRowSource = value; }
    private GrpcDbConnection GrpcConnection { get => _DbConnection; set => _DbConnection = value; }

    protected override DbConnection? DbConnection
    {
        get => GrpcConnection;
        set
        {
            // Requires the exact type, so subclasses are rejected; a null value throws
            // NullReferenceException from GetType.
            if (value.GetType() != typeof(GrpcDbConnection))
                throw new ArgumentException("DbConnection is not a specific Connector");
            GrpcConnection = (GrpcDbConnection)value!;
        }
    }

    protected override DbParameterCollection DbParameterCollection => _DbParameterCollection;

    protected override DbTransaction? DbTransaction
    {
        get => throw new NotImplementedException();
        set => throw new NotImplementedException();
    }

    public override bool DesignTimeVisible { get => _DesignTimeVisible; set => _DesignTimeVisible = value; }

    public override void Cancel()
    {
        throw new NotImplementedException();
    }

    protected override DbParameter CreateDbParameter()
    {
        return new GrpcDbParameter();
    }

    protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
        _GrpcDataReader = new GrpcDataReader();
        // Uses a bounded results channel here, while the non-query and scalar paths use an
        // unbounded one.
        ServerToClient cmd = ServerToClient.WithBoundedResultsChannel();
        cmd.ExecuteReader = new ExecuteReader() { DbCommand = _RemoteDbCommand };
        var result = GrpcConnection.ExecuteCommand(cmd);
        // Read waits up to 120000 ms for each row, independent of CommandTimeout.
        _GrpcDataReader.TimeOutMs = 120 * 1000;

        // The first result's binary value is the serialized schema table; it is deserialized
        // before pumping starts so FieldCount and GetOrdinal work on the first Read.
        using var ms = new MemoryStream(result.Data.BinaryValue.ToByteArray());
        _GrpcDataReader.SchemaTable = DataTableSerializer.Deserialize(ms);

        // Returns immediately after starting the pump; rows arrive later through the reader's
        // queue.
        PumpResults(cmd.Results);

        return _GrpcDataReader;
    }

    public override int ExecuteNonQuery()
    {
        ServerToClient cmd = ServerToClient.WithUnboundedResultsChannel();
        cmd.ExecuteNonQuery = new ExecuteNonQuery() { DbCommand = _RemoteDbCommand };

        var result = GrpcConnection.ExecuteCommand(cmd);

        // A result without Data yields -1.
        if (result.Data != null)
            return result.Data.IntValue;

        return -1;
    }

    public override object? ExecuteScalar()
    {
        ServerToClient cmd = ServerToClient.WithUnboundedResultsChannel();
        cmd.ExecuteScalar = new ExecuteScalar() { DbCommand = _RemoteDbCommand };

        var result = GrpcConnection.ExecuteCommand(cmd);
        return result.Data.Value;
    }

    /// <summary>
    /// Moves results from the channel into the reader until the channel completes or ClosingToken
    /// is cancelled. InvalidOperationException is ignored; other errors, such as an error result
    /// from RecordsReceivedMessage, end the stream, are logged at debug level and are handed to
    /// the reader, whose Read throws them after the rows before them. The finally block completes
    /// the reader so Read stops instead of waiting out its timeout.
    /// </summary>
    private void PumpResults(System.Threading.Channels.Channel<CallResult> channel)
    {
        // Captured in a local so the pump keeps feeding this reader even if a later execution
        // replaces _GrpcDataReader.
        var reader = _GrpcDataReader;
        Thread readThread = new Thread(async () =>
        {
            Exception? error = null;
            try
            {
                // WaitToReadAsync returns false once the channel is completed, ending the loop;
                // the inner loop drains everything already buffered before waiting again.
                while (await channel.Reader.WaitToReadAsync(GrpcConnection.Token))
                {
                    CallResult item;
                    while (channel.Reader.TryRead(out item!))
                    {
                        reader.RecordsReceivedMessage(item, GrpcConnection.Token);
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception e)
            {
                Logger.LogDebug(e, "Grpc PumpResults: Crashed!");
                error = e;
            }
            finally
            {
                reader.CompleteAdding(error);
            }
        });
        readThread.Priority = ThreadPriority.AboveNormal;
        readThread.Start();
    }
}

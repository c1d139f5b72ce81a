/*
 * Adapts a RemoteDbCommand to the ADO.NET DbCommand API and runs it over a GrpcDbConnection. Text,
 * type and timeout live on that RemoteDbCommand, and the parameter collection is bound to it, so
 * each execute call sends the current state. ExecuteNonQuery and ExecuteScalar make one call and
 * read a single response value. ExecuteDbDataReader reads the column schema from the first
 * response, then starts a thread that moves the remaining results from the channel into the
 * returned reader, which the caller drains with Read.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Threading.Channels;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using CommandType = System.Data.CommandType;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

[DesignerCategory("")]
public class GrpcDbCommand : DbCommand
{
    private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
    private readonly GrpcDbParameterCollection _commandParameters;

    private readonly RemoteDbCommand _remoteDbCommand = new();
    private UpdateRowSource _updatedRowSource;
    private GrpcDbConnection _connection;
    private bool _designTimeVisible;
    private GrpcDataReader _currentReader;

    public RemoteDbCommand RemoteDbCommand => _remoteDbCommand;

    public GrpcDbCommand()
    {
        // Defaults set on the outgoing command before any setter runs: a text command and a
        // timeout value of 120.
        _remoteDbCommand.CommandType = Base.Services.CommandType.Text;
        _remoteDbCommand.CommandTimeout = 120;

        _commandParameters = new GrpcDbParameterCollection(_remoteDbCommand);
    }

    public override void Prepare()
    {
        throw new NotImplementedException();
    }

    public override string CommandText
    {
        get => _remoteDbCommand.CommandText;
        set => _remoteDbCommand.CommandText = value;
    }

    public override sealed int CommandTimeout
    {
        get => _remoteDbCommand.CommandTimeout;
        set => _remoteDbCommand.CommandTimeout = value;
    }

    public override sealed CommandType CommandType
    {
        // The two CommandType enums are converted by numeric value, so their members must share
        // numbers.
        get => (CommandType)_remoteDbCommand.CommandType;
        set => _remoteDbCommand.CommandType = (Base.Services.CommandType)value;
    }

    public override UpdateRowSource UpdatedRowSource
    {
        get => _updatedRowSource;
        set => _updatedRowSource = value;
    }

    private GrpcDbConnection Connection
    {
        get => _connection;
        set => _connection = value;
    }

    protected override DbConnection DbConnection
    {
        get => Connection;
        set
        {
            // Only the exact GrpcDbConnection type is accepted, which rejects subclasses too; a
            // null connection throws NullReferenceException here.
            if (value.GetType() != typeof(GrpcDbConnection))
                throw new ArgumentException("Non-supported DbConnection, must be GrpcDbConnection");

            Connection = (GrpcDbConnection)value;
        }
    }

    protected override DbParameterCollection DbParameterCollection => _commandParameters;

    protected override DbTransaction DbTransaction
    {
        get => throw new NotImplementedException();
        set => throw new NotImplementedException();
    }

    public override bool DesignTimeVisible
    {
        get => _designTimeVisible;
        set => _designTimeVisible = value;
    }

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
        // Each call replaces _currentReader, but a receiving thread that is already running keeps
        // feeding the reader it captured.
        _currentReader = new GrpcDataReader();
        // Read waits up to 120000 ms for each row before ending the result.
        _currentReader.TimeOutMs = 120000;

        // res is the streaming channel for messages
        var res = ServerToClient.WithBoundedResultsChannel();
        // The command object itself is attached to the request, so its current text, type, timeout
        // and parameters are what gets sent.
        res.ExecuteReader = new ExecuteReader { DbCommand = _remoteDbCommand };

        // Tells the server to execute the request.
        var response = Connection.ExecuteCommand(res);

        // The first response carries the column schema as a serialized DataTable in its binary
        // value. It is set before the receiving thread starts, so names and FieldCount are ready
        // when the caller gets the reader.
        using (var stream = new MemoryStream(response.Data.BinaryValue.ToByteArray()))
        {
            _currentReader.DataTable = DataTableSerializer.Deserialize(stream);
        }

        // Handles the proceeding responses, which consists of multiple data rows.
        RecordsReceived(res.Results);

        // Returned at once while rows arrive in the background; Read blocks until each one is
        // queued.
        return _currentReader;
    }

    public override int ExecuteNonQuery()
    {
        var res = ServerToClient.WithUnboundedResultsChannel();
        res.ExecuteNonQuery = new ExecuteNonQuery
        {
            DbCommand = _remoteDbCommand
        };

        var response = Connection.ExecuteCommand(res);

        // A response without data is reported as -1 affected rows.
        return response.Data != null
            ? response.Data.IntValue
            : -1;
    }

    public override object ExecuteScalar()
    {
        var res = ServerToClient.WithUnboundedResultsChannel();
        res.ExecuteScalar = new ExecuteScalar
        {
            DbCommand = _remoteDbCommand
        };

        var response = Connection.ExecuteCommand(res);

        return response.Data.Value;
    }

    private void RecordsReceived(Channel<CallResult> channel)
    {
        // Captured in a local so the thread keeps its own reader even if another
        // ExecuteDbDataReader call replaces _currentReader.
        var reader = _currentReader;
        var recordsReceived = new Thread(async () =>
        {
            Exception error = null;
            try
            {
                // The loop stops once Read has closed the reader, for instance after a timeout, so
                // no more rows are pushed into it.
                while (!reader.IsClosed)
                {
                    // WaitToReadAsync returns false only when the channel is completed and empty.
                    // Cancellation of the connection token throws, and that exception is passed on
                    // to the reader as its error.
                    var hasData = await channel.Reader.WaitToReadAsync(Connection._cancellationToken);

                    // Drains every buffered message before waiting again. A remote error message
                    // throws here and ends the loop.
                    while (channel.Reader.TryRead(out var item))
                        reader.RecordsReceivedMessage(item, Connection._cancellationToken);

                    if (!hasData) break;
                }
            }
            catch (InvalidOperationException)
            {
                // Ignore if adding was completed before reader was consumed in its entirety
            }
            catch (Exception e)
            {
                _logger.Debug(e, "Exception in RecordsReceived");
                // Any other failure, including a remote error, becomes the reader's error, so Read
                // throws it after returning the rows queued before it.
                error = e;
            }
            finally
            {
                // Completing adding lets Read return false, or throw the error that ended the
                // stream, at once when the queue is empty, instead of waiting out the full timeout.
                if (!reader.IsClosed) reader.CompleteAdding(error);
            }
        });
        recordsReceived.Priority = ThreadPriority.AboveNormal;
        recordsReceived.Start();
    }
}

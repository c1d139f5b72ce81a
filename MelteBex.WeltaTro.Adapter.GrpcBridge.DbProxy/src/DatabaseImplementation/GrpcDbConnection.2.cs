using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Google.Protobuf;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using NLog;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    /// <summary>   A Grpc database connection. </summary>
    [DesignerCategory("")]
    public class GrpcDbConnection : DbConnection
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>   Maximum number of buffered error lines of the child process. </summary>
        private const int MaxBufferedLines = 50;

        /// <summary>   true to disposed. </summary>
        private bool _disposed;

        /// <summary>   The cancellation token source. </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>   Name of the connection. </summary>
        private readonly string _connectionGuid;

        /// <summary>   The connection closed. </summary>
        private bool _connectionClosed;

        /// <summary>   State of the connection. </summary>
        private ConnectionState _connectionState;

        /// <summary>   The child process. </summary>
        private Process _childProcess;

        /// <summary>   The lines. </summary>
        private List<string> _lines = new List<string>();

        /// <summary>   (Immutable) the commands. </summary>
        public Channel<ServerToClient> Commands { get; } = System.Threading.Channels.Channel.CreateUnbounded<ServerToClient>(new UnboundedChannelOptions
        {
            SingleReader = true,
        });

        /// <summary>
        /// Releases the unmanaged resources used by the
        /// <see cref="T:System.Data.Common.DbConnection" /> and optionally releases the managed
        /// resources.
        /// </summary>
        /// <param name="disposing">   true to release both managed and unmanaged resources; false to
        ///                            release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            // When disposing, closing still runs after the base dispose; _disposed guards against
            // repeated work, and CloseConnection exceptions are swallowed so Dispose never throws.
            base.Dispose(disposing);
            if (_disposed || !disposing)
                return;

            try
            {
                CloseConnection();
            }
            catch (TaskCanceledException)
            {
                Logger.Debug("Task cancelled");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error cancelling task");
            }

            _disposed = true;
        }

        /// <summary>
        /// Finaliser.
        /// <para>
        /// Finalises an instance of the
        /// MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation.GrpcDbConnection
        /// class.
        /// </para>
        /// </summary>
        ~GrpcDbConnection()
        {
            // With disposing false, Dispose skips CloseConnection, so the finaliser thread never
            // blocks on the channel reply or the child process waits.
            Dispose(false);
        }


        #region Constructors

        /// <summary>   Initializes a new instance of the <see cref="GrpcDbConnection"/> class. </summary>
        /// <param name="connectionGuid">   Unique identifier for the connection. </param>
        public GrpcDbConnection(string connectionGuid)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _connectionGuid = connectionGuid;
        }

       #endregion

        #region Properties

        /// <summary>   Gets the cancellation token. </summary>
        /// <value> The cancellation token. </value>
        internal CancellationToken CancellationToken => _cancellationTokenSource.Token;

        #endregion

        #region Methods

        /// <summary>
        /// Starts a database transaction.
        /// </summary>
        /// <param name="isolationLevel">   Specifies the
        ///
        ///                                 <see cref="T:System.Data.IsolationLevel"/> for this
        ///                                 transaction. </param>
        /// <returns>   A <see cref="T:System.Data.Common.DbTransaction" /> object representing the new
        ///             transaction. </returns>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            IsolationType isolation;
            ServerToClient command; 
            DbTransaction grpcTransaction;
            Logger.Info("BeginDbTransaction");
            try
            {
                isolation = Converter.ToIsolationType(isolationLevel);
                command = ServerToClient.WithUnboundedResultsChannel();
                command.BeginTransaction = new BeginTransaction
                {
                    Isolation = isolation
                };
                // Only success matters here; an error reply has already been thrown by
                // ExecuteCommand.
                CallResult _ = ExecuteCommand(command);
                Logger.Info("Transaction started");
                grpcTransaction = new GrpcDBTransaction { _connection = this, _isolation = isolation };
            }
            catch
            {
                Logger.Error("error");
                throw;
            }

            return grpcTransaction;
        }

        /// <summary>   Signal completion. </summary>
        public void SignalCompletion()
        {
            _cancellationTokenSource.Cancel();
        }

        /// <summary>   Executes the command. </summary>
        /// <param name="command">  The command. </param>
        /// <returns>   A CallResult. </returns>
        public CallResult ExecuteCommand(ServerToClient command)
        {
            // Runs on the thread pool and blocks on the result, so the synchronous DbConnection
            // API can wait on the channel reply without capturing the caller's synchronization
            // context.
            return Task.Run(async () =>
            {
                // The channel is unbounded, so TryWrite fails only once the writer is completed;
                // WriteAsync then surfaces that state as an exception instead of dropping the
                // command.
                if (!Commands.Writer.TryWrite(command))
                    await Commands.Writer.WriteAsync(command, CancellationToken).ConfigureAwait(false);

                CallResult result = null;
                try
                {
                    result = await command.Results.Reader.ReadAsync(CancellationToken).ConfigureAwait(false);
                }
                catch (ChannelClosedException)
                {
                    // A close request may legitimately lose its reply when the helper exits or the
                    // channel is completed, so only non-close commands turn an aborted read into
                    // an error.
                    if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
                        throw new GrpcException("Command " + command.CommandName + " was aborted", string.Join(Environment.NewLine, _lines));
                }
                catch (OperationCanceledException)
                {
                    // Cancellation comes from SignalCompletion or from the child process exiting;
                    // for any command other than a close, it is reported together with the
                    // buffered stderr lines.
                    if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
                        throw new GrpcException("Command " + command.CommandName + " was aborted", string.Join(Environment.NewLine, _lines));
                }

                // A null result is returned only when a close command's read was aborted; any
                // other command throws before this point.
                if (result != null && result.IsError)
                    throw new GrpcException(command.CommandName, result.ErrorMessage);

                return result;
            }).GetAwaiter().GetResult();
        }

        /// <summary>   Closes a connection. </summary>
        private void CloseConnection()
        {
            if (_connectionClosed)
            {
                return;
            }

            // The flags are set before any messaging, so a second Close or Dispose returns at once
            // even if the shutdown below fails or hangs.
            _connectionState = ConnectionState.Closed;
            _connectionClosed = true;
            if (_childProcess == null)
                return;

            try
            {
                ServerToClient closeConnection = ServerToClient.WithUnboundedResultsChannel();
                closeConnection.CloseConnection = new CloseConnection
                {
                    Shutdown = true,
                };
                // Tell the bridge that we are closing the connection. This will prompt it to send a shutdown 
                // to the DbProxy
                ExecuteCommand(closeConnection);
            }
            catch (Exception exc)
            {
                Logger.Debug(exc,"Could not Close Connection");
            }

            Logger.Trace("Waiting for child process to close");
            // The close request above asks the bridge to shut down the helper; this gives it up to
            // 20 seconds to exit on its own before it is dropped and terminated.
            if (!_childProcess.WaitForExit(20000))
            {
                Logger.Info("Waiting for child process closed timed out");
                Logger.Trace("Child process is now closed");
            }

            Logger.Trace("Child process drop");

            // Drop any connections with this guid
            GrpcBridgeServer.Instance.DropConnection(_connectionGuid);

            // Escalation order: a polite "exit" on stdin, another 20 second wait, then Kill;
            // failures here are only logged so closing never throws from this stage.
            if (!_childProcess.HasExited)
            {
                Logger.Trace("Terminating the child process");                                
                try
                {
                    _childProcess.StandardInput.WriteLine("exit");
                    if (!_childProcess.WaitForExit(20000))
                    {
                        _childProcess.Kill();
                    }
                }
                catch (Exception e)
                {
                    Logger.Debug(e, "couldn't stop child process");
                }
            }
        }

        /// <summary>   Closes the connection. </summary>
        public override void Close()
        {
            CloseConnection();
        }

        /// <summary>   Change database. </summary>
        /// <param name="databaseName"> Name of the database. </param>
        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("Changing the database is not supported.");
        }

        /// <summary>   Opens a connection. </summary>
        /// <exception cref="InvalidOperationException">    Thrown when the requested operation is
        ///                                                 invalid. </exception>
        public override void Open()
        {
            _connectionState = ConnectionState.Connecting;

            // The state is set to Connecting before this check, but State reports Closed whenever
            // _connectionClosed is true, so a refused open still reads as Closed.
            if (_connectionClosed)
            {
                throw new InvalidOperationException("Cannot open connection (proxy was shut down)");
            }

            Logger.Info("Open Connection");
            ServerToClient openConnection = ServerToClient.WithUnboundedResultsChannel();
            openConnection.OpenConnection = new OpenConnection()
            {
                ConnectionString = ConnectionString,
                
            };
            
            try
            {
                ExecuteCommand(openConnection);
                _connectionState = ConnectionState.Open;
                Logger.Info("Connection opened");
            }
            catch
            {
                Logger.Info("Could not open connection...");
                try
                {
                    // A failed open tears down the helper process and marks the connection closed,
                    // so this instance can never be opened again.
                    CloseConnection();
                }
                catch (Exception e)
                {
                    Logger.Info(e, "Subsequent error while trying to close broken connection");
                }
                throw;
            }
        }

        /// <summary>   Gets the schema. </summary>
        /// <param name="collectionName">       Name of the collection. </param>
        /// <param name="restrictionValues">    The restriction values. </param>
        /// <returns>   The schema. </returns>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            ServerToClient getSchema = ServerToClient.WithUnboundedResultsChannel();
            List<string> restrictions = new List<string>(restrictionValues);
            getSchema.GetSchema = new GetSchema
            {
                CollectionName = collectionName
            };
            // Null restrictions cannot be stored in the protobuf string list, so they are sent as
            // this marker string; a null restrictionValues array throws here.
            getSchema.GetSchema.RestrictionValues.AddRange(restrictions.Select(x => x ?? "->NULL<-"));
            CallResult result = ExecuteCommand(getSchema);
            // The schema comes back as a serialized DataTable in the reply's binary payload.
            using (MemoryStream memoryStream = new MemoryStream(result.Data.BinaryValue.ToByteArray()))
            {
                return DataTableSerializer.Deserialize(memoryStream);
            }
        }

        #endregion

        #region Nested classes

        #endregion

        #region Abstract Implementations

        /// <summary>   The ConnectionString used by this connection. </summary>
        public override string ConnectionString { get; set; }

        /// <summary>   A database. </summary>
        public override string Database => string.Empty;

        /// <summary>   State of the connection. </summary>
        public override ConnectionState State
        {
            get
            {
                // Once closed, the connection always reports Closed regardless of the last stored
                // state.
                if (!_connectionClosed)
                    return _connectionState;

                return ConnectionState.Closed;
            }
        }

        /// <summary>   Source for the data. </summary>
        public override string DataSource => string.Empty;

        /// <summary>   Version of the server. </summary>
        public override string ServerVersion => string.Empty;

        /// <summary>   Creates database command. </summary>
        /// <returns>   The new database command. </returns>
        protected override DbCommand CreateDbCommand()
        {
            // New commands default to a 120 second timeout and plain text.
            return new GrpcDbCommand { Connection = this, CommandTimeout = 120, CommandType = CommandType.Text };
        }

        /// <summary>   Opens the given file for reading and closes it again. </summary>
        /// <param name="path">  The file path. </param>
        private void ExecuteRunTask(string path)
        {
            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
            {
            }
        }

        /// <summary>   Starting the java exe. </summary>
        /// <exception cref="CouldNotStartProxyException">  Thrown when a Could Not Start Proxy error
        ///                                                 condition occurs. </exception>
        /// <param name="jetExeFullName">   Name of the jet exe file. </param>
        /// <param name="host">             The host. </param>
        /// <param name="port">             The port. </param>
        /// <param name="guid">             Unique identifier for the GUID. </param>
        public void StartJetExe(string jetExeFullName, string host, int port, string guid)
        {

            _childProcess = new Process();
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            string fullname = Path.GetFullPath(jetExeFullName);
            string directory = Path.GetDirectoryName(fullname);
            string exeName = Path.GetFileName(fullname);
            if (directory == null)
            {
                throw new CouldNotStartProxyException("Could not locate that jetty exe");
            }
            _childProcess.StartInfo.FileName = jetExeFullName;
            _childProcess.StartInfo.UseShellExecute = false;
            // The helper receives host, port and guid as space-separated arguments, so none of
            // them may contain spaces.
            _childProcess.StartInfo.Arguments = host + " " + port + " " + guid;

            _childProcess.StartInfo.RedirectStandardError = true;
            _childProcess.StartInfo.RedirectStandardOutput = true;
            _childProcess.StartInfo.RedirectStandardInput = true;
            _childProcess.OutputDataReceived += (s, e) => Logger.Info("DBP: {0}", e.Data);
            _childProcess.ErrorDataReceived += HandleDbpProcessError;
            _childProcess.StartInfo.CreateNoWindow = true;

            _childProcess.EnableRaisingEvents = true;
            _childProcess.Exited += ChildProcessOnExited;

            // Retries the start up to 12 attempts with 50 ms pauses (about 0.55 s of waiting)
            // before giving up with CouldNotStartProxyException.
            int times = 0;
            while (true)
            {
                try
                {
                    _childProcess.Start();
                    break;
                }
                catch (Exception ex)
                {
                    if (times <= 10) {
                        System.Threading.Thread.Sleep(50);
                    }
                    else
                    {
                        throw new CouldNotStartProxyException("Could not start process", ex);
                    }
                }
                
                times++;
                continue;
            }
            
            // Asynchronous reading must start only after Start succeeds; the redirected streams
            // feed the Info log and the stderr line buffer.
            _childProcess.BeginOutputReadLine();
            _childProcess.BeginErrorReadLine();
            _connectionClosed = false;
        }

        /// <summary>   Handles the process is exited if the backend is closed too early(even before connection). </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void ChildProcessOnExited(object sender, EventArgs e)
        {
            // Cancels any pending channel write or read in ExecuteCommand, so callers fail instead
            // of waiting forever for a helper that has exited.
            if (sender == _childProcess)
                _cancellationTokenSource.Cancel();
        }

        /// <summary>   Handles the DBP process error condition. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void HandleDbpProcessError(object sender, DataReceivedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e?.Data) == false)
            {
                // The buffer is trimmed before the insert, so it settles at MaxBufferedLines + 1
                // entries (51); the newest line is kept at index 0 and the oldest is dropped from
                // the end.
                while (_lines.Count > MaxBufferedLines)
                {
                    _lines.RemoveAt(_lines.Count-1);
                }

                // Lines are kept newest first, so the text attached to a GrpcException from
                // ExecuteCommand lists the most recent error output at the top.
                _lines.Insert(0, e.Data);
                Logger.Error("DBP: {0}", e.Data);
            }
        }
        
        #endregion
    }
}

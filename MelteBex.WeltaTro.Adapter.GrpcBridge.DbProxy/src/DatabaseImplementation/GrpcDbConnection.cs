/*
 * Presents a separately launched worker process as an ADO.NET connection. Each request is queued
 * on the single-reader Commands channel, and the reply is awaited on that command's own Results
 * channel. StartJetExe launches the worker, Open sends OpenConnection, and transactions and schema
 * queries go through the same ExecuteCommand path. Close and Dispose end it all through
 * GracefulShutdown. The _sessionLifetime token is cancelled by SignalCompletion or when the worker
 * exits, which aborts any pending wait, while recent worker stderr lines are kept so that failure
 * messages can include them.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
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
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

[DesignerCategory("")]
public class GrpcDbConnection : DbConnection
{
	private static readonly ILogger logger = LogManager.CreateLogger<GrpcDbConnection>();

	private bool _disposed;

	/// <summary>
	/// Replaced in StartJetExe once cancelled, so a restarted worker gets a live token rather than
	/// one that fails every wait at once.
	/// </summary>
	private CancellationTokenSource _sessionLifetime = new CancellationTokenSource();

	/// <summary>
	/// Newest-first buffer of worker stderr lines, joined into GrpcException details when a
	/// command's wait is aborted.
	/// </summary>
	private readonly List<string> _lastOutputLines = new List<string>();

	private const int ERROR_LINES_TO_CAPURE = 50;

	private readonly Channel<ServerToClient> _commands = Channel.CreateUnbounded<ServerToClient>(
		new UnboundedChannelOptions{SingleReader=true});
	public Channel<ServerToClient> Commands => _commands;

	private readonly string connectionGuid;
	/// <summary>
	/// Set by GracefulShutdown and cleared by StartJetExe; while set, State reports Closed whatever
	/// _connectionState holds.
	/// </summary>
	private bool closed;

	private ConnectionState _connectionState;
	private Process? worker;
	private string? connectionString;

	public GrpcDbConnection(string connectionGuid)
	{
		this.connectionGuid = connectionGuid;
	}

	~GrpcDbConnection()
	{
		Dispose(false);
	}

	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		// Both Dispose and the finalizer reach this point. Only Dispose shuts down, and the flag
		// lets shutdown run only once per instance.
		if (_disposed || !disposing)
			return;

		try
		{
			// Runs at most once per instance, and any exception it throws is logged rather than
			// propagated, so Dispose itself does not throw from here.
			GracefulShutdown();
		}
		catch (TaskCanceledException)
		{
			logger.LogDebug("Shutdown of the connection was cancelled while disposing");
		}
		catch (Exception e)
		{
			logger.LogError(e, "Exception while disposing the connection");
		}

		_disposed = true;
	}

	internal CancellationToken Token => _sessionLifetime.Token;

	protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
	{
		logger.LogInformation($"{nameof(GrpcDbConnection)}.{nameof(GrpcDbConnection.BeginDbTransaction)} was called before JetOpen got called");
		IsolationType isolation = Converter.ToIsolationType(isolationLevel);
		// The command carries its own results channel, which ExecuteCommand reads for the reply.
		ServerToClient beginTransactionCommand = ServerToClient.WithUnboundedResultsChannel();
		beginTransactionCommand.BeginTransaction = new BeginTransaction()
		{
			Isolation = isolation
		};

		try
		{
			// If the call fails, the exception propagates and no transaction object is created.
			ExecuteCommand(beginTransactionCommand);
			logger.LogInformation($"{nameof(GrpcDbConnection)}.{nameof(GrpcDbConnection.BeginDbTransaction)} finished executing JetBeginTransaction via grpc now. ");
		}
		catch
		{
			logger.LogError($"{nameof(GrpcDbConnection)}.{nameof(GrpcDbConnection.BeginDbTransaction)} caught an exception. ");
			throw;
		}

		GrpcDBTransaction transaction = new GrpcDBTransaction()
		{
			IsolationLevel_IsolationType = isolation,
			Connection = this
		};
		return transaction;
	}
    
	public void SignalCompletion()
	{
		// Cancel any pending grpc calls by signaling the token
		_sessionLifetime.Cancel();
	}

	public CallResult ExecuteCommand(ServerToClient command)
	{
		// Runs the async path on a thread-pool thread and blocks the caller until the reply
		// arrives or the wait fails.
		return Task.Run(() => ExecuteCommandAsync(command)).GetAwaiter().GetResult();
	}
	private async Task<CallResult> ExecuteCommandAsync(ServerToClient command)
	{
		// Try to write non-blocking first
		if (!_commands.Writer.TryWrite(command))
		{
			// Fall back to async write if the non-blocking write failed
			await _commands.Writer.WriteAsync(command, _sessionLifetime.Token).ConfigureAwait(false);
		}

		CallResult? result = null;
		try
		{
			// Fails with OperationCanceledException once the session token is cancelled, for
			// example after the worker process exits.
			result = await command.Results.Reader.ReadAsync(_sessionLifetime.Token).ConfigureAwait(false);
		}
		catch (ChannelClosedException)
		{
			// For a CloseConnection command a closed or cancelled wait is expected, so it falls
			// through with result still null.
			if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
			{
				throw new GrpcException(
					$"The channel is closed while trying to execute grpc command {command.CommandName}",
					string.Join("\n", _lastOutputLines));
			}
		}
		catch (OperationCanceledException)
		{
			if (command.SubtypeCase != ServerToClient.SubtypeOneofCase.CloseConnection)
			{
				// Includes the last captured stderr lines of the worker, since its exceptions
				// reach only that stream.
				throw new GrpcException(
					$"The channel is closed while trying to execute grpc command {command.CommandName}",
					string.Join("\n", _lastOutputLines));
			}
		}

		if (result != null && result.IsError)
		{
			throw new GrpcException(command.CommandName, result.ErrorMessage);
		}

		// This is null only for an aborted CloseConnection command; every other command either
		// returns its result or throws.
		return result!;
	}

    
	private void GracefulShutdown()
	{
		if (closed)
			return;

		// Marks the connection closed before any remote call, so a re-entrant or repeated call
		// returns at the guard above.
		_connectionState = ConnectionState.Closed;
		closed = true;
		if (worker == null)
			return;
		try
		{
			//Request shutdown of the JetLayer and JetProj
			ServerToClient command = ServerToClient.WithUnboundedResultsChannel();
			command.CloseConnection = new CloseConnection()
			{
				Shutdown = true
			};
			// Failures are only logged, because the worker is still waited on and, if needed,
			// killed below.
			ExecuteCommand(command);
		}
		catch (Exception e)
		{
			logger.LogDebug(e, "Exception while trying to close connection on execution side ");
		}

		logger.LogTrace("Waiting for worker to close Connection ");

		// Graceful waiting for shutdown
		if (!worker.WaitForExit(20000))
		{
			logger.LogInformation($"{nameof(GracefulShutdown)} Connection-closing was unsuccessful.");
			logger.LogTrace("Waiting for worker to close Connection - unsuccessful");
		}

		logger.LogTrace("Waiting for worker to close Connection - dropping connection");
		var sessionManager = ServerStartup.Instance.GetGrpcBridgeServerInstance();
		// Dropped regardless of whether the worker exited in time.
		sessionManager.DropConnection(connectionGuid);

		if (!worker.HasExited)
		{
			logger.LogTrace("Worker was not finished,trying to close it");
			try
			{
				// Second attempt: an "exit" line on stdin, a further 20 s wait, then Kill, so the
				// worst case is about 40 s of waiting.
				worker.StandardInput.WriteLine("exit");
				if (!worker.WaitForExit(20000))
				{
					worker.Kill();
				}
			}
			catch (Exception e)
			{
				logger.LogDebug(e, "Worker couldn't be killed, no process was found at the given id.");
			}
		}
	}

	public override void Close() => GracefulShutdown();

	public override void ChangeDatabase(string databaseName)
	{
		throw new NotImplementedException();
	}

	public override void Open()
	{
		// Connecting is set before the closed check, but State still reports Closed while closed
		// is true.
		this._connectionState = ConnectionState.Connecting;
		if (closed)
		{
			throw new InvalidOperationException("Already open");
		}
		
		logger.LogInformation((string?) "((GrpcConnection) dbConnection).SetProject");
		ServerToClient jetOpenCommand = ServerToClient.WithUnboundedResultsChannel();
		
		jetOpenCommand.OpenConnection = new OpenConnection()
		{
			ConnectionString = ConnectionString
		};
		try
		{
			ExecuteCommand(jetOpenCommand);
			this._connectionState = ConnectionState.Open;
			logger.LogInformation((string?) "dbConnection.SetProject Connection completed");
		}
		catch
		{
			logger.LogInformation((string?) "dbConnection.SetProject Connection failed");
			try
			{
				// Tears down the worker so a failed open does not leave it running; the original
				// exception is then rethrown.
				GracefulShutdown();
			}
			catch (Exception e)
			{
				logger.LogInformation(e, (string?) "dbConnection.SetProject Connection graceful shutdown failed");
			}

			throw;
		}
	}

	public override DataTable GetSchema(string collectionName, string[] restrictionValues)
	{
		ServerToClient getSchemaCommand = ServerToClient.WithUnboundedResultsChannel();
		// The List constructor throws ArgumentNullException if restrictionValues is null.
		List<string> restrictions = new List<string>(restrictionValues);
		
		getSchemaCommand.GetSchema = new GetSchema
		{
			CollectionName = collectionName
		};
		// Null restriction entries are sent as the literal string "null".
		getSchemaCommand.GetSchema.RestrictionValues.AddRange(restrictions.Select(x => x ?? "null"));
		
		CallResult result = ExecuteCommand(getSchemaCommand);
		
		// The reply's binary payload holds a serialized DataTable, which is rebuilt from its
		// bytes.
		using (MemoryStream stream = new MemoryStream(result.Data.BinaryValue.ToByteArray()))
		{
			return DataTableSerializer.Deserialize(stream);
		}
	}

	public override string ConnectionString { get => connectionString; set => connectionString = value; }

	public override string Database => string.Empty;

	public override ConnectionState State => closed ? ConnectionState.Closed : this._connectionState;

	public override string DataSource => string.Empty;

	public override string ServerVersion => string.Empty;

	protected override DbCommand CreateDbCommand()
	{
		GrpcDbCommand grpcCommand = new GrpcDbCommand();
		grpcCommand.Connection = this;
		grpcCommand.CommandType = System.Data.CommandType.Text;
		// ADO.NET command timeouts are in seconds, so this is two minutes.
		grpcCommand.CommandTimeout = 120;
		return grpcCommand;
	}

	private void HashFile(string fileName)
	{
		using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read))
		{
		}
	}

	public void StartJetExe(string jetExeFullName, string host, int port,string guid)
	{
		worker = new Process();
		if (_sessionLifetime.IsCancellationRequested)
		{
			_sessionLifetime = new CancellationTokenSource();
		}
		string fullPath = Path.GetFullPath(jetExeFullName);
		string? directoryName = Path.GetDirectoryName(fullPath);
		if (directoryName == null)
		{
			throw new CouldNotStartProxyException($"Executable name {jetExeFullName} had no directory name");
		}

		worker.StartInfo.FileName = jetExeFullName;
		worker.StartInfo.UseShellExecute = false;
		// The worker receives host, port and guid as three space-separated arguments.
		worker.StartInfo.Arguments = host + " " + port + " " + guid;
		worker.StartInfo.RedirectStandardError =
			true; // Exceptions are not thrown via tcp and should therefore be collected
		worker.StartInfo.CreateNoWindow = true;
		worker.ErrorDataReceived += DbProcessOnErrorDataReceived;
		worker.StartInfo.RedirectStandardInput = true;
		worker.StartInfo.RedirectStandardOutput = true;
		worker.OutputDataReceived += (sender, args) =>
		{
			logger.LogInformation("Output from worker process: {Output}", args.Data);
		};
		worker.EnableRaisingEvents = true;
		worker.Exited += Worker_Exited;
		// Trace: tries with counter values 0 through 11 fail before the check at 11 exceeds 10, so
		// at most 12 starts are attempted, with a 50 ms sleep after each failed try that is not
		// the last.
		int tryCounter = 0;
		while (true)
		{
			try
			{
				worker.Start();
				break;
			}
			catch (Exception e)
			{
				if (tryCounter > 10)
				{
					throw new CouldNotStartProxyException("Could not start grpc process after 10 tries", e);
				}

				Thread.Sleep(ERROR_LINES_TO_CAPURE);
			}

			tryCounter += 1;
		}

		// Asynchronous reads must begin after Start, and they fire the output and error handlers
		// for each line.
		worker.BeginOutputReadLine();

		worker.BeginErrorReadLine();
		// Reopens an instance that an earlier GracefulShutdown had closed.
		closed = false;
	}

	private void Worker_Exited(object? sender, EventArgs e)
	{
		// Handlers from an earlier worker process stay attached, so only the current worker's exit
		// cancels the session.
		if (sender == worker)
			_sessionLifetime.Cancel();
	}

	private void DbProcessOnErrorDataReceived(object sender, DataReceivedEventArgs e)
	{
		// Ensure that we have errors in console
		if (!string.IsNullOrWhiteSpace(e?.Data))
		{
			// We don't want more entries than the number of lines we capture otherwise it will be to costly as the size of a list will slow down the removal procedure after some time
			while (_lastOutputLines.Count > ERROR_LINES_TO_CAPURE)
				_lastOutputLines.RemoveAt(_lastOutputLines.Count - 1);
			_lastOutputLines.Insert(0, e.Data);
			logger.LogError("GrpcDbConnection.DbProcessOnErrorDataReceived: {ErrorMessage}", e.Data);
		}
	}
}

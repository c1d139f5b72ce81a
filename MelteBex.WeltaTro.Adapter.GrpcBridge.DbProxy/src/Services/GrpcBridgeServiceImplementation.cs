/*
 * Bridges a gRPC client to queued database commands: commands are pushed to the client over a
 * server stream, and the client's replies are routed back to the commands waiting for them.
 * InitiateCommunication drains one connection's command channel, registers each command in the
 * shared ResponseWaitList and writes it to the response stream. ReportResult and
 * ReportResultsStream read client messages, find the command by MessageId and write the CallResult
 * into that command's Results channel. ReportResult completes a command after its first reply,
 * while ReportResultsStream keeps commands registered until its stream ends, so one command can
 * receive several results.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Grpc.Core;

using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation;

using Microsoft.Extensions.Logging;

using static MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services.GrpcBridgeService;

using LogManager = MelteBex.WeltaTro.Contracts.LogManager;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.Services
{
  public class GrpcBridgeServiceImplementation : GrpcBridgeServiceBase
  {
    private GrpcBridgeServer MyServer { get; }
    private CancellationToken ApplicationCancellationToken { get; }
    private static readonly ILogger logger = LogManager.CreateLogger<GrpcBridgeServiceImplementation>();
    private static long gid;


    public GrpcBridgeServiceImplementation(GrpcBridgeServer server, CancellationToken cancellationToken )
    {
      this.MyServer = server;
      this.ApplicationCancellationToken = cancellationToken;
    }

    public override async Task InitiateCommunication(InitiateMessage request, IServerStreamWriter<ServerToClient> responseStream, ServerCallContext context)
    {
      logger.LogInformation("Beginning call to InitiateCommunication()" );

      GrpcDbConnection connection;
      try
      {
        connection = this.MyServer.GetConnection(request.ConnectionId);
        // Completing the writer when the connection's token fires makes WaitToReadAsync return
        // false once the remaining commands are read, so the loop ends instead of waiting on an
        // idle queue.
        using (var applicationStopRegistration = this.ApplicationCancellationToken
          .Register(() => { connection.Commands.Writer.TryComplete(); }))
        using (var connectionClosedRegistration = connection.Token
          .Register(() => { connection.Commands.Writer.TryComplete(); }))
        {
          var finished = false;
          while (!finished && await connection.Commands.Reader.WaitToReadAsync(this.ApplicationCancellationToken))
          {
            while (connection.Commands.Reader.TryRead(out var cmd))
            {
              if (cmd == null)
                throw new GrpcException("Command was null", $"A null command was in the command queue for connection {request.ConnectionId}");
              // The command is registered before it is written, so a reply that arrives right
              // after the write can already be matched by MessageId.
              cmd = ResponseWaitList.Instance.AddToList(cmd);
              try
              {
                await responseStream.WriteAsync(cmd);
              }
              catch
              {
                // Completing the results channel releases whoever is reading this command's
                // results, since no reply can come over a broken stream.
                cmd.Results.Writer.TryComplete();
                finished = true;
                break; // the connection is not there anymore
              }

              // A shutdown close command is still sent to the client, and only then does the call
              // end.
              if (cmd.CloseConnection is { Shutdown: true })
              {
                finished = true;
                break;
              }
            }
          }
        }

        logger.LogTrace("GrpcBridgeService has finished" );
      }
      catch (Exception e)
      {
        logger.LogError(e, $"Exception in {nameof(InitiateCommunication)}");
        // Rethrowing after logging lets gRPC report the failure to the caller.
        throw;
      }
    }

    public override async Task<Empty> ReportResult(IAsyncStreamReader<ClientToServer> requestStream, ServerCallContext context)
    {
      ServerToClient cmd;
      try
      {
        while (await requestStream.MoveNext(this.ApplicationCancellationToken))
        {
          var analysisResult = requestStream.Current;
          // Remove takes the command out of the list, so only the first reply for a MessageId is
          // delivered, and replies with unknown ids are skipped.
          if (ResponseWaitList.Instance.Remove(analysisResult.MessageId, out cmd))
          {
            // TryWrite fails when the channel has no room. WriteAsync then waits for space or for
            // the application token.
            if (!cmd.Results.Writer.TryWrite(analysisResult.CallResult))
              await cmd.Results.Writer.WriteAsync(analysisResult.CallResult, this.ApplicationCancellationToken);
            cmd.Results.Writer.TryComplete();
            cmd = null;
          }
        }
      }
      catch (Exception e)
      {
        // Errors, including cancellation, are logged and swallowed, so the call still returns
        // Empty.
        logger.LogWarning(e, "Exception during ReportResult");
      }

      logger.LogTrace("Call to ReportResult Done");
      return new Empty();

    }

    public override async Task<Empty> ReportResultsStream(IAsyncStreamReader<ClientToServer> requestStream, ServerCallContext context)
    {
      ServerToClient cmd = null;
      // The set records every command that got a result so the finally block can clean them up,
      // and it holds each command once even after repeated replies.
      var matched = new HashSet<ServerToClient>();
      try
      {
        while (await requestStream.MoveNext(this.ApplicationCancellationToken))
        {
          var analysisResult = requestStream.Current;
          // Get leaves the command registered, so later messages with the same MessageId still
          // reach it.
          if (ResponseWaitList.Instance.Get(analysisResult.MessageId, out cmd))
          {
            matched.Add(cmd);
            if (!cmd.Results.Writer.TryWrite(analysisResult.CallResult))
              await cmd.Results.Writer.WriteAsync(analysisResult.CallResult, this.ApplicationCancellationToken);
          }
        }
      }
      catch (Exception e)
      {
        logger.LogWarning(e, "Exception during ReportResult");
      }
      finally
      {
        // When the stream ends, every matched command is removed and its results
        // completed.
        foreach (var matchedCmd in matched)
        {
          ResponseWaitList.Instance.Remove(matchedCmd.MessageId, out _);
          matchedCmd.Results.Writer.TryComplete();
        }
      }

      return new Empty();

    }
  }
}

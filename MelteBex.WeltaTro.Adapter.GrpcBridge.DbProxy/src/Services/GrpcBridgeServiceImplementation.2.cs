/*
 * Relays commands between a server side and a gRPC client: InitiateCommunication drains a
 * connection's command channel and streams each command to the client, while ReportResult and
 * ReportResultsStream read the client's answers and feed them into each command's own results
 * channel. Each command gets a fresh id from a shared counter and waits in a shared pending map,
 * so a command must be streamed by InitiateCommunication before any answer for it can be matched.
 * ReportResult completes a command on its first result, while ReportResultsStream accepts several
 * results per command and completes them when its stream ends.
 */
using System.Collections.Concurrent;
using Grpc.Core;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation.Factories;
using NLog;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.Services;

public class GrpcBridgeServiceImplementation : GrpcBridgeService.GrpcBridgeServiceBase
{
    private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    private readonly GrpcBridgeServer server;
    private readonly CancellationToken cancellationToken;
    /// <summary>
    /// Last id handed out; Interlocked.Increment keeps ids unique across concurrent streams, and
    /// the first id is 1.
    /// </summary>
    private long messageId;
    /// <summary>
    /// Commands sent to the client whose results are still open, keyed by message id; filled by
    /// InitiateCommunication and emptied by the two report methods.
    /// </summary>
    private readonly ConcurrentDictionary<long, ServerToClient> callsWaitingForResult = new ConcurrentDictionary<long, ServerToClient>();

    public GrpcBridgeServiceImplementation(GrpcBridgeServer server, CancellationToken cancellationToken)
    {
        this.server = server;
        // Shared by every stream on this instance: cancelling it ends the command loop and the
        // result reads alike.
        this.cancellationToken = cancellationToken;
    }

    public override async Task InitiateCommunication(InitiateMessage request, IServerStreamWriter<ServerToClient> responseStream, ServerCallContext context)
    {
        // wait until abort or channel is closed...
        logger.Info("Waiting for calls.");
        try
        {
            var connection = server.GetConnection(request.ConnectionId);
            // Completing the command writer on either cancellation makes WaitToReadAsync return
            // false, so the loop ends instead of waiting forever.
            using (var abortRegistration = cancellationToken.Register(() =>
                    connection.Commands.Writer.TryComplete()))
            using (var connectionAbortRegistration = connection.CancellationToken.Register(() =>
                    connection.Commands.Writer.TryComplete()))
            {
                var stop = false;
                while (true)
                {
                    // Drains every command already queued before waiting again.
                    while (connection.Commands.Reader.TryRead(out var serverToClient))
                    {
                        if (serverToClient == null)
                        {
                            throw new GrpcException("Fatal error - null ServerToClient received","");
                        }

                        var messageId = Interlocked.Increment(ref this.messageId);
                        serverToClient.MessageId = messageId;
                        // Registered before the write so that a result the client sends back at
                        // once is already found.
                        if (!callsWaitingForResult.TryAdd(messageId, serverToClient))
                        {
                            // should never happen...
                            throw new GrpcException($"Fatal error. Unable to add message id {messageId}.","");
                        }

                        try
                        {
                            await responseStream.WriteAsync(serverToClient).ConfigureAwait(false);
                        }
                        catch
                        {
                            // in case of a problem, we have to complete the message and inform the GrpcClient...
                            serverToClient.Results.Writer.TryComplete();
                            // A failed write ends the whole stream, not just this command.
                            stop = true;
                            break;
                        }

                        // A command with CloseConnection.Shutdown set is still sent, then ends the
                        // stream; any other command keeps the loop going.
                        var closeConnection = serverToClient.CloseConnection;
                        if (closeConnection == null || !closeConnection.Shutdown)
                        {
                            continue;
                        }

                        // in this case we need to close everything...
                        stop = true;
                        break;
                    }

                    // False means the channel was completed, for example by one of the
                    // cancellation registrations above.
                    if (!stop && await connection.Commands.Reader.WaitToReadAsync(cancellationToken).ConfigureAwait(false))
                    {
                        continue;
                    }

                    break;
                }
            }

            // stop waiting for Results
            logger.Trace("Stopped waiting for channel items.");
        }
        catch (Exception exception)
        {
            logger.Error(exception, "Error in Initiate Communication.");
            // Rethrown so the gRPC call fails instead of ending normally.
            throw;
        }
    }

    public override async Task<Empty> ReportResult(IAsyncStreamReader<ClientToServer> requestStream, ServerCallContext context)
    {
        try
        {
            while (await requestStream.MoveNext(cancellationToken).ConfigureAwait(false))
            {
                var result = requestStream.Current;
                // TryRemove makes the first result for an id the only one delivered; a later
                // result with that id is logged as unknown.
                if (callsWaitingForResult.TryRemove(result.MessageId, out var serverToClient))
                {

                    // TryWrite fails when the results channel has no room, and WriteAsync then
                    // waits for space.
                    if (serverToClient.Results.Writer.TryWrite(result.CallResult))
                    {
                        // all is well...
                    }
                    else
                    {
                        await serverToClient.Results.Writer.WriteAsync(result.CallResult, cancellationToken).ConfigureAwait(false);
                    }

                    serverToClient.Results.Writer.TryComplete();
                    serverToClient = null;
                }
                else
                {
                    logger.Warn("Can't find Result {0} in 'callsWaitingForResult'.", result.MessageId);
                }
            }

        }
        catch (Exception exception)
        {
            // Errors are only logged, so the client still receives an Empty reply.
            logger.Warn(exception, "Error in Report Result.");
        }

        logger.Trace("Result Reporting finished.");
        return new Empty();
    }

    public override async Task<Empty> ReportResultsStream(IAsyncStreamReader<ClientToServer> requestStream, ServerCallContext context)
    {
        ServerToClient serverToClient = null;
        var matchedCalls = new HashSet<ServerToClient>();
        try
        {
            while (await requestStream.MoveNext(cancellationToken).ConfigureAwait(false))
            {
                var result = requestStream.Current;
                // TryGetValue leaves the entry in place so further results with the same id keep
                // matching.
                if (callsWaitingForResult.TryGetValue(result.MessageId, out var matched))
                {
                    serverToClient = matched;
                    // The set holds each command once however many results arrive; results with
                    // ids 5, 5 and 7 leave two commands in it.
                    matchedCalls.Add(serverToClient);

                    if (serverToClient.Results.Writer.TryWrite(result.CallResult))
                    {
                        // all is well...
                    }
                    else
                    {
                        await serverToClient.Results.Writer.WriteAsync(result.CallResult, cancellationToken).ConfigureAwait(false);
                    }
                }
                else
                {
                    logger.Warn("Can't find Result {0} in 'callsWaitingForResult'.", result.MessageId);
                }
            }

        }
        catch (Exception exception)
        {
            logger.Warn(exception, "Error in client stream.");
        }
        finally
        {
            // Every matched call on this stream is removed and its results completed.
            foreach (var call in matchedCalls)
            {
                // Runs whether the client stream ended normally or with an error, so each matched
                // waiter learns its results are finished.
                callsWaitingForResult.TryRemove(call.MessageId, out _);
                call.Results.Writer.TryComplete();
            }
        }

        return new Empty();
    }
}

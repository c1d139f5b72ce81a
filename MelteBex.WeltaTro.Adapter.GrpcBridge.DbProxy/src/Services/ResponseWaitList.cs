/*
 * Keeps a process-wide registry of outgoing ServerToClient commands keyed by a message id.
 * AddToList stamps each command with a new, increasing id and stores it, so a response can later
 * be matched to its command by that id. Get looks a command up and Remove takes it out; both log a
 * warning and return false when the id is absent.
 */
using System.Collections.Concurrent;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.Services;

public class ResponseWaitList
{
    private long _Counter;
    public ConcurrentDictionary<long, ServerToClient> Responses { get; private set; }

    private static readonly ILogger Logger = LogManager.CreateLogger<ResponseWaitList>();

    /// <summary>
    /// Lazy's default mode is thread-safe, so exactly one instance is created, on first access.
    /// </summary>
    private static readonly Lazy<ResponseWaitList> _Instance = new Lazy<ResponseWaitList>(() => new ResponseWaitList());

    public static ResponseWaitList Instance => _Instance.Value;

    private ResponseWaitList()
    {
        Responses = new ConcurrentDictionary<long, ServerToClient>();
    }

    public ServerToClient AddToList(ServerToClient cmd)
    {
        // Interlocked keeps ids unique across threads; the first command gets id 1.
        long messageId = Interlocked.Increment(ref _Counter);
        cmd.MessageId = messageId;
        if (!Responses.TryAdd(messageId, cmd))
        {
            throw new GrpcException($"Failed to store the command {messageId} to wait list", "");
        }

        return cmd;
    }

    public bool Remove(long messageId, out ServerToClient correspondingResponse)
    {
        if (!Responses.TryRemove(messageId, out correspondingResponse))
        {
            // On a miss the out value is null and false is returned.
            Logger.LogWarning($"No wait entry found for message: {messageId}");
            return false;
        }

        return true;
    }

    public bool Get(long messageId, out ServerToClient correspondingResponse)
    {
        if (!Responses.TryGetValue(messageId, out correspondingResponse))
        {
            Logger.LogWarning($"No retrieving entry found for message: {messageId}");
            return false;
        }

        return true;
    }
}

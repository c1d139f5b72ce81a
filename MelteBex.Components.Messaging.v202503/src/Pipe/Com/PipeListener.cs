/*
 * Serves one named pipe: a background loop accepts each client connection and hands it to its own
 * thread. That thread reads one complete message, passes the text to the handler given at
 * construction and writes the handler's reply back before closing. Run starts the loop once; Stop
 * cancels it and waits on a manual-reset handle that the loop sets in its finally block when it
 * exits.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MelteBex.Components.Messaging.v202503.Contracts.Pipe.Com;

public class PipeListener
{
    private bool _running;
    private Task _runningTask;
    private readonly Func<string, string> _requestHandler;
    private readonly CancellationTokenSource _cancelTokenSrc;
    private string _pipeName = "";
    private readonly EventWaitHandle _terminateHandle = new(false, EventResetMode.ManualReset);

    public PipeListener(string pipeName, Func<string, string> requestHandler)
    {
        _requestHandler = requestHandler;
        _pipeName = pipeName;
        _cancelTokenSrc = new CancellationTokenSource();
    }

    public void Run()
    {
        // _running makes a second Run a no-op; after Stop the token stays cancelled, so a later
        // Run starts a loop that exits at once.
        if (_running) return;
        _running = true;
        _runningTask = Task.Run(() => ServerLoop(_cancelTokenSrc.Token));
    }

    /// <summary>
    /// Blocks until ServerLoop finishes; before Run there is no loop to wait for.
    /// </summary>
    public void Stop()
    {
        _running = false;
        _cancelTokenSrc.Cancel();
        if (_runningTask != null)
            _terminateHandle?.WaitOne();
    }

    private async void ProcessClientThread(object o)
    {
        try
        {
            if (o is not NamedPipeServerStream pipeStream) return;
            var requestString = GetReceivedMessage(pipeStream);
            var requestBits = Encoding.UTF8.GetBytes(_requestHandler(requestString));
            if (requestBits != null)
                pipeStream.Write(requestBits, 0, requestBits.Length);
            pipeStream.Close();
            pipeStream.Dispose();
        }
        catch
        {
            // ignored
        }
    }

    private async Task ProcessNextClient(CancellationToken cancelToken)
    {
        NamedPipeServerStream pipeStream = null;
        try
        {
            // Up to 254 server instances may share the pipe name; message mode lets both sides
            // treat one write as a whole message through IsMessageComplete.
            pipeStream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, 254,
                PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            // A cancellation from Stop ends the wait with OperationCanceledException, which is
            // swallowed so the loop then sees the token and exits.
            await pipeStream.WaitForConnectionAsync(cancelToken).ConfigureAwait(false);
            // Each client gets its own thread, so the loop can at once create the next server
            // instance and accept another client.
            if (!cancelToken.IsCancellationRequested)
                new Thread(ProcessClientThread).Start(pipeStream);
        }
        catch (IOException)
        {
            if (pipeStream?.IsConnected == true)
                pipeStream.Disconnect();
            pipeStream?.Dispose();
        }
        catch (OperationCanceledException)
        {
        }
    }

    private async Task ServerLoop(CancellationToken cancelToken)
    {
        try
        {
            while (!cancelToken.IsCancellationRequested)
                await ProcessNextClient(cancelToken).ConfigureAwait(false);
        }
        finally
        {
            _terminateHandle.Set();
        }
    }

    /// <summary>
    /// Read messages until end of message
    /// </summary>
    private string GetReceivedMessage(NamedPipeServerStream pipeStream)
    {
        string result = null;
        using (var messageStream = new MemoryStream())
        {
            var buffer = new byte[4096];
            do
            {
                // Read may return fewer bytes than the buffer holds, and only that count is
                // copied; reading repeats until the pipe reports the message complete, so a
                // message over 4096 bytes arrives in several chunks.
                messageStream.Write(buffer, 0, pipeStream.Read(buffer, 0, buffer.Length));
            }
            while (!pipeStream.IsMessageComplete);
            result = Encoding.UTF8.GetString(messageStream.ToArray());
        }
        return result;
    }
}

/*
 * Named-pipe server that accepts clients one after another on a background task and answers each
 * one on its own thread. ServerLoop repeatedly calls ProcessNextClient, which creates a fresh
 * message-mode server instance, awaits a connection and hands the stream to ProcessClientThread.
 * That method reads the whole request, passes the text to the supplied handler, writes back the
 * handler's non-null reply and closes the stream. Run must be called to start the loop; Stop
 * cancels the pending wait and blocks until ServerLoop signals _terminateHandle from its finally
 * block.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace MelteBex.Components.Messaging.Contracts.Pipe.Com
{
    public class PipeListener
    {
        /// <summary>
        /// Guards Run against starting a second loop.
        /// </summary>
        bool _running = false;
        private Task _runningTask;
        /// <summary>
        /// Manual-reset, so once ServerLoop sets it, every later WaitOne in Stop returns at once.
        /// </summary>
        private readonly EventWaitHandle _terminateHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
        private Func<string, string> _requestHandler;

        private readonly CancellationTokenSource _cancelTokenSrc;
        private string _pipeName = "";

        public PipeListener(string pipeName, Func<string, string> requestHandler)
        {
            _requestHandler = requestHandler;
            _pipeName = pipeName;
            _cancelTokenSrc = new CancellationTokenSource();
        }

        public void Run()
        {
            if(!_running)
            {
                _running = true;
                _runningTask = Task.Run(() => ServerLoop(_cancelTokenSrc.Token));
            }
        }

        public void Stop()
        {
            _running = false;
            _cancelTokenSrc.Cancel();
            // Waits only when Run started a loop; otherwise nothing would ever set the handle and
            // WaitOne would block forever.
            if(_runningTask != null)
                _terminateHandle?.WaitOne();
        }

        private async void ProcessClientThread(Object o)
        {
            try
            {
                if(o is NamedPipeServerStream pipeStream)
                {
                    var clientMessage = GetReceivedMessage(pipeStream);
                    var workerResponseString = this._requestHandler(clientMessage);
                    // A null reply from the handler means no bytes are written before the stream
                    // is closed.
                    byte[] responseBytes = workerResponseString != null ? System.Text.Encoding.UTF8.GetBytes(workerResponseString) : null;
                    if(responseBytes != null)
                    {
                        pipeStream.Write(responseBytes, 0, responseBytes.Length);
                    }

                    pipeStream.Close();
                    pipeStream.Dispose();
                }
            }
            catch
            {
            }
        }

        private async Task ProcessNextClient(CancellationToken cancelToken)
        {
            NamedPipeServerStream pipeStream = null;
            try
            {
                // 254 caps the concurrent server instances of this name; Message mode keeps each
                // write as one message, which the IsMessageComplete loops on both ends rely on.
                pipeStream = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, 254, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                // Wait for a connection

                await pipeStream.WaitForConnectionAsync(cancelToken).ConfigureAwait(false);

                // A cancellation that arrives right after a connection ends this pass without
                // serving that client.
                if(cancelToken.IsCancellationRequested)
                {
                    return;
                }

                // A dedicated thread per client lets the loop go straight back to waiting for the
                // next connection while this one is served.
                Thread t = new Thread(ProcessClientThread);
                t.Start(pipeStream);
            }
            catch(IOException)
            {
                // On an I/O failure the instance is released, and the loop then tries again with a
                // new one.
                if(pipeStream?.IsConnected == true)
                {
                    pipeStream.Disconnect();
                }
                pipeStream?.Dispose();
            }
            catch(OperationCanceledException)
            {
            }
        }

        private async Task ServerLoop(CancellationToken cancelToken)
        {
            try
            {
                // Each pass serves one connection; cancelling the token in Stop makes
                // WaitForConnectionAsync throw, ProcessNextClient absorbs that, and this condition
                // then ends the loop.
                while(!cancelToken.IsCancellationRequested)
                {
                    await ProcessNextClient(cancelToken).ConfigureAwait(false);
                }

            }
            finally
            {
                // Set however the loop exits, so Stop's WaitOne returns once the loop has ended.
                _terminateHandle.Set();
            }
        }

        private string GetReceivedMessage(NamedPipeServerStream  pipeStream)
        {
            string message = null;
            using(var ms = new MemoryStream())
            {
                var buffer = new byte[4096];
                do
                {
                    // Gathers the message in reads of up to 4096 bytes until the pipe reports it
                    // complete; for example, a 10000-byte request comes in as 4096, 4096 and 1808
                    // bytes.
                    ms.Write(buffer, 0, pipeStream.Read(buffer, 0, buffer.Length));
                }
                while(!pipeStream.IsMessageComplete);

                // Decoding happens only after all chunks are joined, so a multi-byte UTF-8
                // character split across two reads stays intact.
                message = Encoding.UTF8.GetString(ms.ToArray());
            }

            return message;
        }
    }  
}

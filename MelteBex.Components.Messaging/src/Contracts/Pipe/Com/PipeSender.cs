/*
 * Named-pipe client for one request and its reply. A caller connects and writes with
 * SendPipeMessage or SendPipeMessageAsync, then reads the answer with GetStringResponseMessage or
 * its async twin. Reading closes and disposes the pipe, so a PipeSender instance serves a single
 * exchange. The connect timeout comes from the constructor and falls back to
 * Constants.Connectimeout. After connecting, the pipe is switched to message mode so reads can
 * detect where the server's reply ends.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;

namespace MelteBex.Components.Messaging.Contracts.Pipe.Com
{
    public class PipeSender
    {
        private readonly NamedPipeClientStream _clientPipe;
        private readonly int _timeoutMilliseconds;

        public PipeSender(string pipeName, TimeSpan connectTimeout)
        {
            // TimeSpan.Zero selects the 15-second default, giving 15000; for example,
            // TimeSpan.FromSeconds(2) gives 2000 milliseconds.
            _timeoutMilliseconds = connectTimeout == TimeSpan.Zero ? (int)Constants.Connectimeout.TotalMilliseconds : (int)connectTimeout.TotalMilliseconds;
            // Built from only a name, the client targets a pipe on the local machine and can both
            // read and write.
            _clientPipe = new NamedPipeClientStream(pipeName);
        }

        public bool SendPipeMessage(string message)
        {
            if(TryToConnect())
            {
                if(TryPrepareMessage(message, out byte[] bytesToSend))
                {
                    _clientPipe.Write(bytesToSend, 0, bytesToSend.Length);
                }
                // Returns true once connected even when a blank message was skipped, because the
                // result reports only the connection.
                return true;
            }
            return false;
        }

        public bool TryToConnect()
        {
            // Connect throws TimeoutException if no server accepts within the timeout, so that
            // failure reaches the caller as an exception rather than as false.
            _clientPipe.Connect(_timeoutMilliseconds);
            // ReadMode can only be set on a connected pipe; Message mode lets IsMessageComplete
            // mark the end of the reply.
            _clientPipe.ReadMode = PipeTransmissionMode.Message;

            if(_clientPipe.IsConnected)
            {
                return true;
            }
            return false;
        }

        private bool TryPrepareMessage(string message, out byte[] bytesToSend)
        {
            bool result = true;
            bytesToSend = Array.Empty<byte>();
            // Null, empty or whitespace-only text yields false with an empty array, so nothing is
            // written.
            if(string.IsNullOrWhiteSpace(message))
            {
                result = false;
            }

            if(result)
            {
                bytesToSend = Encoding.UTF8.GetBytes(message);
            }

            return result;
        }

        public string GetStringResponseMessage()
        {
            // An unconnected pipe yields an empty string instead of a read.
            if(!_clientPipe.IsConnected)
            {
                return string.Empty;
            }

            var buffer = new byte[1024];
            using(var ms = new MemoryStream())
            {
                byte[] resultArray;
                do
                {
                    // Reads until the server's whole message has arrived; for example, a 2500-byte
                    // reply comes in as reads of 1024, 1024 and 452 bytes.
                    var current = _clientPipe.Read(buffer, 0, buffer.Length);
                    ms.Write(buffer, 0, current);
                }
                while(!_clientPipe.IsMessageComplete);
                resultArray = ms.ToArray();

                using(var memStream = new MemoryStream())
                {
                    memStream.Write(resultArray, 0, resultArray.Length);
                    memStream.Seek(0, SeekOrigin.Begin);
                    var actual = Encoding.UTF8.GetString(memStream.ToArray());
                    // Closing here ends the exchange; this instance cannot connect again
                    // afterwards.
                    _clientPipe.Close();
                    _clientPipe.Dispose();
                    return actual;
                }
            }
        }

        public async Task<bool> SendPipeMessageAsync(string message)
        {
            // Mirrors SendPipeMessage, with the same true-on-connect result.
            var connected = await TryToConnectAsync();

            if(connected)
            {
                if(TryPrepareMessage(message, out byte[] bytesToSend))
                {
                    await _clientPipe.WriteAsync(bytesToSend, 0, bytesToSend.Length);
                }
                return true;
            }
            return false;
        }

        public async Task<bool> TryToConnectAsync()
        {
            // With a millisecond timeout, ConnectAsync likewise throws TimeoutException when no
            // server accepts in time.
            await _clientPipe.ConnectAsync(_timeoutMilliseconds);
            _clientPipe.ReadMode = PipeTransmissionMode.Message;

            if(_clientPipe.IsConnected)
            {
                return true;
            }
            return false;
        }

        public async Task<string> GetStringResponseMessageAsync()
        {
            if(!_clientPipe.IsConnected)
            {
                return string.Empty;
            }

            var buffer = new byte[1024];
            using(var ms = new MemoryStream())
            {
                byte[] resultArray;
                do
                {
                    // Same loop as the synchronous reader, but the reads are awaited so the
                    // calling thread is not blocked; the pipe is again released once the reply is
                    // read.
                    var current = await _clientPipe.ReadAsync(buffer, 0, buffer.Length);
                    await ms.WriteAsync(buffer, 0, current);
                }
                while(!_clientPipe.IsMessageComplete);
                resultArray = ms.ToArray();

                using(var memStream = new MemoryStream())
                {
                    await memStream.WriteAsync(resultArray, 0, resultArray.Length);
                    memStream.Seek(0, SeekOrigin.Begin);
                    var actual = Encoding.UTF8.GetString(memStream.ToArray());
                    _clientPipe.Close();
                    _clientPipe.Dispose();
                    return actual;
                }
            }
        }
    }
}

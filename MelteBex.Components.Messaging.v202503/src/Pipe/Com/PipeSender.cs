/*
 * Client side of one request over a named pipe on the local machine: connect, write the message in
 * one write, then read the whole reply message. Each instance wraps a single client stream that
 * GetStringResponseMessage closes and disposes, so an instance serves one exchange and the calls
 * must come in that order.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace MelteBex.Components.Messaging.v202503.Contracts.Pipe.Com
{
    public class PipeSender
    {
        private readonly NamedPipeClientStream _clientPipe;

        public PipeSender(string pipeName)
        {
            _clientPipe = new NamedPipeClientStream(pipeName);
        }

        public bool SendPipeMessage(string message)
        {
            if (TryToConnect())
            {
                if (TryPrepareMessage(message, out var prepared))
                {
                    _clientPipe.Write(prepared, 0, prepared.Length);
                }
                // Returns true once connected, even when the message was empty or whitespace and
                // nothing was written.
                return true;
            }
            return false;
        }

        public bool TryToConnect()
        {
            // Connect throws a TimeoutException when no server instance accepts within
            // ConnectionTimeout (3 s); MessageRequester's thread handler reports that as
            // ErrorRequesting.
            _clientPipe.Connect((int)Constants.ConnectionTimeout.TotalMilliseconds);
            // ReadMode can only be set on a connected stream; message mode makes IsMessageComplete
            // mark the end of the reply.
            _clientPipe.ReadMode = PipeTransmissionMode.Message;
            if (!_clientPipe.IsConnected)
            {
                return false;
            }
            return true;
        }

        private bool TryPrepareMessage(string message, out byte[] bytesToSend)
        {
            var success = true;
            bytesToSend = Array.Empty<byte>();
            if (string.IsNullOrWhiteSpace(message))
            {
                success = false;
            }

            if (success)
            {
                bytesToSend = Encoding.UTF8.GetBytes(message);
            }
            return success;
        }

        public string GetStringResponseMessage()
        {
            // Without a connection there is no reply to read, and an empty string is returned.
            if (!_clientPipe.IsConnected)
            {
                return string.Empty;
            }

            var buffer = new byte[1024];

            using (var messageStream = new MemoryStream())
            {
                // Reads in 1024-byte chunks until the server's single write has been fully
                // received.
                do
                {
                    var bytesRead = _clientPipe.Read(buffer, 0, buffer.Length);
                    messageStream.Write(buffer, 0, bytesRead);
                }
                while (!_clientPipe.IsMessageComplete);
                var bytes = messageStream.ToArray();
                using (var readStream = new MemoryStream())
                {
                    readStream.Write(bytes, 0, bytes.Length);
                    readStream.Seek(0, SeekOrigin.Begin);

                    var message = Encoding.UTF8.GetString(readStream.ToArray());
                    _clientPipe.Close();
                    _clientPipe.Dispose();
                    return message;
                }
            }
        }
    }
}

/*
 * Server side of a request/response exchange. It opens a uniquely named pipe, turns each received
 * JSON text into a Message, raises HandleRequest so subscribers can fill in a reply, and
 * serializes that reply back. Listening starts in the constructor and ends on Dispose.
 */
using System;
using MelteBex.Components.Messaging.Contracts.Pipe.Com;

namespace MelteBex.Components.Messaging.Contracts.Pipe
{
    public class MessageResponder : IDisposable, IMessageResponder
    {
        private PipeListener _listener;

        public string Address { get; private set; }

        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = (_,__) => { };
        public event EventHandler<RequestResponseEventArgs> HandleRequest = (_,__) => { };

        public MessageResponder(string pipePrefix)
        {
            // For example, the prefix RepositoryPipe gives RepositoryPipe_ followed by a new GUID,
            // so every instance listens on its own pipe.
            Address = pipePrefix + "_" + Guid.NewGuid();
            _listener = new PipeListener(Address, PipeRequestHandler);
            _listener.Run();
        }

        private string PipeRequestHandler(string requestString)
        {
            Message response = null;
            Message request = null;

            try
            {
                request = Message.Deserialize(requestString);
                response = OnHandleRequest(request);
            }
            catch(Exception ex)
            {
                // If deserialization itself failed, request is null, so the result is null and the
                // client gets no reply bytes.
                response = request?.RespondWith(ex);
            }
            return response?.Serialize();
        }

        protected Message OnHandleRequest(Message request)
        {
            var e = new RequestResponseEventArgs(request);
            // Because of the no-op default handler, Invoke does not meet a null event; with
            // several subscribers, the last one to set Response decides the reply.
            HandleRequest.Invoke(this, e);
            return e.Response;
        }

        public void Dispose()
        {
            // Blocks until the listener's loop has ended.
            _listener.Stop();
        }
    }
}

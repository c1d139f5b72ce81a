/*
 * Listens on a pipe named from the given prefix plus a new GUID, so each instance has a unique
 * address, and starts at construction. Each incoming text is deserialized and passed to
 * HandleRequest subscribers, and the Response they leave in the event args is serialized back;
 * Dispose stops the listener.
 */
using System;
using MelteBex.Components.Messaging.v202503.Contracts.Pipe.Com;

namespace MelteBex.Components.Messaging.v202503.Contracts.Pipe
{
    public class MessageResponder : IDisposable, IMessageResponder
    {
        private readonly PipeListener _listener;

        public string Address { get; private set; }

        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = (o, ev) => { };

        public event EventHandler<RequestResponseEventArgs> HandleRequest = (o, ev) => { };

        public MessageResponder(string pipePrefix)
        {
            Address = $"{pipePrefix}_{Guid.NewGuid()}";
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
            catch (Exception exc)
            {
                // An exception thrown by a handler is sent back as an Error reply; if
                // deserializing failed, there is no request to answer and null is returned.
                response = request?.RespondWith(exc);
            }
            return response?.Serialize();
        }

        protected Message OnHandleRequest(Message request)
        {
            var args = new RequestResponseEventArgs(request);
            HandleRequest(this, args);
            return args.Response;
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}

/*
 * Serves requests on a named pipe. It starts a PipeListener at construction and turns each
 * incoming string into a Message. HandleRequest subscribers fill in the reply, which goes back to
 * the listener serialized. Dispose stops the listener.
 */
using System;
using MelteBex.Components.Messaging.Contracts.Pipe.Com;

namespace MelteBex.Components.Messaging.Contracts.Pipe
{
    public class MessageResponder : IDisposable, IMessageResponder, IMessaging
    {

        private MelteBex.Components.Messaging.Contracts.Pipe.Com.PipeListener listener;
        private string address;

        public event EventHandler<ConnectionIssueEventArgs> ConnectionIssue = delegate { };

        public event EventHandler<RequestResponseEventArgs> HandleRequest = delegate { };

        public string Address { get => address; private set => address = value; }

        public MessageResponder(string pipePrefix)
        {
            // A GUID suffix makes each responder's pipe name unique, such as "EAEventPipe_" plus a
            // GUID, so callers need Address to reach it.
            this.Address = $"{pipePrefix}_{Guid.NewGuid()}";
            listener = new Com.PipeListener(Address, OnMessageReceived);
            listener.Run();
        }

        private string OnMessageReceived(string arg)
        {
            Message response = null;
            Message request = null;
            try
            {
                request = Message.Deserialize(arg);
                response = OnHandleRequest(request);
            }
            catch (Exception ex)
            {
                // If deserializing fails, request is null, and the listener gets null instead of
                // an error reply.
                response = request?.RespondWith(ex);
            }

            return response?.Serialize();
        }

        protected Message OnHandleRequest(Message request)
        {
            var rre = new RequestResponseEventArgs(request);
            this.HandleRequest.Invoke(this, rre);
            // If no handler sets Response, the empty reply pre-filled by RequestResponseEventArgs
            // is returned.
            return rre.Response;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

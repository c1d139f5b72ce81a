/*
 * Hands a request to handlers and collects their reply.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public class RequestResponseEventArgs : EventArgs
    {
        private readonly Message request;
        private Message response;

        public Message Request => request;
        public Message Response 
        { 
            get => response; 
            set => response = value; 
        }

        public RequestResponseEventArgs(Message request)
        {
            this.request = request;
            // Pre-filled with an empty reply, so a request that no handler answers still gets a
            // response with the matching Id.
            Response = request.RespondEmpty();
        }
    }
}

/*
 * Pairs an incoming request with its reply, which starts as an empty Response, so a request that
 * no subscriber answers still gets an empty reply.
 */
using System;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public class RequestResponseEventArgs : EventArgs
    {
        public Message Request { get; }
        public Message Response { get; set; }

        public RequestResponseEventArgs(Message request)
        {
            Request = request;
            Response = request.RespondEmpty();
        }
    }
}

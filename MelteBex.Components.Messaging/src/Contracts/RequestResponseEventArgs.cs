/*
 * Carries a request to HandleRequest subscribers; Response starts as an empty reply with the same
 * Id and is sent when no subscriber sets one.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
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

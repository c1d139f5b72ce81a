/*
 * Contract for an endpoint that raises HandleRequest for each incoming request.
 */
using System;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public interface IMessageResponder : IMessaging
    {
        event EventHandler<RequestResponseEventArgs> HandleRequest;
    }
}

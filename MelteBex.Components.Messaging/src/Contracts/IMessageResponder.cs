/*
 * Contract for a receiver that raises HandleRequest for each incoming request.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public interface IMessageResponder : IMessaging
    {
        event EventHandler<RequestResponseEventArgs> HandleRequest;
    }
}

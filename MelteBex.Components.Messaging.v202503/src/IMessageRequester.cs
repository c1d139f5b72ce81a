/*
 * Contract for sending a request to a target, optionally reading back a typed value, with failures
 * raised as ConnectionIssue events.
 */
using System;

namespace MelteBex.Components.Messaging.v202503.Contracts
{
    public interface IMessageRequester : IMessaging
    {
        event EventHandler<ConnectionIssueEventArgs> ConnectionIssue;

        T Request<T>(string target, object value = null);
        void Request(string target, object value = null);
    }
}

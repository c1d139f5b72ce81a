using System;

namespace MelteBex.Components.Messaging.Contracts
{
    /// <summary>
    /// Requests block the caller until a response arrives or the pipe work ends.
    /// </summary>
    public interface IMessageRequester : IMessaging
    {
        /// <summary>
        /// Raised on the calling thread for timeouts, send failures and mismatched response ids.
        /// </summary>
        event EventHandler<ConnectionIssueEventArgs> ConnectionIssue;

        /// <summary>
        /// Synchronous request with response type
        /// </summary>
        T Request<T>(string target, object value = null);

        /// <summary>
        /// Synchronous request without response
        /// </summary>
        void Request(string target, object value = null);
    }
}

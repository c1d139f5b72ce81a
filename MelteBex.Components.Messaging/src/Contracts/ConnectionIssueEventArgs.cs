/*
 * Event data that pairs a ConnectionError with an optional exception; the one-argument constructor
 * leaves Exception null.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public class ConnectionIssueEventArgs : EventArgs
    {
        public ConnectionError Issue { get; }

        public Exception Exception { get; }

        public ConnectionIssueEventArgs(ConnectionError issue, Exception ex)
        {
            Issue = issue;
            Exception = ex;
        }

        public ConnectionIssueEventArgs(ConnectionError issue)
        {
            Issue = issue;
        }
    }
}

/*
 * Carries a ConnectionError kind and, when a failure was caught, the exception behind it; the
 * one-argument constructor leaves Exception null.
 */
using System;

namespace MelteBex.Components.Messaging.v202503.Contracts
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

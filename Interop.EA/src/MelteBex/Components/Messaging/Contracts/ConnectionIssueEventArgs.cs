/*
 * Carries the kind of connection error, and optionally the exception behind it, to ConnectionIssue
 * subscribers.
 */
using System;

namespace MelteBex.Components.Messaging.Contracts
{
    public class ConnectionIssueEventArgs : EventArgs
    {
        private readonly ConnectionError issue;
        private readonly Exception ex;

        public ConnectionError Issue => issue;
        public Exception Exception => ex;

        public ConnectionIssueEventArgs(ConnectionError issue, Exception ex)
        {
            this.issue = issue;
            this.ex = ex;
        }

        /// <summary>
        /// Leaves Exception null, so handlers must check it before using it.
        /// </summary>
        public ConnectionIssueEventArgs(ConnectionError issue)
        {
            this.issue = issue;
        }
    }
}

/*
 * Carries the state of one write transaction: a write-task collection set once at construction,
 * plus a cancellation token and an async task that only subclasses can reassign. The parts are
 * either passed in directly or copied from another transaction.
 */
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Adapters
{
    public abstract class AbstractTaskTransaction : ITaskTransaction
    {
        private readonly IWriteTaskCollection _writeTasks;
        private System.Threading.CancellationToken _cancellationToken;
        private System.Threading.Tasks.Task _asyncTask;

        protected AbstractTaskTransaction(IWriteTaskCollection writeTasks, System.Threading.CancellationToken token)
        {
            _writeTasks = writeTasks;
            CancellationToken = token;
        }

        protected AbstractTaskTransaction(ITaskTransaction taskTransaction)
        {
            CancellationToken = taskTransaction.CancellationToken;
            _writeTasks = taskTransaction.WriteTasks;
            // Task is a reference type, so both transactions now refer to the same Task object;
            // the other constructor leaves AsyncTask null.
            AsyncTask = taskTransaction.AsyncTask;
        }

        public System.Threading.CancellationToken CancellationToken
        {
            get { return _cancellationToken; }
            protected set { _cancellationToken = value; }
        }

        public System.Threading.Tasks.Task AsyncTask
        {
            get { return _asyncTask; }
            protected set { _asyncTask = value; }
        }

        public IWriteTaskCollection WriteTasks
        {
            get { return _writeTasks; }
        }
    }
}

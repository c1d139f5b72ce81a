/*
 * Wraps a DbTransaction on a given connection and watches the connection's state while the
 * transaction runs. Start opens the connection if needed, waits until it is open, begins the
 * transaction and subscribes to StateChange. Commit or Rollback unsubscribes again. If the
 * connection closes between those calls while it was seen open, the handler throws. Without a
 * connection, all three calls do nothing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// TransactionHolder
    /// </summary>
    public class EaDbTransaction
    {
        public enum TransactionType
        {
            Dummy,
            Read,
            Write,
        }

        private TransactionType _type;
        /// <summary>
        /// Stays null until Start has run on a connection, which is how Commit and Rollback know
        /// whether there is anything to end.
        /// </summary>
        public DbTransaction DbTransaction;
        private readonly DbConnection _dbConnection;
        private readonly IsolationLevel _isolationLevel;
        private bool _isopen;

        public EaDbTransaction()
            : this(TransactionType.Dummy, null, IsolationLevel.Unspecified)
        {
        }

        public EaDbTransaction(DbConnection dbconnection)
            : this(TransactionType.Dummy, dbconnection, IsolationLevel.Unspecified)
        {
        }

        public EaDbTransaction(TransactionType type, DbConnection dbconnection, IsolationLevel isolationLevel)
        {
            Type = type;
            _dbConnection = dbconnection;
            _isolationLevel = isolationLevel;
        }


        /// <summary>
        /// Only labels the holder; nothing here branches on it.
        /// </summary>
        public TransactionType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public void Start()
        {
            if (_dbConnection != null)
            {
                waitUntilIsOpen();

                DbTransaction = _dbConnection.BeginTransaction(_isolationLevel);
                _dbConnection.StateChange += onStateChange;

                // The flag is set only when the connection is open now; otherwise onStateChange
                // sets it once an Open event arrives.
                if (_dbConnection.State != ConnectionState.Open) return;
                _isopen = true;
            }
        }

        public void Commit()
        {
            if (DbTransaction != null)
            {
                DbTransaction.Commit();
                // Unsubscribing after the commit keeps a later close of the connection from
                // throwing.
                _dbConnection.StateChange -= onStateChange;
            }
        }

        public void Rollback()
        {
            if (DbTransaction != null)
            {
                DbTransaction.Rollback();
                _dbConnection.StateChange -= onStateChange;
            }
        }


        private void onStateChange(object sender, StateChangeEventArgs e)
        {
            if (e.CurrentState == ConnectionState.Open)
            {
                _isopen = true;
                return;
            }

            if (e.CurrentState == ConnectionState.Closed)
            {
                // The exception is raised inside the event handler, so it comes out of whichever
                // call closed the connection.
                if (_isopen)
                    throw new GenericTransactionException("Connection was closed when using a an open transaction.");
            }
        }

        private void waitUntilIsOpen()
        {
            if (_dbConnection.State == ConnectionState.Broken || _dbConnection.State == ConnectionState.Closed)
            {
                _dbConnection.Open();
            }

            // Polls every 10 ms with no timeout, so Start blocks until the connection reports
            // Open.
            while (_dbConnection.State != ConnectionState.Open || _dbConnection.State == ConnectionState.Connecting)
            {
                Thread.Sleep(10);
            }
        }
    }
}

/*
 * Wraps another DbConnection and forwards its overridden connection members to it, but changes how
 * closing works. It listens for the wrapped connection's Disposed event so that a later Close does
 * not close a connection that is already gone. Dispose routes through Close. When the wrapped
 * connection is SQLite, Close also clears all SQLite pools. It then forces a full garbage
 * collection and waits for finalizers.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB
{
    public class DbConnectionProxy : DbConnection
    {
        private readonly DbConnection _connection;
        /// <summary>
        /// Set by the Disposed handler and never reset.
        /// </summary>
        private bool _disposing;

        public DbConnectionProxy(DbConnection connection)
        {
            _connection = connection;
            connection.Disposed += Connection_Disposed;
        }

        private void Connection_Disposed(object? sender, EventArgs e) => _disposing = true;

        public DbConnection DbConnection => _connection;

        public override string ConnectionString { get => DbConnection.ConnectionString; set => DbConnection.ConnectionString = value; }

        public override string Database => DbConnection.Database;

        public override string DataSource => DbConnection.DataSource;

        public override string ServerVersion => DbConnection.ServerVersion;

        public override System.Data.ConnectionState State => DbConnection.State;

        public override void ChangeDatabase(string databaseName)
        {
            DbConnection.ChangeDatabase(databaseName);
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Dispose also calls this, so Close followed by Dispose repeats the pool clearing and
        /// garbage collection. The close itself is skipped the second time because the state is
        /// already Closed.
        /// </summary>
        public override void Close()
        {
            try
            {
                bool isSqlite = DbConnection is SQLiteConnection;
                if (!_disposing && DbConnection.State != ConnectionState.Closed)
                {
                    DbConnection.Close();
                }
                if (isSqlite)
                {
                    SQLiteConnection.ClearAllPools();
                }
            }
            catch(ObjectDisposedException)
            {
            }
            finally
            {
                // Runs for every provider, not only SQLite, and even when the wrapped connection
                // was already disposed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

        }

        public override void Open()
        {
            DbConnection.Open();
        }

        protected override DbTransaction BeginDbTransaction(System.Data.IsolationLevel isolationLevel)
        {
            return DbConnection.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return DbConnection.CreateCommand();
        }
    }
}

/*
 * Represents a transaction on a connection by sending control messages rather than SQL text:
 * Commit and Rollback each build a ServerToClient message with the matching empty marker set and
 * pass it to the owning connection's ExecuteCommand. The connection and the isolation type live in
 * internal properties that the creating code must fill in before use, and the base-class
 * Connection and IsolationLevel members read from them.
 */
using System.Data;
using System.Data.Common;
using System.ComponentModel;

using NLog;

using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    [DesignerCategory("")]
    public class GrpcDBTransaction : DbTransaction
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

	    internal GrpcDbConnection DbConnectionWrapper { get; set; }
        internal IsolationType IsolationTypeWrapper { get; set; }

        public override void Commit()
        {
            Logger.Info("Commit Transaction");

            ServerToClient serverToClient = ServerToClient.WithUnboundedResultsChannel();
            serverToClient.CommitTransaction = new Empty();
            try
            {
                DbConnectionWrapper.ExecuteCommand(serverToClient);
                Logger.Info("Transaction successfully committed");
            }
            catch
            {
                // The failure is logged and then rethrown unchanged, so callers still get the
                // original exception, including the NullReferenceException raised when
                // DbConnectionWrapper was never set.
                Logger.Error("Error wile commiting the transaction");
                throw;
            }
        }

        public override void Rollback()
        {
            Logger.Info("Rollback Transaction");

            ServerToClient serverToClient = ServerToClient.WithUnboundedResultsChannel();
            // Built the same way as the commit message; only the marker that is set differs
            // between the two.
            serverToClient.RollbackTransaction = new Empty();
            try
            {
                DbConnectionWrapper.ExecuteCommand(serverToClient);
                Logger.Info("Transaction rollback was successfull");
            }
            catch
            {
                Logger.Error("Error while rolling back transaction");
                throw;
            }
            
        }
        
        protected override DbConnection DbConnection => DbConnectionWrapper;

        /// <summary>
        /// Computed on each read from the stored isolation type, so it reflects whatever value
        /// IsolationTypeWrapper holds at that moment.
        /// </summary>
        public override IsolationLevel IsolationLevel => Converter.ToIsolationLevel(IsolationTypeWrapper);
    }
}

/*
 * Represents a transaction on a GrpcDbConnection whose commit and rollback are carried out through
 * that connection. Commit and Rollback each build a ServerToClient message, set its
 * CommitTransaction or RollbackTransaction field to an Empty value, and send it with
 * Connection.ExecuteCommand, logging the start, the finish or a failure. The connection and
 * isolation type are set through internal properties, and Connection must be assigned before
 * either call.
 */
using System.Data.Common;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Services;
using MelteBex.WeltaTro.Contracts;
using Converter = MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Converter;

namespace MelteBex.WeltaTro.Adapter.GrpcBridge.DbProxy.DatabaseImplementation
{
    [System.ComponentModel.DesignerCategory("")]
    public class GrpcDBTransaction : System.Data.Common.DbTransaction
    {
        private static readonly ILogger _Logger = LogManager.CreateLogger<GrpcDBTransaction>();

        private GrpcDbConnection _Connection;
        private IsolationType _IsolationType;

        internal GrpcDbConnection Connection
        {
            get => _Connection;
            set => _Connection = value;
        }

        protected override DbConnection DbConnection => Connection;

        internal IsolationType IsolationLevel_IsolationType
        {
            get => _IsolationType;
            set => _IsolationType = value;
        }

        /// <summary>
        /// The level is worked out from the stored IsolationType on each read by
        /// Converter.ToIsolationLevel and is not stored separately.
        /// </summary>
        public override System.Data.IsolationLevel IsolationLevel => Converter.ToIsolationLevel(IsolationLevel_IsolationType);

        public override void Commit()
        {
            _Logger.LogInformation("Commit transaction started");
            var command = ServerToClient.WithUnboundedResultsChannel();
            command.CommitTransaction = new Empty();
            try
            {
                Connection.ExecuteCommand(command);
                _Logger.LogInformation("Commit transaction finished");
            }
            catch
            {
                _Logger.LogError("Error at Commit");
                // The bare throw rethrows the original exception with its stack trace once the
                // error is logged, so the caller still sees the failure.
                throw;
            }
        }

        public override void Rollback()
        {
            _Logger.LogInformation("Rollback transaction started");
            var command = ServerToClient.WithUnboundedResultsChannel();
            command.RollbackTransaction = new Empty();
            try
            {
                Connection.ExecuteCommand(command);
                _Logger.LogInformation("Rollback transaction finished");
            }
            catch
            {
                _Logger.LogError("Error at Rollback");
                // Rethrows the original exception the same way Commit does, after the error is
                // logged.
                throw;
            }
        }
    }
}

/*
 * Runs actions that open model connections and collects their failures in a list instead of
 * letting them escape. HandleExceptionsFor sorts each failure by its inner exception. Invalid or
 * unsupported database errors are recorded as they are. An inner OperationCanceledException only
 * sets WasCanceled. Anything else is wrapped with a sanitized connection string, unless
 * CheckLfsStatus finds the model file is a Git LFS pointer and records that instead. Errors from
 * every call build up in one list on the instance, so HasErrors and FlattendExceptions cover all
 * actions run so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using Branch = AlraNex.DiffAndMerge.DataContracts.Model.Branch;
using AlraNex.GitIntegration;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace AlraNex.Backend.DataContracts.Exceptions
{
    public class ConnectionTaskExceptionHandler
    {
        /// <summary>
        /// Only AddError appends here and nothing in this class clears it, so errors persist for
        /// the instance's lifetime.
        /// </summary>
        private readonly List<Exception> _exceptions = new List<Exception>();
        /// <summary>
        /// Kept so CheckLfsStatus can build a GitIntegration with the same factory.
        /// </summary>
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger _log;
        private bool _wasCanceled;


        public bool HasErrors => _exceptions.Count > 0;

        public bool WasCanceled { get => _wasCanceled; private set => _wasCanceled = value; }

        public ConnectionTaskExceptionHandler(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
            _log = loggerFactory.CreateLogger<ConnectionTaskExceptionHandler>();
        }

        /// <summary>
        /// The branch is used only to enrich error messages. The filters test InnerException, so an
        /// exception with no inner one always falls through to the last catch.
        /// </summary>
        public void HandleExceptionsFor(string connectionString, Action action, Branch? branch = null)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception e) when (e.InnerException is InvalidDatabaseException 
                                      || e.InnerException is UnsupportedDatabaseException)
            {
                // The outer exception is recorded, with the database exception still reachable as
                // its InnerException.
                AddError(e);
            }
            catch (Exception e) when (e.InnerException is OperationCanceledException)
            {
                // Cancellation records no error, so HasErrors is unaffected by it.
                WasCanceled = true;
            }
            catch (Exception e)
            {
                // When the file is an LFS pointer, CheckLfsStatus has already added its own
                // FormatException, so the generic error is skipped to avoid two entries for one
                // failure.
                if (!CheckLfsStatus(connectionString, branch))
                {
                    // The branch text appears only when a branch is given, giving for example
                    // "Failed to open <branch>: '<sanitized>'". The caught exception becomes the
                    // inner exception.
                    var ex = new ApplicationException($"Failed to open{(branch != null ? $" {branch}" : "")}: '{StringExtensions.SanitizeConnectionStringIgnoreCase(connectionString)}'", e);
                    AddError(ex);
                }
            }
        }

        public AggregateException FlattendExceptions()
        {
            // Distinct removes the same exception added more than once, and Flatten unwraps any
            // nested AggregateExceptions into one level.
            return new AggregateException(_exceptions.Distinct()).Flatten();
        }

        public void AddError(Exception ex)
        {
            // A null error is silently ignored rather than stored.
            if (ex == null)
            {
                return;
            }
            _exceptions.Add(ex);
        }

        /// <summary>
        /// Returns true only when the connection resolves to a file that is an LFS pointer, and in
        /// that case it also records a FormatException. Non-file sources, non-pointer files and any
        /// error during the check all return false.
        /// </summary>
        public bool CheckLfsStatus(string connectionString, Branch? branch = null)
        {
            try
            {
                var connectionInfo = EaDbConnectionProvider.ResolveConnectionString(connectionString, true);
                if (!connectionInfo.IsFile)
                {
                    _log.LogDebug($"Model: {StringExtensions.SanitizeConnectionStringIgnoreCase(connectionString)} is not a file no LFS check needed.");
                    return false;
                }

                _log.LogDebug($"Checking git lfs status for: {StringExtensions.SanitizeConnectionStringIgnoreCase(connectionString)}");
                var gitIntegration = new GitIntegration.GitIntegration(_loggerFactory);
                var filePath = connectionInfo.FilePath;
                var modelsDirectory = System.IO.Path.GetDirectoryName(filePath);
                if (gitIntegration.IsLfsPointerFile(modelsDirectory, filePath))
                {
                    _log.LogInformation($"Model: {connectionInfo.FilePath} is a LFS pointer file.");
                    AddError(new FormatException($"{(branch != null ? $"Branch: {branch}, " : "")}File: '{filePath}' only contains a Git LFS pointer."));
                    return true;
                }

                _log.LogDebug($"Model: {StringExtensions.SanitizeConnectionStringIgnoreCase(connectionString)} is not a LFS pointer.");

            }
            catch (Exception ex)
            {
                // A failing check must not hide the original failure, so the error is only logged
                // and false lets the caller record its own error.
                _log.LogDebug($"Ignored error checking git lfs status: {ex}");
            }
            return false;
        }
    }
}

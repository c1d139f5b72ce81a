#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.Cache;
#endif
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Interfaces.Service;
#endif
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.Configuration;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Packager.Service;
#endif
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.DiffAndMerge.DataContracts.Util;
using AlraNex.DiffAndMerge.Implementation.Util;
using AlraNex.DiffAndMerge.Implementation.Util.ModelData;
using AlraNex.Backend.Implementation.Configuration.ModelSources;
using AlraNex.Backend.Implementation.Factory;
using AlraNex.Backend.Implementation.Utils.ModelSources;
#endif
using MelteBex.Components.Licensing.RLM;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Adapter.ReadEaProfile;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.DataModel.MyUml;
using MelteBex.WeltaTro.Contracts.Identity;
#endif
using Microsoft.Extensions.Logging;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace AlraNex.Backend.Implementation.Manager
{
    public class DiffAndMergeManager : IDiffAndMergeService
    {
        private readonly ILogger Logger;
        private readonly ILogger SystemLogger;
        private readonly ILogger PerformanceLogger;
        private readonly DiffRuleManager DiffRuleManager;
        private readonly Context Context;
        private readonly SessionFileManager SessionManager;

        public DiffAndMergeManager(Context context)
        {
            Context = context;
            DiffRuleManager = DiffRuleManager.GetInstance(context.LoggerFactory);
            SessionManager = context.SessionFileManager;

            Logger = context.CreateLogger<DiffAndMergeManager>();
            SystemLogger = context.LoggerFactory.CreateLogger("SystemLogger");
            PerformanceLogger = context.LoggerFactory.CreateLogger("PerformanceLogger");
        }

        private IEnumerable<IGrouping<string, (Branch, IConfigurationItem)>> ValidateConnections(IAlraNexSession session, ConnectionTaskExceptionHandler exceptionHandler)
        {
            Context.SetHasError(false);
            if (session == null)
                throw new ApplicationException("No active session context");
            if (session.ConfigurationList == null)
                throw new ApplicationException("No configuration list in the active session context");
            if (session.Base == null)
                throw new ApplicationException("No base configuration in the configuration list");
            if (session.Theirs == null)
                throw new ApplicationException("No branch A configuration in the configuration list");
            if (session.Mine == null)
                throw new ApplicationException("No branch B configuration in the configuration list");

            IEnumerable<(Branch, IConfigurationItem)> configs = new List<(Branch, IConfigurationItem)>
            {
                (Branch.Base, session.Base),
                (Branch.Theirs, session.Theirs),
                (Branch.Mine, session.Mine)
            };
            
            // Branches whose connection strings are equal form one group, so a model shared by
            // several branches is checked and loaded only once. Example: Base and Theirs on the
            // same file give two groups, one holding both branches.
            var models = configs.GroupBy(config => config.Item2.ConnectionString);
            foreach (var connectionGroup in models)
            {
                // Only the last branch of a group is used to label and check the shared model; the
                // other branches of that group rely on this single result.
                var (branch, configurationItem) = connectionGroup.Last();
                exceptionHandler.HandleExceptionsFor(configurationItem.DisplayedConnectionString, () => ValidateConnection(configurationItem, branch, exceptionHandler), branch);
                // Cancellation stops queuing further checks, but exceptions already collected are
                // still thrown below.
                if (exceptionHandler.WasCanceled)
                    break;
            }

            if (exceptionHandler.HasErrors)
                throw exceptionHandler.FlattendExceptions();

            return models;
        }

        private void ValidateConnection(IConfigurationItem userEnteredItem, Branch branch, ConnectionTaskExceptionHandler exceptionHandler)
        {
            ModelTypeConfiguration modelTypeConfiguration = ModelSourceConfig.GetModelTypeConfiguration(userEnteredItem.ConnectionString);
            ConnectionDetails connectionDetails = modelTypeConfiguration.GetConnectionDetails(userEnteredItem.ConnectionString);

            if (!connectionDetails.IsValid)
                exceptionHandler.AddError(connectionDetails.Error);

            if (connectionDetails.IsCloud)
            {
                exceptionHandler.AddError(new NotSupportedException($"Cloud connections are currently not supported for Model: '{userEnteredItem.DisplayedConnectionString}'"));
                return;
            }

            // Object-id connections and entries inside an archive are not validated against a live
            // connection here.
            if (modelTypeConfiguration.Id == "oid://" || !string.IsNullOrEmpty(connectionDetails.ArchiveEntry))
                return; // no further checks needed for untouched model

            // A failed connection check is not reported at once; matching side files for this
            // branch can still make the configuration acceptable.
            var error = modelTypeConfiguration.ValidateConnection(modelTypeConfiguration, userEnteredItem.ConnectionStringWithoutSchema, ConnectionMode.Read);
            if (error == null)
                return; // no further checks needed for possible valid configurations

            if (exceptionHandler.CheckLfsStatus(userEnteredItem.ConnectionStringWithoutSchema, branch))
                return; // no further checks needed - configuration is valid

            exceptionHandler.AddError(error);
        }

        /// <summary>
        /// Loads every distinct model once, maps it to all branches that share it, checks integrity
        /// and records the result in the context. Returns null when cancelled while collecting
        /// results; any failure is reported as a final error progress and rethrown.
        /// </summary>
        public ModelDataCollection LoadModels(IProgress<DiffAndMergeProgress> progress, CancellationToken cancellationToken = default)
        {
            var exceptionHandler = new ConnectionTaskExceptionHandler(Context.LoggerFactory);
            Context.SetHasError(false);
            var session = SessionManager.GetActiveSessionContext();
            TinyKeyValueList<long> loadedElements = null;
            TinyKeyValueList<long> allElements = null;

            // Each branch gets its own read options so that its progress lands in its own slot of
            // the shared counters.
            ReadOptions GetReadOptions(Branch branch)
            {
                void OnProgressHandler(long progressCount, long totalCount)
                {
                    // Only the latest counts per branch are kept, so the reported totals are sums
                    // over branches and do not grow by double counting.
                    loadedElements[branch] = progressCount;
                    allElements[branch] = totalCount;
                    ReportProgress();
                }

                return new ReadOptions()
                {
                    OnReadProgress = OnProgressHandler,
                    CancellationToken = cancellationToken
                };
            }

            void ReportProgress()
            {
                // Progress is the sum over all branches loaded so far. Example: Base 40 of 100 and
                // Theirs 10 of 50 report 50 of 150.
                var total = allElements.Values.Sum();
                var current = loadedElements.Values.Sum();
                progress.Report(new DiffAndMergeProgress(current, total));
            }

            try
            {
                // An initial zero report lets the receiver show an indeterminate state before any
                // totals are known.
                progress.Report(new DiffAndMergeProgress(0, 0));

                // The counters must exist before any read callback fires, since the callbacks
                // write into them without a null check.
                loadedElements = new TinyKeyValueList<long>(3);
                allElements = new TinyKeyValueList<long>(3);

                var models = ValidateConnections(session, exceptionHandler);

                //check for exceptions
                if (exceptionHandler.HasErrors)
                    throw exceptionHandler.FlattendExceptions();

                var readOptions = GetReadOptions(Branch.Base);

                // Profiles of all distinct models are loaded in parallel and must be complete
                // before any model itself is read. Their progress is all counted under the base
                // slot.
                var tasks = models.Select(m => LoadModelInternalProfiles(m.Key, session.Filter, readOptions, ConnectionMode.Read)).ToArray();
                Task.WaitAll(tasks);

                Stopwatch returnStopwatch = Stopwatch.StartNew();
                var jobs = new List<(Branch, Task<ModelData>, string)>();
                foreach (var connectionGroup in models)
                {
                    // The first branch of a group picks the slot that receives read progress;
                    // every branch in the group then shares the same task and model data.
                    var branch = connectionGroup.First().Item1;
                    var eaModelTask = GetUmlFacadeFactoryAsync(connectionGroup.Key, session.Filter, GetReadOptions(branch), ConnectionMode.Read);
                    foreach (var (groupBranch, _) in connectionGroup)
                        jobs.Add((groupBranch, eaModelTask, connectionGroup.Key));
                }

                PerformanceLogger.LogInformation("Base: {0} A: {1} B: {2},", session.Base.DisplayedConnectionString, session.Theirs.DisplayedConnectionString, session.Mine.DisplayedConnectionString);

                ModelDataCollection repositoryCollection = new();
                
                //The following is executed asynchronously because loading on one is possibly faster that the others.
                foreach (var (branch, modelDataTask, connectionString) in jobs)
                {
                    exceptionHandler.HandleExceptionsFor(connectionString, () =>
                    {
                        // Result blocks until this model is loaded; faults surface through the
                        // exception handler together with the connection and branch.
                        ModelData modelData = modelDataTask.Result;
                        // A null model is an error rather than an empty branch, so later steps can
                        // index every branch without null checks.
                        repositoryCollection[branch] = modelData ?? throw new ApplicationException($"Model data for connection '{connectionString.SanitizeConnectionStringIgnoreCase()}' was null");
                        SystemLogger.LogInformation(
#if OTHER_VERSION // the built 055 ModelData has no DbProvider or Filters (the left-out ModelData.2 has); its ViewFilter holds the filter ids
                            "Configured model for branch '{0}' with id '{1}', connection '{2}', provider '{3}', filters '{4}'",
                            branch, modelData.RootId, connectionString.SanitizeConnectionStringIgnoreCase(), modelData.DbProvider, string.Join(",", modelData.Filters ?? new List<Identifier>()));
#else
                            "Configured model for branch '{0}' with id '{1}', connection '{2}', filters '{3}'",
                            branch, modelData.RootId, connectionString.SanitizeConnectionStringIgnoreCase(), string.Join(",", modelData.ViewFilter?.ElementIds ?? new HashSet<Identifier>()));
#endif
                    }, branch);
                    if (exceptionHandler.WasCanceled)
                        return null;
                }
                //check for exceptions
                if (exceptionHandler.HasErrors)
                    throw exceptionHandler.FlattendExceptions();

                //Validate models
                var unparsableElements = repositoryCollection.Branches
                    .SelectMany(branch => repositoryCollection[branch].WeltaTroFacade.GetModelIntegrityViolations()
                    .Where(e => (int)e.Error.Category >= (int)AlraNexConfigurationSection.Instance.UIBehavior.MinimumReportedIntegrityViolationCategory)
                    .Select(e => new Violation
                    {
                        Branch = branch.ToString(),
                        Description = e.Error.ErrorMessage,
                        ElementGuid = e.Identifier.Id,
                        Category = e.Error.Category.ToString(),
                        ErrorCode = ((ulong) e.Error.ErrorCode).ToString("x8")
                    }))
                    .Distinct();

                // The violation query is materialised once, so integrity checks run only here and
                // not again on each enumeration.
                var violations = unparsableElements.ToList();
                Context.SetModelViolations(violations);
                Logger.LogDebug("Checked model violations");

                //set current model to A (for further transactions; need to happen before 'ReportProgress' is called)
                //also, all working models are based on A.
                var latestModelData = repositoryCollection[Branch.Theirs].GetNewView();
                // The synced model is a new view over Theirs, so working changes never alter the
                // loaded branch A data itself.
                repositoryCollection[Branch.Merged] = new ModelData(new ModelDataBuilder(latestModelData).Filtering(ViewFilter.WhiteList(session.Filter)));

                PerformanceLogger.LogInformation("Load,{0}", returnStopwatch.ElapsedMilliseconds);

                // The model data must be set in the context before the final report, because
                // receivers of that report may read it.
                Context.SetModelData(repositoryCollection);
                progress.Report(new DiffAndMergeProgress(1, 1, true));

                return repositoryCollection;
            }
            catch (Exception ex)
            {
                // The final report carries the error flag so that the receiver leaves its loading
                // state before the exception propagates.
                progress.Report(new DiffAndMergeProgress(0, 0, true, "", true));
                Logger.LogCritical(ex, "Exception received during diff (sending to client)");
                throw;
            }
        }

        /// <summary>
        /// Runs the diff over the loaded models. Errors are never thrown to the caller; a failed
        /// context holding the message is stored and returned instead.
        /// </summary>
        public IDiffContext Diff(IProgress<DiffAndMergeProgress> progressAction)
        {
            Context.SetHasError(false);
            DiffManager diffManager = DiffManager.GetInstance(Context.LoggerFactory);
            var session = SessionManager.GetActiveSessionContext();
            try
            {
                // This check sits inside the try, so a missing session also ends as a failed diff
                // context rather than an exception.
                if (session == null)
                    throw new ApplicationException("No active session context");
                Logger.LogDebug("Starting diff");
                var modelData = Context.GetModelData();
                DiffContext diffContext = new(modelData, DiffRuleManager, session.MergeDecisionOverrides);
                Context.SetActiveDiffContext(diffContext);
                diffManager.Diff(diffContext, progressAction);

                // Information entries in an error state mark the context as failed while the diff
                // result is still returned.
                if (diffContext.Information.Any(e => e.State == InformationState.Error))
                    Context.SetHasError(true);
            }
            catch (Exception ex)
            {
                Logger.LogCritical(ex, "Exception received during diff (sending to client)");
                // A missing key means a reference points to an element absent from the model; the
                // exception data lists the keys, for example "Id=abc,Branch=Mine".
                if (ex is KeyNotFoundException || ex.InnerException is KeyNotFoundException)
                {
                    var missingKeys = "";
                    foreach (var keyObj in ex.Data.Keys)
                    {
                        if (missingKeys.Length > 0)
                            missingKeys += ",";
                        missingKeys += $"{keyObj}={ex.Data[keyObj]}";
                    }

                    Context.SetActiveDiffContext(new FailedDiffContext(DiffRuleManager, $"Some referenced elements are missing in the model ({missingKeys})."));
                    progressAction.Report(new DiffAndMergeProgress(0, 0, true, $"Some referenced elements are missing in the model ({missingKeys}).", true));
                }
                else
                {
                    var errorMessage = ex.Message;
                    if (ex.InnerException != null)
                        errorMessage += $" Inner Exception: {ex.InnerException.Message}";
                    Context.SetActiveDiffContext(new FailedDiffContext(DiffRuleManager, errorMessage));
                    progressAction.Report(new DiffAndMergeProgress(0, 0, true, errorMessage, true));
                }
            }

            // The context is read back from the shared state, so the caller gets either the real
            // diff or the failed one.
            return Context.GetActiveDiffContext(); ;
        }

        public IPreMergeContext PreMerge(IDiffContext diffContext, IProgress<DiffAndMergeProgress> progressAction)
        {
            Context.SetHasError(false);
#if OTHER_VERSION // the built 027 MergeManager has no GetInstance; it is made below for the pre-merge context
            MergeManager mergeManager = MergeManager.GetInstance(LogManager.LoggerFactory);
#endif
            MergeRuleManager mergeRuleManager = MergeRuleManager.Instance;
            PreMergeContext preMergeContext = new(diffContext, mergeRuleManager);
            MergeManager mergeManager = new MergeManager(LogManager.LoggerFactory, preMergeContext, new StackDependencyResolver());
            Context.SetActivePreMergeContext(preMergeContext);
            mergeManager.PreMerge(mergeRuleManager, progressAction);
            return preMergeContext;
        }

        public IPreMergeContext Validate(IPreMergeContext mergeContext, IProgress<DiffAndMergeProgress> progressAction)
        {
            Context.SetHasError(false);
            // A null merge context is not an error: progress is closed as finished and null is
            // returned.
            if (mergeContext == null)
            {
                progressAction.Report(new DiffAndMergeProgress(1, 1, true));
                return null;
            }

            var session = SessionManager.GetActiveSessionContext();
            // check for permission to write merged model
            foreach (var config in session.ConfigurationList)
            {
                // Outdated configurations are skipped and not checked for write access at all.
                if (config.DiffAndMergeVersion == DiffAndMergeVersion.Output)
                    continue;
                var modelType = ModelSourceConfig.GetModelTypeConfiguration(config.ConnectionString);
                // The schema prefix is removed before reading connection details, so file paths
                // are checked in their plain form.
                var connectionDetails = modelType.GetConnectionDetails(modelType.RemoveSchemaPrefix(config.ConnectionString));
                if (connectionDetails.IsFile && !connectionDetails.FileExists)
                    throw new ApplicationException($"Model file '{connectionDetails.FilePath}' for configuration {config.Alias} does not exist or is not accessible by current user.");

                var allowedWriteFiles = SessionFileManager.GetAllowedModelSourcesForWrite();
                // Each model source type needs its own flag in the allowed set; one type lacking
                // it fails validation as a whole.
                var isAllowed = allowedWriteFiles.HasFlag(modelType.ModelSourceFlag);
                if (!isAllowed)
                    throw new ApplicationException($"Model '{config.Alias}' is of unsupported type.");
            }

            // Only a context that passed every check is stored as validated.
            Context.SetValidatedMergeContext(mergeContext);

            return Context.GetValidatedMergeContext();
        }

        public bool WriteMergedModel(IPreMergeContext validatedMergeContext, ModelData model, IProgress<DiffAndMergeProgress> progress)
        {
            Context.SetHasError(false);
#if OTHER_VERSION // the built 027 MergeManager has no GetInstance; it is made below for the validated context
            MergeManager mergeManager = MergeManager.GetInstance(LogManager.LoggerFactory);
#endif
            // A model without a factory counts as nothing to write: progress is closed and false
            // is returned, without an exception.
            if (model.WeltaTroFacade == null)
            {
                progress.Report(new DiffAndMergeProgress(1, 1, true));
                return false;
            }

            // Merging needs a finished validation; this check comes after the factory check, so a
            // model without a factory returns false even when validation is not done.
            if (!validatedMergeContext.IsCompleted)
                throw new ApplicationException("Validation not finished yet.");

            MergeManager mergeManager = new MergeManager(LogManager.LoggerFactory, validatedMergeContext, new StackDependencyResolver());
            MergeContext mergeContext = new(validatedMergeContext);
            Context.SetActiveMergeContext(mergeContext);
            return mergeManager.Merge(mergeContext, model, progress);
        }

        private Task LoadModelInternalProfiles(string connectionString, IEnumerable<Identifier> selectedIdentifier, ReadOptions readOptions, ConnectionMode connectionMode)
        {
            // LongRunning asks the scheduler for a dedicated thread, since these loads block for a
            // long time and run several at once.
            var t = new Task(() =>
            {
                var modelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);
                WeltaTroFactoryHelper.LoadModelInternalProfiles(connectionString, selectedIdentifier, modelSources, readOptions, connectionMode, Context.GlobalRepository);
            }, TaskCreationOptions.LongRunning);
            t.Start();
            return t;
        }

        private Task<ModelData> GetUmlFacadeFactoryAsync(string connectionString, IEnumerable<Identifier> selectedIdentifier, ReadOptions readOptions, ConnectionMode connectionMode)
        {
            var t = new Task<ModelData>(() =>
            {
                var modelSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);
                return WeltaTroFactoryHelper.GetUmlFacadeFactory(connectionString, selectedIdentifier, modelSources, readOptions, connectionMode, Context.GlobalRepository);
            }, TaskCreationOptions.LongRunning);
            t.Start();
            return t;
        }

        /// <summary>
        /// Works out where the merged model is written, updates the output configuration in place
        /// and prepares the output from branch A. newBaseId stays empty unless preparation sets it.
        /// </summary>
        public IConfigurationItem PrepareOutputItem(ISessionService sessionService, string outputPath, out ObjectId newBaseId)
        {
            var session = sessionService.GetActiveSessionContext();
            var outputConfig = session.Merged;
            var branchAConfig = session.Theirs;
            newBaseId = ObjectId.Empty;

            // The hook runs before the configuration is checked, so it can cancel the write even
            // when the output configuration is incomplete.
            Action<WriteOutputModelArgs> onWriteOutputModelAction = Context.GetOnWriteOutputModel();
            if (onWriteOutputModelAction != null)
            {
                var writeOutputModelArgs = new WriteOutputModelArgs();
                var modelData = Context.GetModelData();
                // The root id is only passed on when the synced model exists; otherwise the hook
                // gets the default value.
                if (modelData[Branch.Merged] != null)
                {
                    writeOutputModelArgs.ObjectId = modelData[Branch.Merged].RootId;
                }

                onWriteOutputModelAction.Invoke(writeOutputModelArgs);
                if (writeOutputModelArgs.CancelWrite)
                    throw new CancelledWriteException("Write cancelled by hook");
            }

            if (branchAConfig == null)
                throw new ApplicationException("Config for branch A does not exist.");

            if (outputConfig == null)
                throw new ApplicationException("Output configuration is null. Output cannot be determined.");

            string connectionString;
            // An explicit output path overrides the configured connection string; null or empty
            // falls back to the configuration.
            if (string.IsNullOrEmpty(outputPath))
            {
                connectionString = outputConfig.ConnectionString;
            }
            else
            {
                connectionString = outputPath;
            }

            // A missing connection string becomes empty, so the type lookup below gets a string
            // instead of null.
            if (connectionString == null)
                connectionString = "";

            var outputModelTypeConfig = ModelSourceConfig.GetModelTypeConfiguration(connectionString);
            if (outputModelTypeConfig.IsFile)
            {
                // For file outputs the schema is removed before the default file name is added,
                // and added back when the connection string is stored.
                connectionString = AddDefaultFileNameIfNeeded(outputModelTypeConfig.RemoveSchemaPrefix(connectionString));
            }

            Logger.LogDebug("Determined merge output file name: '{0}'", connectionString);
            Logger.LogInformation("Found configuration {0} for output '{1}'", outputModelTypeConfig.Id, connectionString);

            outputConfig.ProviderName = outputModelTypeConfig.ProviderName;
            outputConfig.ConnectionString = outputModelTypeConfig.GetConnectionStringWithSchema(connectionString);

            bool isOutputDatabase = outputModelTypeConfig.IsDatabase;
            bool isOutputFile = outputModelTypeConfig.IsFile;
            Logger.LogDebug("Output is Database: {0}", isOutputDatabase);
            Logger.LogDebug("Output is File: {0}", isOutputFile);

            var branchATypeConfig = ModelSourceConfig.GetModelTypeConfiguration(branchAConfig.ConnectionString);
            bool isBranchADatabase = branchATypeConfig.IsDatabase;
            Logger.LogDebug("Branch A is Database: {0}", isBranchADatabase);
            
            // The merged output is prepared from branch A, since all working models are based on
            // A.
            newBaseId = outputModelTypeConfig.PrepareOutput(branchATypeConfig, branchAConfig.ConnectionString, outputModelTypeConfig, outputConfig.ConnectionString, Context.GlobalRepository);

            return outputConfig;
        }

        /// <summary>
        /// Adds a timestamped default file name when the path ends in a folder. Example: "C:\out\"
        /// becomes "C:\out\&lt;name&gt;_202401311230450123&lt;ext&gt;", using the default output
        /// name and extension. Null, empty or failing input is returned unchanged.
        /// </summary>
        private string AddDefaultFileNameIfNeeded(string fileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Any path with a file name part is kept as given, even when that part is
                    // really a folder name without a trailing separator.
                    if (!string.IsNullOrEmpty(Path.GetFileName(fileName)))
                        return fileName;

                    var defaultResultFilename = Path.GetFileNameWithoutExtension(AlraNexConfiguration.FileNames.OutputFile);
                    var defaultExtension = Path.GetExtension(AlraNexConfiguration.FileNames.OutputFile);
                    // The timestamp is to a ten-thousandth of a second, so repeated merges into
                    // one folder are unlikely to reuse a name.
                    return Path.Combine(fileName, defaultResultFilename + "_" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + defaultExtension);
                }
            }
            catch (Exception e)
            {
                // Errors in path handling are only logged at debug level; the unchanged input is
                // returned and used as the output.
                Logger.LogDebug(e, "Exception while determining output path for path '{0}'", fileName);
            }
            return fileName;
        }
    }
}

/*
 * Runs a three-way model diff and merge for the active session: it loads the Base, Theirs and Mine
 * models, diffs them, pre-merges, writes the merged result and prepares the output target.
 * LoadModels validates the session and its connections, starts one background load per distinct
 * connection string, and stores the resulting ModelDataCollection in the shared Context. Diff
 * reads that stored collection back, PreMerge takes the diff context it returns, and
 * WriteMergedModel needs a completed pre-merge context. Each step resets the Context error flag
 * and records its own active context there. PrepareOutputItem resolves where the merged model
 * goes, and DetermineOutputPath adds a file name when only a directory is given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Extensions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Connector;
using AlraNex.Backend.Implementation.Models;
using AlraNex.Backend.Implementation.Services;
using AlraNex.Configuration.Desktop;
using AlraNex.Configuration.Desktop.Model;
using AlraNex.Configuration.Shared.Model;
using AlraNex.Configuration.Web.Model;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.Implementation.Internal.Diff;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Settings;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ModelViews;

namespace AlraNex.Backend.Implementation.Manager;

/// <summary>
/// Implements IDiffAndMergeService on top of a Context that holds the session, model data, active
/// diff, pre-merge and merge contexts, and the error flag shared by all calls.
/// </summary>
public class DiffAndMergeManager : IDiffAndMergeService
{
    private readonly ILogger _logger;
    /// <summary>
    /// Named category logger for system-level entries, such as which model was configured for each
    /// branch.
    /// </summary>
    private readonly ILogger _systemLogger;
    /// <summary>
    /// Named category logger that writes timings and connection summaries, for example
    /// "Load,&lt;ms&gt;" after all models are in.
    /// </summary>
    private readonly ILogger _performanceLogger;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// State shared across the whole diff and merge flow; every public method reads or writes it.
    /// </summary>
    private readonly Context _context;
    private readonly DiffRuleManager _diffRuleManager;
    private readonly SessionFileManager _sessionFileManager;
    private readonly IAllowedModelSourceResolver _modelSourceResolver;
    private readonly ISettingsService _settingsService;

    public DiffAndMergeManager(Context context, IServiceProvider serviceProvider)
    {
        _context = context;
        _serviceProvider = serviceProvider;
        // GetRequiredService throws if a service is not registered, so a missing registration
        // fails here and not in a later call.
        _loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        _logger = _loggerFactory.CreateLogger<DiffAndMergeManager>();
        _systemLogger = _loggerFactory.CreateLogger("SystemLogger");
        _performanceLogger = _loggerFactory.CreateLogger("PerformanceLogger");
        _diffRuleManager = DiffRuleManager.GetInstance(_loggerFactory);
        // The session file manager comes from the context rather than from the service provider,
        // so it is the same one that holds the active session.
        _sessionFileManager = context.SessionFileManager;
        _modelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
        _settingsService = serviceProvider.GetRequiredService<ISettingsService>();
    }

    /// <summary>
    /// Validate the connections of the session and group the branches by connection string.
    /// </summary>
    /// <returns>Branches and their configuration items, grouped by connection string</returns>
    /// <param name="session"></param>
    /// <param name="exceptionHandler"></param>
    /// <exception cref="T:System.Exception">When a connection or the output configuration is invalid.</exception>
    private IEnumerable<IGrouping<string, (Branch Branch, IConfigurationItem DbConfig)>> ValidateConnections(IAlraNexSession session, ConnectionTaskExceptionHandler exceptionHandler)
    {
        // Clears the error flag before validating, so a failure from an earlier run does not carry
        // over.
        _context.SetHasError(isError: false);
        // Groups the three input branches by connection string. If Base and Theirs share a string,
        // one group holds both entries and only Mine stands alone, so each distinct source is
        // validated and later loaded once.
        var connectionGroups = new[]
        {
            (Branch.Base, session.Base),
            (Branch.Theirs, session.Theirs),
            (Branch.Mine, session.Mine)
        }.GroupBy(i => i.Item2.ConnectionString);
        foreach (var connectionGroup in connectionGroups)
        {
            // The last entry stands for the whole group. With Base and Theirs sharing a source,
            // validation runs once and errors are reported against Theirs.
            var branch = connectionGroup.Last().Item1;
            var configurationItem = connectionGroup.Last().Item2;
            exceptionHandler.HandleExceptionsFor(configurationItem.DisplayedConnectionString, delegate
            {
                ValidateConnection(configurationItem, branch, exceptionHandler);
            }, branch);
            // Stops validating further groups once the handler reports cancellation; the output
            // check below still runs.
            if (exceptionHandler.WasCanceled)
            {
                break;
            }
        }
        // The merged output is checked separately because it is not part of the groups; any
        // non-zero result counts as a failure and is turned into a readable message.
        ModelSourceValidationResult modelSourceValidationResult = new ConfigurationItemService(_modelSourceResolver).IsConfigurationItemValid(session.Merged);
        if (modelSourceValidationResult != 0)
        {
            string message = AlraNexSessionService.ResolveErrorMessage(modelSourceValidationResult, session.Merged.DisplayedConnectionString);
            exceptionHandler.AddError(new InvalidDatabaseException(message));
        }
        if (exceptionHandler.HasErrors)
        {
            // All collected connection and output errors are thrown together as one flattened
            // exception.
            throw exceptionHandler.FlattendExceptions();
        }
        return connectionGroups;
    }

    private void ValidateConnection(IConfigurationItem configurationItem, Branch branch, ConnectionTaskExceptionHandler exceptionHandler)
    {
        // The validator returns the failure as an exception instead of throwing it; null means the
        // connection is usable in merging mode.
        Exception ex = new ModelSourceFactory(_modelSourceResolver, _loggerFactory).GetModelSourceValidator(configurationItem.ConnectionString).ValidateConnection(ConnectionMode.Merging);
        if (ex != null)
        {
            // An error is recorded only when CheckLfsStatus returns false, so that check can
            // suppress a connection failure.
            if (!exceptionHandler.CheckLfsStatus(configurationItem.ConnectionString, branch))
            {
                exceptionHandler.AddError(ex);
            }
        }
    }

    public ModelDataCollection LoadModels(IProgress<DiffAndMergeProgress> progress, CancellationToken cancellationToken = default)
    {
        // One handler collects errors from session validation, connection validation and model
        // loading, so they can be thrown together.
        ConnectionTaskExceptionHandler exceptionHandler = new ConnectionTaskExceptionHandler(_loggerFactory);
        _context.SetHasError(isError: false);
        IAlraNexSession activeSessionContext = _sessionFileManager.GetActiveSessionContext();
        var sessionValidationResult = new AlraNexSessionService(_serviceProvider).ValidateAlraNexSession(activeSessionContext);
        // Every session validation message becomes its own InvalidDatabaseException, so all
        // problems are reported at once.
        if (!sessionValidationResult.Success){
            foreach(var error in sessionValidationResult.ErrorMessages){
                exceptionHandler.AddError(new InvalidDatabaseException(error));
            }
        }

        // These session errors are thrown before the try block, so no error progress is reported
        // for them.
        if (exceptionHandler.HasErrors)
        {
            _context.SetHasError(isError: true);
            throw exceptionHandler.FlattendExceptions();
        }
        try
        {
            // Reports 0 of 0 first so the caller sees loading start before any size is known.
            progress.Report(new DiffAndMergeProgress(0L, 0L));
            // Throws on its own when a connection or the output is invalid; the catch below then
            // reports the error and rethrows.
            var connectionGroups = ValidateConnections(activeSessionContext, exceptionHandler);
            if (exceptionHandler.HasErrors)
            {
                _context.SetHasError(isError: true);
                throw exceptionHandler.FlattendExceptions();
            }
            // One slot per branch. totalSizes holds total sizes and processedAmounts holds processed
            // amounts; both are summed for the overall progress.
            TinyKeyValueList<long> totalSizes = new TinyKeyValueList<long>(3);
            TinyKeyValueList<long> processedAmounts = new TinyKeyValueList<long>(3);
            // Internal profiles are loaded for every distinct connection and all must finish
            // before any model load starts.
            Task.WaitAll(connectionGroups.Select(group => StartLoadingProfiles(group.Key, ConnectionMode.Merging)).ToArray());
            Stopwatch stopwatch = Stopwatch.StartNew();
            List<(Branch,Task<ModelData>, string)> branchLoads = new List<(Branch, Task<ModelData>, string)>();
            foreach (var connectionGroup in connectionGroups)
            {
                // The shared load task reports read progress only under the group's first branch,
                // so a source used by two branches is counted once in the overall total.
                Branch firstBranch = connectionGroup.First().Branch;
                Task<ModelData> loadTask = StartLoadingModel(connectionGroup.Key, ViewFilter.WhiteList(activeSessionContext.Filter), CreateReadOptions(firstBranch), ConnectionMode.Merging);
                foreach (var branchEntry in connectionGroup)
                {
                    // Every branch in a group gets the same task, so branches with the same
                    // connection string receive the same ModelData result.
                    branchLoads.Add((branchEntry.Branch, loadTask, connectionGroup.Key));
                }
            }
            _performanceLogger.LogInformation("Base: {0} A: {1} B: {2},",[activeSessionContext.Base.DisplayedConnectionString, activeSessionContext.Theirs.DisplayedConnectionString, activeSessionContext.Mine.DisplayedConnectionString]);
            var mdt = new ModelDataCollection();
            // Results are collected in branch order. Each task's Result blocks until its load
            // ends, and a failed load shows up here as an AggregateException.
            foreach (var (branch, modelDataTask, connectionString) in branchLoads)
            {
                exceptionHandler.HandleExceptionsFor(connectionString, delegate
                {
                    ModelData result = modelDataTask.Result;
                    // A load that completes with null is treated as an error for that connection;
                    // the connection string is sanitized before it goes into the message.
                    mdt[branch] = result ?? throw new ApplicationException("Model data for connection '" + connectionString.SanitizeConnectionStringIgnoreCase() + "' was null");
                    _systemLogger.LogInformation("Configured model for branch '{0}' with id '{1}', connection '{2}', filters '{3}'", branch, result.RootId, connectionString.SanitizeConnectionStringIgnoreCase(), string.Join(",", result.ViewFilter?.ElementIds ?? new HashSet<Identifier>()));
                }, branch);
                if (exceptionHandler.WasCanceled)
                {
                    // On cancellation the method returns null without storing model data or
                    // reporting a finished state.
                    return null;
                }
            }
            if (exceptionHandler.HasErrors)
            {
                throw exceptionHandler.FlattendExceptions();
            }
            // Gathers integrity violations from all loaded branches whose category is at or above
            // the configured minimum, then drops duplicates with Distinct.
            List<Violation> violations = (from item in mdt.Branches.SelectMany(delegate (Branch branch)
            {
                return from errorInstance in mdt[branch].WeltaTroFacade.GetModelIntegrityViolations()
                    where (int)errorInstance.Error.Category >= (int)_settingsService.AppSettings.UIBehavior.MinimumReportedIntegrityViolationCategory
                    select new Violation
                    {
                        Branch = branch.GetName(),
                        Description = errorInstance.Error.ErrorMessage,
                        ElementGuid = errorInstance.Identifier.Id,
                        Category = errorInstance.Error.Category.ToString(),
                        ErrorCode = ((ulong)errorInstance.Error.ErrorCode).ToString("x8")
                    };
            })
            select item).Distinct().ToList();
            _context.SetModelViolations(violations);
            _logger.LogDebug("Checked model violations");
            // The merged branch starts as a new view of Theirs, whitelisted by the session filter
            // in the same way as the loaded branches.
            ModelData newView = mdt[Branch.Theirs].GetNewView();
            ViewFilter filter = ViewFilter.WhiteList(activeSessionContext.Filter);
            mdt[Branch.Merged] = new ModelData(new ModelDataBuilder(newView).Filtering(filter));
            _performanceLogger.LogInformation("Load,{0}", stopwatch.ElapsedMilliseconds);
            // Stored in the context because Diff and PrepareOutputItem read the model data from
            // there instead of taking it as a parameter.
            _context.SetModelData(mdt);
            progress.Report(new DiffAndMergeProgress(1L, 1L, isFinished: true));
            return mdt;

            // Keeps the latest processed and size values per branch and reports their sums. Base
            // at 50 of 100 and Theirs at 20 of 200 give 70 of 300.
            void ReportReadProgress(Branch progressBranch, long processed, long size)
            {
                processedAmounts[progressBranch] = processed;
                totalSizes[progressBranch] = size;
                long totalSize = totalSizes.Values.Sum();
                long totalProcessed = processedAmounts.Values.Sum();
                progress.Report(new DiffAndMergeProgress(totalProcessed, totalSize));
            }

            // Ties each read to its branch slot and to the caller's cancellation token.
            ReadOptions CreateReadOptions(Branch readBranch)
            {
                return new ReadOptions
                {
                    OnReadProgress = (processed, size) => ReportReadProgress(readBranch, processed, size),
                    CancellationToken = cancellationToken
                };
            }
        }
        catch (Exception exception)
        {
            // Any failure inside the try, including a rethrown validation error, ends progress
            // with an error flag before the exception is rethrown.
            progress.Report(new DiffAndMergeProgress(0L, 0L, isFinished: true, string.Empty, hasError: true));
            _logger.LogCritical(exception, "Exception received during diff (sending to client)");
            throw;
        }
    }

    public IDiffContext Diff(IProgress<DiffAndMergeProgress> progressAction)
    {
        _context.SetHasError(isError: false);
        // The singleton diff manager does the comparison; this method only sets up and records the
        // context.
        DiffManager diffManager = DiffManager.GetInstance(_loggerFactory);
        IAlraNexSession activeSessionContext = _sessionFileManager.GetActiveSessionContext();
        try
        {
            if (activeSessionContext == null)
            {
                // Thrown inside the try so it becomes a FailedDiffContext, not an exception for
                // the caller.
                throw new ApplicationException("No active session context");
            }
            _logger.LogDebug("Starting diff");
            DiffContext diffContext = new DiffContext(_context.GetModelData(), _diffRuleManager, activeSessionContext.MergeDecisionOverrides);
            // Stored before diffing so the context is already reachable while the diff runs.
            _context.SetActiveDiffContext(diffContext);
            diffManager.Diff(diffContext, progressAction);
            // The diff itself does not throw for model problems; any error-state information entry
            // only raises the context error flag.
            if (diffContext.Information.Any((InformationEntry i) => i.State == InformationState.Error))
            {
                _context.SetHasError(isError: true);
            }
        }
        catch (Exception ex)
        {
            _logger.LogCritical(ex, "Exception received during diff (sending to client)");
            // A missing key, directly or as the inner exception, points to elements that are
            // referenced but not loaded.
            if (ex is KeyNotFoundException || ex.InnerException is KeyNotFoundException)
            {
                string missingKeys = "";
                // Builds "key=value" pairs from the outer exception's Data, joined by commas;
                // entries {A: 1, B: 2} give "A=1,B=2".
                foreach (object key in ex.Data.Keys)
                {
                    if (missingKeys.Length > 0)
                    {
                        missingKeys += ",";
                    }
                    var val = ex.Data[key]?.ToString();
                    missingKeys = missingKeys + key?.ToString() + "=" + val;
                }

                var message = $"Some referenced elements are missing in the model ({missingKeys}).";
                // Diff failures are never rethrown. A FailedDiffContext carrying the message
                // replaces the active context, and progress ends with the error.
                _context.SetActiveDiffContext(new FailedDiffContext(_diffRuleManager, message));
                progressAction.Report(new DiffAndMergeProgress(0L, 0L, isFinished: true, message, hasError: true));
            }
            else
            {
                string errorMessage = ex.Message;
                if (ex.InnerException != null)
                {
                    // Only one level of inner exception is added to the message.
                    errorMessage = errorMessage + " Inner Exception: " + ex.InnerException.Message;
                }
                _context.SetActiveDiffContext(new FailedDiffContext(_diffRuleManager, errorMessage));
                progressAction.Report(new DiffAndMergeProgress(0L, 0L, isFinished: true, errorMessage, hasError: true));
            }
        }
        // Returns whichever context is active: the real diff context on success, or the failed one
        // after a caught exception.
        return _context.GetActiveDiffContext();
    }

    public IPreMergeContext PreMerge(IDiffContext diffContext, IProgress<DiffAndMergeProgress> progressAction)
    {
        _context.SetHasError(isError: false);
        MergeRuleManager mergeRuleManager = MergeRuleManager.Instance;
        PreMergeContext preMergeContext = new PreMergeContext(diffContext, mergeRuleManager);
        // Uses LogManager.LoggerFactory rather than the factory injected into this manager.
        MergeManager mergeManager = new MergeManager(LogManager.LoggerFactory, preMergeContext, new StackDependencyResolver());
        // Stored as active before PreMerge runs; the caller later passes this context back to
        // WriteMergedModel.
        _context.SetActivePreMergeContext(preMergeContext);
        mergeManager.PreMerge(mergeRuleManager, progressAction);
        return preMergeContext;
    }

    public bool WriteMergedModel(IPreMergeContext validatedMergeContext, ModelData model, IProgress<DiffAndMergeProgress> progress)
    {
        _context.SetHasError(isError: false);
        // With no facade there is nothing to write, so progress is finished and false is returned
        // before the completion check.
        if (model.WeltaTroFacade == null)
        {
            progress.Report(new DiffAndMergeProgress(1L, 1L, isFinished: true, string.Empty));
            return false;
        }
        // Merging requires a pre-merge context that has finished.
        if (!validatedMergeContext.IsCompleted)
        {
            throw new ApplicationException("Validation not finished yet.");
        }
        MergeManager mergeManager = new MergeManager(LogManager.LoggerFactory, validatedMergeContext, new StackDependencyResolver());
        MergeContext mergeContext = new MergeContext(validatedMergeContext);
        _context.SetActiveMergeContext(mergeContext);
        // Returns the merge manager's result after recording the new MergeContext as active.
        return mergeManager.Merge(mergeContext, model, progress);
    }

    private Task StartLoadingProfiles(string connectionString, ConnectionMode connectionMode)
    {
        // LongRunning asks the scheduler for a dedicated thread instead of a pool thread, since
        // profile loading can block for a long time.
        Task task = new Task(delegate
        {
            // Loads profiles into the shared global repository, which later model loads use.
            new WeltaTroFactoryHelper(_modelSourceResolver, _loggerFactory).LoadModelInternalProfiles(connectionString, connectionMode, _context.GlobalRepository);
        }, TaskCreationOptions.LongRunning);
        task.Start();
        return task;
    }

    private Task<ModelData> StartLoadingModel(string connectionString, ViewFilter filter, ReadOptions readOptions, ConnectionMode connectionMode)
    {
        // Builds the ModelData for one connection on a dedicated thread, with the read options
        // carrying progress and cancellation.
        Task<ModelData> task = new Task<ModelData>(() => new WeltaTroFactoryHelper(_modelSourceResolver, _loggerFactory).GetUmlFacadeFactory(connectionString, filter, readOptions, connectionMode, _context.GlobalRepository), TaskCreationOptions.LongRunning);
        task.Start();
        return task;
    }

    public IConfigurationItem PrepareOutputItem(IAlraNexSession alraNexSession, string outputPath, out ObjectId newBaseId)
    {
        IConfigurationItem merge = alraNexSession.Merged;
        IConfigurationItem theirs = alraNexSession.Theirs;
        // Set first so the out parameter has a value on every path that returns.
        newBaseId = ObjectId.Empty;
        Action<WriteOutputModelArgs> onWriteOutputModel = _context.GetOnWriteOutputModel();
        // An optional hook runs before the output is resolved. It gets the merged model's root id
        // when one exists and can cancel the write, which throws CancelledWriteException.
        if (onWriteOutputModel != null)
        {
            WriteOutputModelArgs writeOutputModelArgs = new WriteOutputModelArgs();
            ModelDataCollection modelData = _context.GetModelData();
            if (modelData[Branch.Merged] != null)
            {
                writeOutputModelArgs.ObjectId = modelData[Branch.Merged].RootId;
            }
            onWriteOutputModel(writeOutputModelArgs);
            if (writeOutputModelArgs.CancelWrite)
            {
                throw new CancelledWriteException("Write cancelled by hook");
            }
        }
        if (theirs == null)
        {
            throw new ApplicationException("Config for branch A does not exist.");
        }
        if (merge == null)
        {
            throw new ApplicationException("Output configuration is null. Output cannot be determined.");
        }
        // An explicit output path overrides the merged configuration's connection string; a null
        // result falls back to an empty string.
        string outputLocation = (string.IsNullOrEmpty(outputPath) ? merge.ConnectionString : outputPath);
        outputLocation ??= "";
        IModelSourceValidator modelSourceValidator = new ModelSourceFactory(_modelSourceResolver, _loggerFactory).GetModelSourceValidator(outputLocation);
        // Only file-based outputs get a file name derived; database targets keep the connection
        // string as it is.
        if (modelSourceValidator.ModelSourceInfo.ConnectionDetails.IsFile)
        {
            outputLocation = DetermineOutputPath(modelSourceValidator.ModelSourceInfo.ConnectionDetails.ConnectionString);
        }
        _logger.LogDebug("Determined merge output file name: '{0}'", outputLocation.SanitizeConnectionStringIgnoreCase());
        _logger.LogInformation("Found configuration {0} for output '{1}'", modelSourceValidator.ModelSourceInfo.ModelSchema, outputLocation.SanitizeConnectionStringIgnoreCase());
        // The merged configuration item is initialized from the output's source info before the
        // output is prepared.
        merge.Init(modelSourceValidator.ModelSourceInfo);
        _logger.LogDebug("Output is Database: {0}", modelSourceValidator.ModelSourceInfo.ConnectionDetails.IsDatabase);
        _logger.LogDebug("Output is File: {0}", modelSourceValidator.ModelSourceInfo.ConnectionDetails.IsFile);
        ModelSourceInfo modelSourceInfo = new ModelSourceFactory(_modelSourceResolver, _loggerFactory).GetModelSourceInfo(theirs.ConnectionString);
        _logger.LogDebug("Branch A is Database: {0}", modelSourceInfo.ConnectionDetails.IsDatabase);
        // Preparing the output uses Theirs' source info and the global repository, and yields the
        // id that becomes the new base.
        newBaseId = modelSourceValidator.PrepareOutput(modelSourceInfo, _context.GlobalRepository);
        return merge;
    }

    private string DetermineOutputPath(string path)
    {
        try
        {
            // Empty input skips the logic and falls through to return the path unchanged.
            if (!string.IsNullOrEmpty(path))
            {
                string outputPath;
                // A path with a file name part is used as given. A path ending in a separator has
                // no file name part and is treated as a directory.
                if (!string.IsNullOrEmpty(Path.GetFileName(path)))
                {
                    outputPath = path;
                }
                else
                {
                    string fileName = Path.GetFileNameWithoutExtension(DesktopConfiguration.DesktopFileNames.OutputFile);
                    string extension = Path.GetExtension(DesktopConfiguration.DesktopFileNames.OutputFile);
                    // Adds a local timestamp to ten-thousandths of a second, giving
                    // "<dir>/<name>_yyyyMMddHHmmssffff<ext>", so repeated merges into one folder
                    // get different names.
                    outputPath = Path.Combine(path, fileName + "_" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + extension);
                }
                return outputPath;
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged and the original path is returned unchanged.
            _logger.LogError(ex, "Exception while determining output path for path '{0}'", path.SanitizeConnectionStringIgnoreCase());
        }
        return path;
    }
}

/*
 * Serves merge-session requests against a shared Context: opening the written merged model with
 * its registered application, checking whether a connection string can be reached, writing the
 * merged model, taking entries from a branch, and reporting write and validation status.
 * BeginWrite runs the whole write before returning, while the browser polls GetWriteStatus.
 * GetWriteStatus reads the progress and error state that UpdateWriteProgress stores in the Context
 * during that write. A static lock serialises each read and update of the context's
 * write-in-progress flag. UseFromBranch delegates to a MergeManager built over the active
 * pre-merge context and records the command in the session's UI configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.Implementation.Internal.Merge;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Configuration;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Process = System.Diagnostics.Process;

namespace AlraNex.Backend.Implementation.Controllers;

public class MergeController
{
    private readonly ILogger _logger;
    private readonly ILoggerFactory _loggerFactory;
    /// <summary>
    /// Shared session state: every status, progress and flag read here comes from it, and the
    /// constructor takes the manager fields from it.
    /// </summary>
    private readonly Context _context;
    private readonly ISessionHelper _sessionHelper;
    private readonly SessionFileManager _sessionFileManager;
    private readonly DiffAndMergeManager _diffAndMergeService;
    private readonly FilterQueryManager _filterQueryManager;
    private readonly IAllowedModelSourceResolver _allowedModelSourceResolver;

    public MergeController(Context context, IServiceProvider serviceProvider)
    {
        _context = context;
        _sessionHelper = serviceProvider.GetRequiredService<ISessionHelper>();
        _sessionFileManager = context.SessionFileManager;
        _diffAndMergeService = context.DiffAndMergeService;
        _filterQueryManager = context.FilterQueryManager;
        _loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
        _logger = _loggerFactory.CreateLogger<MergeController>();
        _allowedModelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
    }

    /// <summary>
    /// Opens the merged model with its default application.
    /// </summary>
    public void OpenMergedFile()
    {
        try
        {
            // Only the configuration marked as the merged version names the file to open; without
            // one the method returns without logging.
            var config =
                _sessionFileManager.GetActiveSessionContext().ConfigurationList
                    .FirstOrDefault(item =>
                        item.DiffAndMergeVersion == DiffAndMergeVersion.Merged);
            if (config == null)
            {
                return;
            }

            var filename = config.ConnectionString;
            // An empty or missing path falls through to the warning below instead of throwing.
            if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                try
                {
                    // UseShellExecute lets the operating system pick the application registered
                    // for the file type, so a model file can be started directly.
                    Process.Start(new System.Diagnostics.ProcessStartInfo(filename)
                    {
                        UseShellExecute = true
                    });
                    return;
                }
                catch (Exception exception)
                {
                    // A message starting with "Application not found" (case-insensitive) is also
                    // logged as a warning; in every case the exception is rethrown and logged
                    // again as an error by the outer catch.
                    if (exception.Message.StartsWith("Application not found",
                            StringComparison.CurrentCultureIgnoreCase))
                    {
                        _logger.LogWarning(exception, exception.Message);
                    }

                    throw;
                }
            }

            var message = "Cannot find the merged model in '" + filename + "'.";
            _logger.LogWarning(message);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, exception.Message);
            throw;
        }
    }

    /// <summary>
    /// Checks the db connection
    /// </summary>
    public IsConnectionEstablishableResponse IsConnectionEstablishable(string connectionString)
    {
        // The factory picks a validator from the connection string, and the same string is then
        // checked; the validator's error message is returned alongside the result.
        bool isConnectionEstablishable = new ModelSourceFactory(_allowedModelSourceResolver, _loggerFactory)
            .GetModelSourceValidator(connectionString)
            .CanEstablishConnection(connectionString, out var errorMessage);
        var isConnectionEstablishableResponse = new IsConnectionEstablishableResponse
        {
            ErrorMessage = errorMessage,
            IsConnectionEstablishable = isConnectionEstablishable
        };
        return isConnectionEstablishableResponse;
    }

    /// <summary>
    /// Returns the status of writing the merged model.
    /// Browser sends this request in specified intervals.
    /// </summary>
    public StatusResponse GetWriteStatus()
    {
        var context = _context.GetActiveMergeContext();
        // No active merge context counts as not completed.
        var isCompleted = context != null && context.IsCompleted;

        // Any error entry sets the context error flag and forces completion, so a polling browser
        // stops waiting even if the merge context never reports IsCompleted.
        bool anyErrors = context?.Information.Any(x => x.State == InformationState.Error) ?? false;
        if (anyErrors)
        {
            _context.SetHasError(true);
            isCompleted = true;
        }

        // Once writing is done, the Wd model source's connection is closed.
        if (isCompleted)
        {
            // As soon as model is written out close the ModelSource
            _context.GetModelData()[Branch.Wd]?.CloseConnection();
        }


        return new StatusResponse
        {
            EntriesCount = context?.MergeGraph?.VertexCount ?? 0, // entries may change only on Preview
            IsCompleted = isCompleted,
            HasError = anyErrors,
            Progress = _context.GetCurrentProgress()
        };
    }

    /// <summary>
    /// Static, so it is shared by every controller instance; it guards only the write-in-progress
    /// flag, not the write itself.
    /// </summary>
    private static readonly object
        _lockObject_BeginWrite =
            new object();

    public StatusResponse BeginWrite(ClientPostCommand command)
    {
        var context = _context.GetActiveMergeContext();
        bool isCompleted;
        // Reading the old flag and setting it in one locked step lets only one concurrent caller
        // see false and go on; isCompleted here holds whether a write was already running.
        lock (_lockObject_BeginWrite)
        {
            isCompleted = _context.GetWriteInProgress();
            _context.SetWriteInProgress(true);
            _context.CurrentWriteProgress = null;
        }

        // Starting is refused when another write runs, or when a merge context exists but is not
        // complete; the caller then gets a not-completed response with an empty hint entry.
        if (isCompleted || (context != null && !context.IsCompleted))
        {
            // Only a caller that set the flag itself releases it, so a caller turned away because
            // another write is running leaves that writer's flag set.
            if (!isCompleted)
            {
                lock (_lockObject_BeginWrite)
                {
                    _context.SetWriteInProgress(false);
                }
            }

            return new StatusResponse
            {
                EntriesCount = 0,
                Information = new[]
                {
                    new InformationEntry(InformationState.Hint,
                        "", null, "")
                },
                IsCompleted = false,
                HasError = false,
                Progress = _context.GetCurrentProgress()
            };
        }

        // Progress and cancellation are reset before the write so polling does not see values left
        // by an earlier write.
        _context.SetCurrentProgress(0);
        _context.SetWriteCancelled(false);
        List<InformationEntry>? informationDuringWrite = null;
        var writingCancelled = false;
        try
        {
            var modelData = _context.GetModelData();
            // By default the write goes on top of the base model's root id.
            var initialTargetId = modelData[Branch.Base].RootId;

            var targetPath = command.MergeTarget.ConnectionString;
            /*
             * Changing dependencies is relevant since SysML2
             */
            targetPath =
                _diffAndMergeService.PrepareOutputItem(_sessionFileManager.GetActiveSessionContext(), targetPath,
                    out var changedDependenciesId).ConnectionString;
            if (changedDependenciesId != ObjectId.Empty)
            {
                _logger.LogInformation("Detected change in base model - writing on top of new base instead");
                initialTargetId = changedDependenciesId;
            }
            // The Wd model source is replaced by one opened in write mode at the target path, and
            // the merged model is written into it.
            modelData[Branch.Wd] =
                new WeltaTroFactoryHelper(_allowedModelSourceResolver, _loggerFactory).UpdateUmlFactory(
                    modelData[Branch.Wd], initialTargetId, targetPath, ConnectionMode.Write);

            _sessionHelper.PutSessionObject("OutputFileDownloaded", false);

            // Progress callbacks go to UpdateWriteProgress, which feeds the progress and error
            // state that GetWriteStatus polls.
            _diffAndMergeService.WriteMergedModel(_context.GetActivePreMergeContext(), modelData[Branch.Wd],
                new Progress<DiffAndMergeProgress>(UpdateWriteProgress));

            new WeltaTroFactoryHelper(_allowedModelSourceResolver, _loggerFactory).ReCloseConnection(
                modelData[Branch.Wd], initialTargetId, targetPath);
        }
        catch (CancelledWriteException cancel)
        {
            // A cancelled write is not treated as an error: the error flag is cleared, progress is
            // set to 100, and the response hides the open link and the element count.
            _logger.LogInformation(cancel, "Cancelled write.");
            _context.SetHasError(false);
            _context.SetCurrentProgress(100);
            writingCancelled = true;
        }
        catch (Exception ex)
        {
            // Any other failure becomes a single error entry, which takes precedence over the
            // merge context's own entries in the response.
            informationDuringWrite = new List<InformationEntry>();
            informationDuringWrite.Add(new InformationEntry(InformationState.Error, "Error while writing model",
                null, ex));
            _logger.LogError(ex, ex.Message);
        }
        finally
        {
            // The flag is released on every path, including failures and cancellation, so later
            // writes are not blocked.
            lock (_lockObject_BeginWrite)
            {
                _context.SetWriteInProgress(false);
            }
        }

        IPreMergeContext? preMergeContext = _context.GetActivePreMergeContext();
        var mergeContext = _context.GetActiveMergeContext();

        var hasDiffAndMergeContextError =
            informationDuringWrite != null || (mergeContext != null &&
                                               mergeContext.Information.Any(x =>
                                                   x.State == InformationState.Error));

        // Example: the write succeeded but the merge context holds an error entry, so its
        // information list is returned; with no errors at all, null leads to the empty hint entry
        // below.
        ICollection<InformationEntry>? informationEntries = hasDiffAndMergeContextError
            ? informationDuringWrite ?? mergeContext!.Information
            : null;

        // The count comes from the pre-merge context's graph, while GetWriteStatus uses the merge
        // context's graph.
        MergeGraph? mergeGraph = preMergeContext?.MergeGraph;
        // The write has ended by this point, so the response always reports completion at 100
        // percent, even after an error or cancellation.
        var response = new StatusResponse
        {
            EntriesCount = mergeGraph?.VertexCount ?? 0, // entries may change only on Preview
            Information = informationEntries ?? new[]
            {
                new InformationEntry(InformationState.Hint,
                    "", null, "")
            },
            IsCompleted = true,
            HasError = hasDiffAndMergeContextError,
            Progress = 100,
            HideOpenLink = writingCancelled,
            HideElementCount = writingCancelled
        };

        return response;
    }

    private void UpdateWriteProgress(DiffAndMergeProgress diffAndMergeProgress)
    {
        _context.CurrentWriteProgress = diffAndMergeProgress;
        _logger.LogInformation(
            $"{diffAndMergeProgress.Information} {diffAndMergeProgress.ItemsHandled} elements of {diffAndMergeProgress.ItemCount}");
        // CurrentProgress is scaled by 100 and truncated, so 0.456 becomes 45.
        _context.SetCurrentProgress((int)(100.0 * diffAndMergeProgress.CurrentProgress));
        // An error reported through progress sets the context error flag.
        if (diffAndMergeProgress.HasError)
        {
            _context.SetHasError(true);
        }
    }

    /// <summary>
    /// Requests the status of the verification and returns its result.
    /// Browser sends this request in specified intervals.
    /// Requires if validation is active or a validation was already performed.
    /// </summary>
    public StatusResponse GetValidateStatus()
    {
        // The error flag comes from the context, as set during writing or by progress callbacks,
        // not from the pre-merge context's information.
        var hasError = _context.HasError();
        var context = _context.GetActivePreMergeContext();
        var isCompleted = context != null && context.IsCompleted;

        var response = new StatusResponse
        {
            EntriesCount = context?.MergeGraph?.VertexCount ?? 0, // entries may change only on Preview
            Information = context?.Information,
            IsCompleted = isCompleted,
            HasError = hasError
        };

        return response;
    }

    /// <summary>
    /// Takes the entry and its recursive childs and children (based on Branch) from target by copying them from base.
    /// This throws away all changes on target.
    /// </summary>
    public UseResponse UseFromBranch(ClientPostCommand command)
    {
        // The set drops duplicate ids; UseAll replaces them with every key of the merge entry
        // lookup.
        var mergeEntryIds = new HashSet<string>(command.Elements);
        var mergeEntryLookup = _context.GetMergeEntryLookup();
        var preMergeContext = _context.GetActivePreMergeContext();
        var mergeManager =
            new MergeManager(LogManager.LoggerFactory!, preMergeContext, new StackDependencyResolver());
        var useAll = command.UseAll;
        if (useAll)
        {
            mergeEntryIds = new HashSet<string>(mergeEntryLookup.Keys);
        }

        // Entries the merge manager adds to this set are left out of the affected list in the
        // response.
        var processedEntries = new HashSet<MergeEntry>();

        IReadOnlyCollection<string>? whiteList = null;
        // With TakeQueryMatchingElementsOnly, the element and diagram queries produce a whitelist
        // that limits which elements are taken; otherwise the whitelist stays null.
        if (command.TakeQueryMatchingElementsOnly)
        {
            var whitelistResult = _filterQueryManager
                .GetTreeWhitelist(command.ElementsQuery, command.DiagramsQuery);
            whiteList = whitelistResult.Whitelist;
        }

        var mergeEntries = mergeManager.UseFromBranch(
            mergeEntryIds.ToIdCollection(), processedEntries, command.Branch,
            command.UseRecursive, whiteList.ToIdReadOnlyCollection());

        // Only a non-empty result marks the session as having user changes.
        if (mergeEntries.Any())
        {
            _context.SetHasUserChanges();
        }

        var session = _context.GetActiveSessionContext();
        // The command is recorded in the session's UI configuration only when a session is active.
        session?.UIConfiguration.TakeCommands.Add(new TakeCommand(command));

        var useResponse = new UseResponse
        {
            MergeEntriesAffected = mergeEntries
                .Where(me => !processedEntries.Contains(me))
                .Select(me => me.Guid)
        };

        return useResponse;
    }
}

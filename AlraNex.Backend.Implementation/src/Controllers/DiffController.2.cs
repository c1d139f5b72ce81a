using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts.Exceptions;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Configuration;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.Components.Uml2Svg;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers;

public class DiffController
{
    private readonly ILogger _logger;
    private readonly Context _context;
    private readonly FilterQueryManager _filterQueryManager;
    private readonly SessionHelper _sessionHelper;
    private readonly SessionFileManager _sessionFileManager;
    private readonly DiffAndMergeManager _diffAndMergeService;
    private readonly DiagramTemplateManager _diagramTemplateManager;

    public DiffController(Context context)
    {
        _context = context;
        _filterQueryManager = context.FilterQueryManager;
        _sessionHelper = context.SessionHelper;
        _sessionFileManager = context.SessionFileManager;
        _diffAndMergeService = context.DiffAndMergeService;
        _logger = context.CreateLogger<DiffController>();
        _diagramTemplateManager = new DiagramTemplateManager(_context.CreateLogger<DiagramTemplateManager>());
    }

    public StatusResponse ChangedElements()
    {
        var manager = new ViewDataManager(_context);
        manager.GetChangedElements(new Progress<DiffAndMergeProgress>(ProgressTransformationMessages));
        return new StatusResponse { IsCompleted = true };
    }
    
    public HasDifferencesResponse HasDifferences()
    {
        var changedElements = _context.GetChangedElements();
        var changedDiagrams = _context.GetChangedDiagrams();

        return new HasDifferencesResponse
        {
            HasDifferences = changedElements != null && changedElements.Any() ||
                             changedDiagrams != null && changedDiagrams.Any()
        };
    }
    
    public PropertyValueHintsResponse FetchPropertyValueHints(PropertyValueHintsQuery query)
    {
        var sessionContext = _context.SessionFileManager.GetActiveSessionContext();
        IEnumerable<IChangeVm> vms;
        
        if (query.Mode == "element")
            vms = _context.GetChangedElements();
        else
            vms = _context.GetChangedDiagrams();

        if (vms == null)
        {
            return new PropertyValueHintsResponse
            {
                Hints = new List<string>(),
                Total = 0
            };
        }

        // A session without reviewed elements gets an empty set, so the helper is never handed
        // null.
        var reviewedElements = sessionContext.ReviewedElements ?? new HashSet<string>();
        var propertyValues = ImpactedElementsQueryHelper.GetAllDistinctPropertyValues(vms,
            new List<string>() { query.PropertyName }, query.Mode == "diagram", reviewedElements);
        // The indexer throws if the helper returns no entry for the requested property name.
        var hints = propertyValues[query.PropertyName];

        // Filter the results based on the input from the user
        // Sorts by earliest match index for better relevance
        var returnList = hints.Select(x => new KeyValuePair<string, int>(x,
            System.Globalization.CultureInfo.InvariantCulture.CompareInfo.IndexOf(x, query.Filter,
                System.Globalization.CompareOptions.IgnoreCase)))
            .Where(x => x.Value >= 0)
            .OrderBy(x => x.Value)
            .Take(100)
            .Select(x => x.Key).ToList();

        return new PropertyValueHintsResponse
        {
            Hints = returnList,
            Total = returnList.Count
        };
    }

    public PageInformationResponse ImpactedElementsGetPageForElement(ImpactedElementsQuery query, string key,
        bool exactMatch = false)
    {
        // A zero or negative page size would divide by zero further down, so such queries are
        // answered with page 0 before any search is run.
        if (query.ItemsPerPage <= 0)
        {
            return new PageInformationResponse
            {
                Page = 0
            };
        }

        var queryResult = _filterQueryManager.GetImpactedElementsBySearchQuery(query, false);
        var foundVm = GetIndexOfChangeVmByKey(queryResult.ChangedEntries, key, exactMatch);
        // IndexOf on a null match returns -1, so a key with no matching entry leaves the target
        // page at -1 rather than throwing.
        var page = queryResult.ChangedEntries.IndexOf(foundVm);

        var targetPage = -1;
        if (page >= 0)
        {
            // Integer division turns the zero-based position into a zero-based page, e.g. position
            // 25 with 10 items per page gives page 2.
            targetPage = page / query.ItemsPerPage;
        }

        return new PageInformationResponse
        {
            Page = targetPage
        };
    }

    public ChangedVmsResponse SearchImpactedElements(ImpactedElementsQuery query)
    {
        var queryResult = _filterQueryManager.GetImpactedElementsBySearchQuery(query, false);

        return new ChangedVmsResponse
        {
            ChangeVms = queryResult.PaginatedEntries,
            Conflicted = queryResult.OriginalEntries.Count(IsConflicted),
            Total = queryResult.OriginalEntries.Count,
            Subtotal = queryResult.ChangedEntries.Count
        };
    }

    private bool IsConflicted(IChangeVm vm)
    {
        // An entry only counts as conflicted while at least one of its conflicted elements is
        // still unreviewed in the active session.
        return vm.ConflictedElements.Where(x => !IsReviewedElement(x)).Any();
    }

    private bool IsReviewedElement(string elementId)
    {
        var sessionContext = _sessionFileManager.GetActiveSessionContext();
        // With no active session, nothing counts as reviewed.
        return sessionContext != null && sessionContext.IsReviewed(elementId);
    }

    public PageInformationResponse ImpactedDiagramsGetPageForElement(ImpactedElementsQuery query, string key,
        bool exactMatch = false)
    {
        if (query.ItemsPerPage <= 0)
        {
            return new PageInformationResponse
            {
                Page = 0
            };
        }

        var queryResult =
            _filterQueryManager.GetImpactedDiagramsBySearchQuery(query, false, ImpactedDiagramsMode.ShowDiagramsOnly);
        // A null original entry list means no diff is loaded for the session, which is reported as
        // an exception rather than an empty page.
        if (queryResult.OriginalEntries == null)
        {
            throw new ApplicationException("Session not initialized!");
        }

        var foundVm = GetIndexOfChangeVmByKey(queryResult.ChangedEntries, key, exactMatch);
        var page = queryResult.ChangedEntries.IndexOf(foundVm);

        var targetPage = -1;
        if (page >= 0)
        {
            targetPage = page / query.ItemsPerPage;
        }

        return new PageInformationResponse
        {
            Page = targetPage
        };
    }

    public ChangedVmsResponse SearchImpactedDiagrams(ImpactedElementsQuery query,
        ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.ShowDiagramsOnly)
    {
        var queryResult = _filterQueryManager.GetImpactedDiagramsBySearchQuery(query, false, diagramsMode);
        if (queryResult.OriginalEntries == null)
        {
            throw new ApplicationException("Session not initialized!");
        }

        return new ChangedVmsResponse
        {
            ChangeVms = queryResult.PaginatedEntries,
            Conflicted = queryResult.OriginalEntries.Count(IsConflicted),
            Total = queryResult.OriginalEntries.Count,
            Subtotal = queryResult.ChangedEntries.Count
        };
    }

    public GetElementInfoResponse GetElementInfoByQuery(ImpactedElementsQuery query)
    {
        return new GetElementInfoResponse
        {
            Elements = _filterQueryManager.GetSubElements(query)
        };
    }

    public Dictionary<Branch, MovedInfo> GetMovedInfo(string guid)
    {
        var returnValue = new Dictionary<Branch, MovedInfo>();

        var mergeElements = _context.GetMergeEntriesList();

        // An unknown guid yields an empty dictionary, meaning the element moved on neither branch.
        if (mergeElements.TryGetValue(guid, out var mergeElement))
        {
            var sourceInfo = BranchInfo.FromElement(mergeElement.Elements[Branch.Base]);
            // Only the source and destination branches are checked; the base branch is always the
            // origin of the move.
            var mergedStates = mergeElement.DiffState.Where(x => x.Key == Branch.A || x.Key == Branch.B);
            foreach (var mergeState in mergedStates)
            {
                // Each branch whose state has the DeletedEqualsMoved flag gets its own entry, so
                // an element moved on both sides yields two entries that share the base as their
                // source.
                if (mergeState.Value.HasFlagFast(DiffState.Moved))
                {
                    var targetBranch = mergeState.Key;
                    returnValue[targetBranch] = new MovedInfo
                        { Source = sourceInfo, Target = BranchInfo.FromElement(mergeElement.Elements[targetBranch]) };
                }
            }
        }

        return returnValue;
    }

    public GetElementInfoResponse GetElementInfo(CommandRequest request)
    {
        // NoQuery builds view models straight from the merge entries for the given keys and skips
        // keys that are not found; otherwise the request's query is narrowed to the command keys
        // and run through the filter manager.
        if (request.Command.NoQuery)
        {
            var preMergeContext = _context.GetActivePreMergeContext();
            var diagramsWithElement = _context.GetDiagramsWithElement();

            var mergeElements = _context.GetMergeEntriesList();

            var elementList = new List<IChangeVm>();
            foreach (var changedElementId in request.Command.Keys)
            {
                if (mergeElements.TryGetValue(changedElementId, out var mergeElement))
                {
                    var element = new ChangedElementsVm(mergeElement, preMergeContext, diagramsWithElement);
                    elementList.Add(element);
                }
            }

            return new GetElementInfoResponse
            {
                Elements = elementList
            };
        }
        else
        {
            var changedElementsQuery = request.Query;
            changedElementsQuery.Keys = request.Command.Keys;
            changedElementsQuery.Key = request.Command.Key;

            return GetElementInfoByQuery(changedElementsQuery);
        }
    }

    private IChangeVm? GetIndexOfChangeVmByKey(IEnumerable<IChangeVm> vms, string key, bool exactMatch)
    {
        // With exactMatch false, entries that only contain the key among their elements also
        // match, but an entry whose own guid equals the key is ordered first.
        return vms
            .Where(x => x.Guid == key || !exactMatch && x.Elements.Contains(key))
            .OrderByDescending(x => x.Guid == key)
            .FirstOrDefault();
    }

    public StatusResponse ChangedDiagrams()
    {
        var manager = new ViewDataManager(_context);
        manager.GetChangedDiagrams(new Progress<DiffAndMergeProgress>(ProgressTransformationMessages));
        return new StatusResponse { IsCompleted = true };
    }

    public StatusResponse TreeCache()
    {
        var manager = new ViewDataManager(_context);
        var hasError = false;
        // A cache build failure is logged and reported through HasError instead of being thrown,
        // and the call still reports completion.
        try
        {
            manager.BuildCaches(new Progress<DiffAndMergeProgress>());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error while caching trees.");
            hasError = true;
        }

        return new StatusResponse { IsCompleted = true, HasError = hasError };
    }

    private Boolean HasConflicts(IPreMergeContext? context)
    {
        // Conflicts are only reported once a pre-merge has completed and produced a merge graph;
        // only entries at Conflict level count.
        if (context != null && context.IsCompleted == true && context.MergeGraph != null)
        {
            return context.MergeGraph.Vertices.Any(a => a.Conflicts.Any(x => x.Level >= Level.Normal));
        }

        return false;
    }

    public StatusResponse PreMerge()
    {
        try
        {
            // The pre-merge runs only once per context; later calls just report the stored result.
            if (_context.GetActivePreMergeContext() == null)
            {
                _context.SetCurrentProgress(0);
                _diffAndMergeService.PreMerge(_context.GetActiveDiffContext(),
                    new Progress<DiffAndMergeProgress>(ProgressCB));
            }

            var context = _context.GetActivePreMergeContext();

            return new StatusResponse
            {
                EntriesCount = context.ElementsHandled,
                Information = context.Information,
                IsCompleted = true,
                HasError = _context.HasError(),
                HasConflicts = HasConflicts(context)
            };
        }
        catch (Exception ex)
        {
            _logger.LogError(ex.ToString());
            // On failure the context is reset before rethrowing, so the next call starts from a
            // clean state.
            _context.Reset();
            throw;
        }
    }

    public StatusResponse LoadStatus()
    {
        var progress = 0;
        var modelsLoading = _context.SessionHelper.GetSessionObject<bool>("IsModelsLoading");
        var modelsLoaded = _context.GetModelData() != null;

        try
        {
            if (modelsLoading)
            {
                // Progress is only read while loading is flagged; otherwise it stays 0.
                progress = _context.GetCurrentProgress();
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex.ToString());
        }

        return new StatusResponse
        {
            Progress = progress,
            IsCompleted = modelsLoaded,
            HasError = _context.HasError()
        };
    }

    public async Task<DiffResponse?> LoadModels(CancellationToken cancellationToken)
    {
        var licenseController = _context.GetLicenseController();
        var licenseResponse = licenseController.LicenseResponse;
        // Loading stops before any cache or session state is touched when there is no valid
        // license, and the error flag is set so LoadStatus reports it too.
        if (licenseResponse == null || licenseResponse.IsLicenseValid == false)
        {
            _context.SetHasError(true);

            return new DiffResponse
            {
                HasError = true,
                IsCompleted = false,
                Information = new List<InformationEntry>()
                {
                    new(InformationState.Error, "License Error", null, null,
                        "No valid license found. Please apply a valid license using the License Information dialog.")
                }
            };
        }

        _diagramTemplateManager.StartPrimeCache();
        _context.SessionHelper.PutSessionObject("OutputFileDownloaded", false);
        _context.ViewDataService.ClearCaches();

        _logger.LogInformation("Loading models...");
        // The loading flag is cleared in finally, so LoadStatus stops polling progress even if
        // loading throws or is cancelled.
        _context.SessionHelper.PutSessionObject("IsModelsLoading", true);
        try
        {
            if (_context.GetActiveDiffContext() == null)
            {
                // Cancelling the token resets the context, which drops any partially loaded state.
                cancellationToken.Register(() =>
                {
                    _context.Reset();
                    _logger.LogInformation("Loading of models has been cancelled by the user.");
                });

                await Task.Run(() => _diffAndMergeService.LoadModels(
                    new Progress<DiffAndMergeProgress>(a =>
                    {
                        // Progress arrives as a fraction and is stored as a percentage, e.g. 0.42
                        // becomes 42.
                        _context.SetCurrentProgress((int)(a.CurrentProgress * 100));
                        if (a.HasError)
                            _context.SetHasError(true);
                    }), cancellationToken));
            }
        }
        finally
        {
            _context.SessionHelper.PutSessionObject("IsModelsLoading", false);
        }

        var completed = false;
        var error = _context.HasError();
        List<InformationEntry>? info = null;
        var sessionContext = _context.SessionFileManager.GetActiveSessionContext();

        var diffContext = _context.GetActiveDiffContext();
        if (diffContext != null)
        {
            completed = diffContext.IsCompleted;
            error = diffContext is FailedDiffContext || _context.HasError();
            // Information entries are only passed on once the diff has completed or failed; while
            // it is still running the list is empty.
            var infoEntries = !completed && !error
                ? Enumerable.Empty<InformationEntry>()
                : diffContext.Information;
            info = infoEntries.ToList();
            var remoteDatabaseError = info.FirstOrDefault(x => x.ThrownException is InvalidDatabaseException);

            // A database rejected by the backend is reported by throwing with a comma-separated
            // list of the configured connection strings whose model type is not allowed for the
            // current edition.
            if (remoteDatabaseError != null)
            {
                var configSources = SessionFileManager.GetAllAllowedModelSources(Branch.Base);
                var checkInvalidModelType = (string x) =>
                    ModelSourceConfig.IsAllowedModelType(ModelSourceConfig.GetModelTypeConfiguration(x), configSources,
                        UserSessionManager.CurrentEdition) == false;

                var invalidDatabases = string.Join(", ", sessionContext!.ConfigurationList
                    .Where(x => string.IsNullOrEmpty(x.ConnectionString) == false)
                    .Select(x => x.ConnectionString).Distinct()
                    .Where(checkInvalidModelType));

                throw new ApplicationException(invalidDatabases);
            }
        }

        // With no active session, an empty reviewed list is returned.
        var reviewed = sessionContext?.ReviewedElements ?? new HashSet<string>();
        return new DiffResponse
        {
            IsCompleted = completed,
            Information = info,
            HasError = error,
            ModelViolations = _context.GetModelViolations(),
            Reviewed = reviewed.ToArray()
        };
    }

    public DiffResponse? Diff()
    {
        var viewDataManager = new ViewDataManager(_context);
        _logger.LogInformation("Starting Diff at " + DateTime.Now);
        if (UserSessionManager.CurrentEdition == Edition.Enterprise)
        {
            LogUtils.LogSystemInfo();
        }

        _sessionHelper.PutSessionObject("OutputFileDownloaded", false);
        viewDataManager.ClearCaches();

        // A failed diff is logged and the context reset without rethrowing; the caller sees the
        // outcome through the response fields.
        if (_context.GetActiveDiffContext() == null)
        {
            try
            {
                _diffAndMergeService.Diff(new Progress<DiffAndMergeProgress>(ProgressCB3));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex.ToString());
                _context.Reset();
            }
        }

        var diffContext = _context.GetActiveDiffContext();
        var completed = false;
        var error = false;
        long elementCount = 0;
        IEnumerable<InformationEntry>? info = null;
        if (diffContext != null)
        {
            completed = diffContext.IsCompleted;
            error = diffContext is FailedDiffContext || _context.HasError();
            elementCount = diffContext.ElementsHandled;
            var infoEntries = !completed && !error
                ? Enumerable.Empty<InformationEntry>()
                : diffContext.Information;
            info = infoEntries;
        }

        // Information stays null when no diff context exists.
        return new DiffResponse
        {
            EntriesCount = elementCount,
            Information = info!,
            IsCompleted = completed,
            HasError = error,
            ModelViolations = _context.GetModelViolations()
        };
    }

    private void ProgressTransformationMessages(DiffAndMergeProgress progressValue)
    {
        _logger.LogInformation(progressValue.Information);
    }

    private void ProgressCB(DiffAndMergeProgress progressValue)
    {
        _context.SetCurrentProgress((int)(progressValue.CurrentProgress * 100));
        if (progressValue.HasError)
        {
            _context.SetHasError(true);
        }
    }

    /// <summary>
    /// This callback only records errors; unlike ProgressCB it does not update the progress
    /// percentage.
    /// </summary>
    private void ProgressCB3(DiffAndMergeProgress progressValue)
    {
        if (progressValue.HasError)
        {
            _context.SetHasError(true);
        }
    }
}

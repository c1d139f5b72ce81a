using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraNex.Backend.DataContracts;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Responses;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Utils;
using AlraNex.Settings;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.Controllers
{
    /// <summary>
    /// this controller covers the diff and premerge part of the application.
    /// It requires a loaded session.
    /// It uses the services and managers for providing it's function.
    /// </summary>
    public class DiffController
    {
        private readonly ILogger logger;
        private readonly ILoggerFactory loggerFactory;
        private readonly Context context;
        private readonly FilterQueryManager filterQueryManager;
        private readonly ISessionHelper sessionHelper;
        private readonly SessionFileManager sessionFileManager;
        private readonly IServiceProvider serviceProvider;
        private readonly DiffAndMergeManager diffAndMergeManager;

        /// <summary>
        /// Initializes a new instance of the controller
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="serviceProvider">The configured service provider</param>
        public DiffController(Context context, IServiceProvider serviceProvider)
        {
            this.context = context;
            this.serviceProvider = serviceProvider;

            sessionHelper = serviceProvider.GetRequiredService<ISessionHelper>();
            loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            logger = loggerFactory.CreateLogger<DiffController>();
            filterQueryManager = context.FilterQueryManager;
            sessionFileManager = context.SessionFileManager;
            diffAndMergeManager = context.DiffAndMergeService;
        }

        /// <summary>
        /// Gets all the entries marked as changed.
        /// They will be used to build the file tree on client side.
        /// The response is transformed to sound for client usage. This means for example model name / id instead of DiffState / id
        /// </summary>
        /// <remarks>Triggers Log and Console output</remarks>
        public void ChangedElements()
        {
            ViewDataManager viewDataService = new ViewDataManager(context, serviceProvider);

            // Progress from this call is only written to the log.
            viewDataService.GetChangedElements(new Progress<DiffAndMergeProgress>(Changed));
        }

        /// <summary>
        /// Gets all the entries marked as changed.
        /// They will be used to build the app tree on client side.
        /// The response is transformed to sound for client usage. This means for example model name / id instead of DiffState / id
        /// </summary>
        /// <remarks>Triggers Log and Console output</remarks>
        public void ChangedDiagrams()
        {
            ViewDataManager viewDataService = new ViewDataManager(context, serviceProvider);

            viewDataService.GetChangedDiagrams(new Progress<DiffAndMergeProgress>(Changed));
        }

        /// <summary>
        /// Check if there are any diffs. We are saving navigation loading time by requesting only the necessary information.
        /// </summary>
        /// <returns>A <see cref="HasDifferencesResponse"/> containing a bool whether or not there are differences and the progress</returns>
        public HasDifferencesResponse HasDifferences()
        {
            var changedElements = context.GetChangedElements();
            var changedDiagrams = context.GetChangedDiagrams();

            return new HasDifferencesResponse
            {
                HasDifferences = (changedElements?.Any() ?? false) || (changedDiagrams?.Any() ?? false),
            };
        }

        /// <summary>
        /// Returns property value hint for the suggestion log during search/tagging.
        /// Only property names currently possible to change: stereotypes, tags, diagrams
        /// </summary>
        /// <param name="query">Includes property to be searched for value hints and filter</param>
        /// <returns><see cref="PropertyValueHintsResponse"/> containing a list of value hints for property and search query</returns>
        public PropertyValueHintsResponse FetchPropertyValueHints(PropertyValueHintsQuery query)
        {
            var session = context.SessionFileManager.GetActiveSessionContext();

            // Only the exact, case-sensitive mode "element" reads changed elements. Any other mode
            // value reads changed diagrams.
            IEnumerable<IChangeVm> changedElements = query.Mode == "element" ? context.GetChangedElements() : context.GetChangedDiagrams();

            if (changedElements is null)
            {
                return new PropertyValueHintsResponse
                {
                    Hints = new List<string>(),
                    Total = 0,
                };
            }

            var reviewed = session?.ReviewedElements ?? new HashSet<string>();

            // Filtered on server side, because the values are generated on server side as well for tests and a real separation
            var changedElementsPropertyValues = ImpactedElementsQueryHelper.GetAllDistinctPropertyValues(changedElements, new List<string> { query.PropertyName })[query.PropertyName]
                .Select(e => new KeyValuePair<string, int>(e, System.Globalization.CultureInfo.InvariantCulture.
                    CompareInfo.IndexOf(e, query.Filter, System.Globalization.CompareOptions.IgnoreCase)));

            // IndexOf gives the position of the filter inside each value, or -1 when it is absent,
            // so values without the filter are dropped. Values are ranked by how early the match
            // occurs, and only the first 100 are kept. For example, with the filter "ab", "abc"
            // ranks 0 and "xabc" ranks 1, while "zz" is dropped. OrderBy is stable, so values with
            // the same position keep the order in which they were returned.
            var propertyValueHints = changedElementsPropertyValues.Where(kvp => kvp.Value >= 0).OrderBy(e => e.Value).Take(100).Select(e => e.Key).ToList();

            // Total is the count after the cap of 100, not the number of all matching values.
            return new PropertyValueHintsResponse
            {
                Hints = propertyValueHints,
                Total = propertyValueHints.Count,
            };
        }

        /// <summary>
        /// Gets the correct page for a selected element depending on the applied filter. Element can be diagram or regular element.
        /// ChangedElements vs. OriginalElements differ viewmodel wise. See documentation of QueryMode.
        /// Guid is not guaranteed they exists because the element might have been removed by the filter.
        /// Subelement (branch handling) is integrated.
        /// </summary>
        /// <example>
        /// See <see cref="ImpactedElementsQuery"/> and <see cref="QueryMode"/> 
        /// </example>
        /// <param name="queryMode">Mode to be queried.</param>
        /// <param name="query">The search query to be applied in order to get the page for the element by guid.</param>
        /// <param name="key">Guid (branch subentries need to point to main instead) or weltatro id (old handling which is convenient to hit changed diagram references).</param>
        /// <param name="exactMatch">Knows about the difference between a disiplayed element in the tree (subelement or target) and a supertree path.</param>
        /// <returns>The page for the guid - 0 if no filter applied or not found (because of filter</returns>
        public PageInformationResponse ImpactedListGetPageForElement(QueryMode queryMode, ImpactedElementsQuery query, string key, bool exactMatch = false)
        {
            // Changed diagram filter on client side (edge case)
            if (query.ItemsPerPage <= 0)
            {
                return new PageInformationResponse
                {
                    Page = 0,
                };
            }

            // Any mode other than Element queries diagrams, always with ImpactedDiagramsMode.All.
            var searchResult = queryMode == QueryMode.Element ?
                filterQueryManager.GetImpactedElementsBySearchQuery(query, false) :
                filterQueryManager.GetImpactedDiagramsBySearchQuery(query, false, ImpactedDiagramsMode.All);

            if (queryMode == QueryMode.Original && searchResult.OriginalEntries == null)
            {
                throw new ApplicationException("Session not initialized!");
            }

            var changeVm = FindChangeVm(searchResult.ChangedEntries, key, exactMatch);

            var index = searchResult.ChangedEntries.IndexOf(changeVm);
            // Page stays -1 when the key matches no entry of the filtered list.
            var page = -1;
            if (index >= 0)
            {
                // Pages are zero-based. For example, index 25 with 10 items per page gives page 2.
                page = index / query.ItemsPerPage;
            }

            return new PageInformationResponse
            {
                Page = page,
            };
        }

        /// <summary>
        /// Searches an impacted list filtered with the query. All search happens on changed elements/diagrams. Filtered is calculated from the base list (all elements/diagrams)
        /// </summary>
        /// <param name="queryMode">Mode to be queried.</param>
        /// <param name="query">The search query to be applied in order to get the list of elements / diagrams.</param>
        /// <param name="diagramsMode">Mode for diagrams. If it's DirectInclusion: only diagrams which have elements inside. References: all referenced diagrams.</param>
        /// <returns>The changed page with subtotal and total element count. The list includes conflict information</returns>
        public ChangedVmsResponse SearchImpactedList(QueryMode queryMode, ImpactedElementsQuery query, ImpactedDiagramsMode diagramsMode = ImpactedDiagramsMode.All)
        {
            // Only Element and Original are answered. Every other mode returns null, and Original
            // reads diagrams.
            if (queryMode is not (QueryMode.Element or QueryMode.Original))
            {
                return null;
            }

            var searchResult = queryMode == QueryMode.Element ?
                filterQueryManager.GetImpactedElementsBySearchQuery(query, false) :
                filterQueryManager.GetImpactedDiagramsBySearchQuery(query, false, diagramsMode);

            if (queryMode == QueryMode.Original && searchResult.OriginalEntries == null)
            {
                throw new ApplicationException("Session not initialized!");
            }

            var originalEntries = searchResult.OriginalEntries;

            return new ChangedVmsResponse
            {
                ChangeVms = searchResult.PaginatedEntries,
                Conflicted = originalEntries.Count(vm => vm.ConflictedElements.Any(ce => !IsReviewedElement(ce))),
                Total = originalEntries.Count,
                Subtotal = searchResult.ChangedEntries.Count,
            };
        }

        bool IsReviewedElement(string guid)
        {
            var session = sessionFileManager.GetActiveSessionContext();

            // Without an active session nothing counts as reviewed, so every conflicted element is
            // counted.
            return session != null && session.IsReviewed(guid);

        }

        /// <summary>
        /// Get the detailed information of a single element.
        /// </summary>
        /// <param name="query">The search query to be applied in order to get all subelements of the selected element.</param>
        /// <returns>Element information for a specific element.</returns>
        public GetElementInfoResponse GetElementInfoByQuery(ImpactedElementsQuery query)
        {
            return new GetElementInfoResponse
            {
                Elements = filterQueryManager.GetSubElements(query),
            };
        }

        /// <summary>
        /// For a given change, get the source and target element for all branches, where the guid was identified as "moved".
        /// This is needed, because all other information are identical for moved elements, so the movements can only be visualized by mission the target element id.
        /// Returned map allows following a real element tree (node3 moved vs. node1 / node2 on the same level in all branches)
        /// </summary>
        /// <param name="guid">changed element</param>
        /// <returns></returns>
        public Dictionary<Branch, MovedInfo> GetMovedInfo(string guid)
        {
            var movedInfos = new Dictionary<Branch, MovedInfo>();

            if (context.GetMergeEntriesList().TryGetValue(guid, out var mergeEntry))
            {
                // The Mine branch is the move source. Only Theirs and FinalMerged are checked as
                // targets, so the map holds at most those two branches. It is empty when the guid
                // has no merge entry or nothing moved.
                var main = BranchInfo.FromElement(mergeEntry.Elements[Branch.Mine]);
                // Find all sources for move elements (per branch) in the target branch
                foreach (var movedKvp in mergeEntry.DiffState.Where(st => st.Key == Branch.Theirs || st.Key == Branch.FinalMerged))
                {
                    if (movedKvp.Value.HasState(DiffState.ElementMoved))
                    {
                        var branchInfo = movedKvp.Key;

                        movedInfos[branchInfo] = new MovedInfo()
                        {
                            Source = main,
                            Target = BranchInfo.FromElement(mergeEntry.Elements[branchInfo])
                        };
                    }
                }
            }

            return movedInfos;
        }

        /// <summary>
        /// Get the detailed information of a selected element.
        /// Can be query based (from file tree, to get subelements, deep traversal of the tree)
        /// Or can be based on PreMerge
        /// </summary>
        /// <param name="request">The query/command which contains the guids of the elements to show details about.</param>
        /// <returns>Information about the elements relevant for the client view based on the query.</returns>
        public GetElementInfoResponse GetElementInfo(CommandRequest request)
        {
            // The command must be an ElementCommand. Any other command type makes this cast throw.
            if (((ElementCommand)request.Command).NoQuery)
            {
                var mergeGraph = context.GetActivePreMergeContext().MergeGraph;
                var diagramsWithElement = context.GetDiagramsWithElement();
                var mergeEntryList = context.GetMergeEntriesList();
                var changedElements = new List<IChangeVm>();
                foreach (var key in request.Command.Keys)
                {
                    // Keys without a merge entry are skipped silently, so the result can hold
                    // fewer elements than keys.
                    if (mergeEntryList.TryGetValue(key, out var entry))
                    {
                        var changedEntry = new ChangedElementsVm(entry, mergeGraph, diagramsWithElement);
                        changedElements.Add(changedEntry);
                    }
                }

                return new GetElementInfoResponse
                {
                    Elements = changedElements,
                };
            }

            var query = request.Query;
            // This writes the command keys into the caller's query object before the query runs.
            query.Keys = request.Command.Keys;
            query.Key = ((ElementCommand)request.Command).Key;
            return GetElementInfoByQuery(query);
        }

        // Key = guid or id
        private IChangeVm FindChangeVm(IEnumerable<IChangeVm> vms, string key, bool exactMatch)
        {
            // A direct Guid match always qualifies. When exactMatch is false, an entry whose
            // Elements contain the key also qualifies. Sorting on the bool puts Guid matches
            // first, and because the sort is stable, ties resolve to the earliest entry in list
            // order. The result is null when nothing matches.
            return vms
                .Where(vm => vm.Guid == key || !exactMatch && vm.Elements.Contains(key))
                .OrderByDescending(vm => vm.Guid == key)
                .FirstOrDefault();
        }

        /// <summary>
        /// /Diffing
        /// </summary>
        public void TreeCache()
        {
            ViewDataManager viewDataService = new ViewDataManager(context, serviceProvider);

            try
            {
                // The progress has no handler, so cache building reports nothing. Its errors are
                // logged and not rethrown, so a failed cache does not fail the request.
                viewDataService.BuildCaches(new Progress<DiffAndMergeProgress>());
            }
            catch (Exception e)
            {
                logger.LogError(e, "Error while caching trees.");
            }
        }

        /// <summary>
        /// /Diffing
        /// </summary>
        public void PreMerge()
        {
            try
            {
                // PreMerge runs only once per pre-merge context. Later calls find the context and
                // do nothing. Progress restarts at 0 so the status does not show the value of the
                // previous step.
                if (context.GetActivePreMergeContext() == null)
                {
                    context.SetCurrentProgress(0);

                    diffAndMergeManager.PreMerge(context.GetActiveDiffContext(), new Progress<DiffAndMergeProgress>(ProgressReport));
                }
                context.GetActivePreMergeContext();
            }
            catch (Exception e)
            {
                logger.LogError(e.ToString());
                // Resetting before rethrowing means the next call starts from scratch instead of
                // finding a half-built context.
                context.Reset();
                throw;
            }
        }
        /// <summary>
        /// Sums the status information. Returns true if the loading was completed, models are loaded and context is present.
        /// </summary>
        /// <returns><see cref="StatusResponse"/> containing the progress, false within an object if still loading.</returns>
        public StatusResponse LoadStatus()
        {
            int progress = 0;
            var isModelsLoading = sessionHelper.GetSessionObject<bool>("IsModelsLoading");
            var areModelsLoaded = context.GetModelData() != null;

            // Indicator if we have a deadlock
            try
            {
                // Progress is read only while models are loading. Otherwise 0 is reported, even
                // when loading has finished.
                if (isModelsLoading)
                {
                    progress = context.GetCurrentProgress();
                }
            }
            catch (Exception e)
            {
                logger.LogError(e.ToString());
            }

            return new StatusResponse
            {
                Progress = progress,
                IsCompleted = areModelsLoaded,
                HasError = context.HasError()
            };
        }

        /// <summary>
        /// Loads the models of the session if a valid license is present.
        /// </summary>
        public async Task<DiffResponse> LoadModels(CancellationToken cancellationToken)
        {
            var license = context.GetLicenseController().LicenseResponse;

            // A missing or invalid licence stops the load before any session state changes, apart
            // from setting the error flag.
            if (license == null || !license.IsLicenseValid)
            {
                context.SetHasError(true);

                return new DiffResponse
                {
                    HasError = true,
                    IsCompleted = false,
                    Information = new List<InformationEntry>
                    {
                        new InformationEntry
                        (
                            InformationState.Error,
                            "License Error",
                            null,
                            null,
                            $"No valid license found. Please apply a valid license using the License Information dialog.")
                    }
                };
            }

            // A new load marks the output file as not yet downloaded.
            sessionHelper.PutSessionObject("OutputFileDownloaded", false);
            context.ViewDataService.ClearCaches();
            logger.LogInformation("Loading models...");
            // This flag opens the window in which LoadStatus reports progress. The finally block
            // below closes it again after success, failure or cancellation.
            sessionHelper.PutSessionObject("IsModelsLoading", true);

            Action<DiffAndMergeProgress> progressAction = d =>
            {
                // Fractional progress becomes a truncated percentage. For example, 0.456 becomes
                // 45.
                context.SetCurrentProgress((int) (d.CurrentProgress * 100));

                if (d.HasError)
                {
                    context.SetHasError(true);
                }
            };

            try
            {
                // Usually Diff is called before to set a patient context, but just in case client is unware of requirement.
                if (context.GetActiveDiffContext() == null)
                {
                    // On cancellation the whole context is reset, so a later call loads the models
                    // again from the start.
                    cancellationToken.Register(() =>
                    {
                        context.Reset();
                        logger.LogInformation("Loading of models has been cancelled by the user.");
                    });

                    // Progress<T> calls its handler asynchronously, so progress updates can still
                    // arrive after this await completes.
                    await Task.Run(() => diffAndMergeManager.LoadModels(new Progress<DiffAndMergeProgress>(progressAction), cancellationToken));
                }
            }
            finally
            {
                sessionHelper.PutSessionObject("IsModelsLoading", false);
            }

            var hasError = context.HasError();
            var isCompleted = false;
            List<InformationEntry> informationEntries = null;
            var currentSession = sessionFileManager.GetActiveSessionContext();
            var activeDiffContext = context.GetActiveDiffContext();

            if (activeDiffContext != null)
            {
                isCompleted = activeDiffContext.IsCompleted;
                // A FailedDiffContext counts as an error even if the error flag was never set.
                hasError = activeDiffContext is FailedDiffContext || context.HasError();
                // Information is returned only once the diff has completed or failed. While it is
                // running the list is empty, and it is null when there is no diff context.
                informationEntries = (isCompleted || hasError ? activeDiffContext.Information : Enumerable.Empty<InformationEntry>()).ToList();
            }

            var reviewed = currentSession?.ReviewedElements ?? new HashSet<string>();

            return new DiffResponse
            {
                IsCompleted = isCompleted,
                Information = informationEntries,
                HasError = hasError,
                ModelViolations = context.GetModelViolations(),
                Reviewed = reviewed.ToArray()
            };
        }

        /// <summary>
        /// Triggers a diff with the in update session defined parameters.
        /// Can be called multiple times to get an updated diff and update the diff data.
        /// </summary>
        public DiffResponse Diff()
        {
            ViewDataManager viewDataService = new ViewDataManager(context, serviceProvider);
            logger.LogInformation("Starting Diff at " + DateTime.Now);
            // System information is logged only for the web variant.
            if (UserSessionService.IsAlraNexWeb())
            {
                LogUtils.LogSystemInfo(loggerFactory);
            }

            sessionHelper.PutSessionObject("OutputFileDownloaded", false);

            viewDataService.ClearCaches();

            // Don't start if there already is a context
            if (context.GetActiveDiffContext() == null)
            {
                try
                {
                    // This progress handler records only errors. The percentage stays as it was
                    // during a diff.
                    diffAndMergeManager.Diff(new Progress<DiffAndMergeProgress>(ProgressWrapper));
                }
                catch (Exception e)
                {
                    // The exception is not rethrown. The response is built from whatever context
                    // remains after the reset.
                    logger.LogError(e.ToString());
                    context.Reset();
                }
            }
            var diffContext = context.GetActiveDiffContext();

            var completed = false;
            var hasError = false;
            IEnumerable<InformationEntry> information = null;
            long entriesCount = 0;

            if (diffContext != null)
            {
                completed = diffContext.IsCompleted;
                hasError = diffContext is FailedDiffContext || context.HasError();
                information = completed || hasError ? diffContext.Information : Enumerable.Empty<InformationEntry>();
                entriesCount = diffContext.ElementsHandled;
            }

            return new DiffResponse
            {
                EntriesCount = entriesCount,
                Information = information,
                IsCompleted = completed,
                HasError = hasError,
                ModelViolations = context.GetModelViolations()
            };
        }

        #region Logging / Progress updates

        private void Changed(DiffAndMergeProgress diffAndMergeProgress)
        {
            logger.LogInformation(diffAndMergeProgress.Information);
        }

        private void ProgressReport(DiffAndMergeProgress diffAndMergeProgress)
        {
            context.SetCurrentProgress((int)(diffAndMergeProgress.CurrentProgress * 100));

            if (diffAndMergeProgress.HasError)
            {
                context.SetHasError(true);
            }
        }

        private void ProgressWrapper(DiffAndMergeProgress diffAndMergeProgress)
        {
            if (diffAndMergeProgress.HasError)
            {
                context.SetHasError(true);
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Models.LicenseService;
#endif
using AlraNex.Blazor.Models.TreeViewer;
using AlraNex.Blazor.Services;
using AlraNex.Backend.DataContracts.Models;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Backend.DataContracts.Models.Diagrams.Query;
using AlraNex.Backend.DataContracts.Models.Elements.Query;
using AlraNex.Backend.DataContracts.Models.Logging;
#endif
using AlraNex.Backend.DataContracts.Models.UserSavedFilters;
#if OTHER_VERSION // namespaces exist nowhere
using AlraNex.Backend.DataContracts.Models.Search;
using AlraNex.Backend.DataContracts.Models.Session;
#endif
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.UserSessions;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Models.Diff;
#endif
using AlraNex.Blazor.Models.Impacted;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Models.Properties;
#endif
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging;
using AlraNex.Backend.Implementation;
using AlraNex.Blazor.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.DataContracts.Models.Enum;
#endif
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using System.Collections.Concurrent;
using Microsoft.JSInterop;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Dialogs.UserSavedFilters;
#endif

namespace AlraNex.Blazor
{
    /// <summary>
    /// Per-session state for one UI session. Each instance registers itself in Storage under
    /// ContextId when constructed and removes itself in Dispose.
    /// </summary>
    public class BlazorAppContext
    {
        /// <summary>
        /// Shared by all sessions across threads, keyed by ContextId. An entry stays here until
        /// Dispose runs, so a context that is never disposed is never released.
        /// </summary>
        public static readonly ConcurrentDictionary<string, BlazorAppContext> Storage = new ConcurrentDictionary<string, BlazorAppContext>();

        public Context Context;
        public DiagramService DiagramService;
        public DialogService DialogService;
        public DiffService DiffService;
        public FilterService FilterService;
        public ImpactedService ImpactedService;
        public LoadService LoadService;
        public PropertiesService PropertiesService;
        public RefreshService RefreshService;
        public SessionService SessionService;
        public SettingsService SettingsService;
        public ToastService ToastService;
        public NotificationService NotificationService;
        public ImpactedVm ImpactedElements;
        public ImpactedVm ImpactedDiagrams;
        private readonly ILogger logger;

        public SelectionVm Selected { get; set; } = new SelectionVm();
        public IJSRuntime JS { get; set; }
        public UserSavedFilter InspectedFilter { get; set; }
        public bool IsInspectedElementsFilter { get; set; }
        public Stack<TreeNodeVm> PreviousCustomRoots { get; set; } = new System.Collections.Generic.Stack<TreeNodeVm>();
        public TreeNodeVm CurrentCustomRoot { get; set; }
        public ImpactedDiagramsMode ImpactedDiagramsMode { get; internal set; } = ImpactedDiagramsMode.ShowDiagramsOnly;
        public bool IsStartingSession { get; internal set; }
        public string ContextId { get; set; }


        /// <summary>
        /// When no Context is passed, a fresh one is built. Context must be set before CreateLogger
        /// is called, because the logger is taken from it.
        /// </summary>
        public BlazorAppContext(ILoggerFactory loggerFactory, Context context = null)
        {
            Context = context ?? new Context(loggerFactory, null);
            logger = this.CreateLogger<BlazorAppContext>();

            // Most services receive this instance and may read its members. DiffService and
            // NotificationService are built without it.
            RefreshService = new RefreshService(this);
            LoadService = new LoadService(this);
            DiagramService = new DiagramService(this);
            DialogService = new DialogService(this);
            DiffService = new DiffService();
            FilterService = new FilterService(this);
            ImpactedService = new ImpactedService(this);
            PropertiesService = new PropertiesService(this);
            SessionService = new SessionService(this);
            SettingsService = new SettingsService(this);
            ToastService = new ToastService(this);
            NotificationService = new NotificationService();

            // Both impacted views start with filtering disabled. They differ only in the query
            // mode.
            ImpactedElements = new ImpactedVm(this)
            {
                Mode = QueryMode.Element,
                IsFilterDisabled = true
            };

            ImpactedDiagrams = new ImpactedVm(this)
            {
                Mode = QueryMode.Diagram,
                IsFilterDisabled = true
            };

            // The key is GetHashCode, which is not guaranteed unique. TryAdd returns false on a
            // clash and leaves the older entry in place, so this context is then never stored.
            ContextId = GetHashCode().ToString();
            Storage.TryAdd(ContextId, this);
        }

        /// <summary>
        /// Requires both a non-null FilterQuery and HasFilter. HasAnyFilter below only checks
        /// HasFilter.
        /// </summary>
        public bool HasAnyFilterApplied()
        {
            return (ImpactedElements?.FilterQuery != null && (ImpactedElements?.HasFilter() ?? false)) ||
                   (ImpactedDiagrams?.FilterQuery != null && (ImpactedDiagrams?.HasFilter() ?? false));
        }

        public bool HasAnyFilter()
        {
            if (ImpactedElements != null && ImpactedElements.HasFilter())
            {
                return true;
            }

            if (ImpactedDiagrams != null && ImpactedDiagrams.HasFilter())
            {
                return true;
            }

            return false;
        }

        public void InspectFilter(UserSavedFilter filter, bool isElements)
        {
            InspectedFilter = filter;
            IsInspectedElementsFilter = isElements;
        }

        /// <summary>
        /// A failing browser call is only logged, so callers never see an exception. JS must be set
        /// first, or the call throws inside the try and is logged.
        /// </summary>
        public async Task NotifyParentWindow(string command)
        {
            try
            {
                await JS.InvokeVoidAsync("AlraNex.Helper.notifyParentWindow", command);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }
        }

        public void ClearCustomRoot()
        {
            PreviousCustomRoots.Clear();
            CurrentCustomRoot = null;
        }

        /// <summary>
        /// Returns an empty LicenseResponse when no controller is set, so callers never get null.
        /// </summary>
        public LicenseResponse GetLicense()
        {
            return GetLicenseController()?.LicenseResponse ?? new LicenseResponse();
        }

        public LicenseController GetLicenseController()
        {
            return Context.GetLicenseController();
        }

        public void SetLicenseController(LicenseController licenseController)
        {
            Context.SetLicenseController(licenseController);
        }

        /// <summary>
        /// Lookup order: changed elements, then changed diagrams, then sub-elements under the first
        /// changed element whose Elements contain the guid. Returns null for an empty guid, for no
        /// match, or when any step throws.
        /// </summary>
        public IChangeVm GetChangeVm(string guid)
        {
            IChangeVm result = null;

            try
            {
                if (!string.IsNullOrEmpty(guid))
                {
                    var changedElements = Context.GetChangedElements();
                    result = changedElements?.Where(e => e.Guid == guid).FirstOrDefault();
                    if (result != null)
                    {
                        return result;
                    }

                    var changedDiagrams = Context.GetChangedDiagrams();
                    if (changedDiagrams != null)
                    {
                        result = changedDiagrams.Where(d => d.Guid == guid).FirstOrDefault();
                    }

                    if (result != null)
                    {
                        return result;
                    }

                    // Reached only when the guid is not a top-level change. It must be nested
                    // inside a change root.
                    var changeRoot = changedElements?.Where(e => e.Elements.Contains(guid)).FirstOrDefault();
                    if (changeRoot != null)
                    {
                        result = ImpactedElements?.GetSubElements(changeRoot.Guid).Where(e => e.Guid == guid)
                            .FirstOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Context is cleared first, and the logger used below was created earlier, so logging here
        /// does not touch Context.
        /// </summary>
        public void Dispose()
        {
            Context?.Dispose();
            Context = null;

            try
            {
                // The key is recomputed from GetHashCode rather than ContextId. If ContextId was
                // reassigned, the entry is not found and only a warning is logged.
                if (Storage.TryRemove(GetHashCode().ToString(), out _))
                {
                    logger.LogInformation("Successfully removed BlazorAppContext from storage");
                }
                else
                {
                    logger.LogWarning("Could not delete BlazorAppContext from storage");
                }
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, ex.Message);
            }

            // After Dispose every service and property is null, so any later call on this instance
            // fails.
            JS = null;
            DiagramService = null;
            DialogService = null;
            DiffService = null;
            FilterService = null;
            ImpactedService = null;
            LoadService = null;
            PropertiesService = null;
            RefreshService = null;
            SessionService = null;
            SettingsService = null;
            ToastService = null;
            NotificationService = null;
            ImpactedElements = null;
            ImpactedDiagrams = null;
            Selected = null;
            InspectedFilter = null;
            PreviousCustomRoots = null;
            CurrentCustomRoot = null;
        }

        public ILogger<T> CreateLogger<T>()
        {
            return Context.CreateLogger<T>();
        }

        public ILogger CreateTestLogger()
        {
            return Context.CreateTestLogger();
        }

        public DiffController DiffController => Context.DiffController;
        public DiagramController DiagramController => Context.DiagramController;
        public MergeController MergeController => Context.MergeController;
        public SessionFileController SessionFileController => Context.SessionFileController;
        public OutputFileController OutputFileController => Context.OutputFileController;
        public SessionFileManager SessionFileManager => Context.SessionFileManager;
        public PropertyMergeController PropertyMergeController => Context.PropertyMergeController;
        public TreeController TreeController => Context.treeController;
        public ActiveSessionsController ActiveSessionsController => Context.activeSessionsController;
        public LogsController LogsController => Context.logsController;
        public SessionHelper SessionHelper => Context.SessionHelper;
        public FilterQueryManager FilterQueryManager => Context.FilterQueryManager;
        public ViewDataManager ViewDataService => Context.ViewDataService;
        public DiffAndMergeManager DiffAndMergeService => Context.DiffAndMergeService;
        public UserSessionManager UserSessionService => Context.UserSessionService;

        /// <summary>
        /// Returns an empty string for a blank guid, a missing entry or a null entry. The name
        /// comes from the first non-null branch element.
        /// </summary>
        public string GetElementName(string guid)
        {
            if (!string.IsNullOrWhiteSpace(guid))
            {
                var entryLoockup = Context.GetMergeEntryLookup();
                if (entryLoockup.TryGetValue(guid, out var mergeEntryVm))
                {
                    if (mergeEntryVm != null)
                    {
                        var element = mergeEntryVm.MergeEntry.Elements.Values
                            .Where(e => e != null)
                            .FirstOrDefault();

                        return ChangedElementsVm.GetElementName(element as MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement, false, true).DisplayName;
                    }
                }
            }

            return "";
        }

        public void SetWindowTitleByLicense(LicenseResponse license)
        {
            // Without a window provider the title is left unchanged.
            if (Context.WindowProvider != null)
            {
                // A demo licence takes precedence over the academic contract.
                var title = license.IsDemo
                    ? "AlraNex TRIAL - For evaluation purposes only"
                    : license.Contract == "academic" ? "AlraNex Academic" : "AlraNex";
                Context.WindowProvider.UpdateWindowTitle(title);
            }
        }
    }
}

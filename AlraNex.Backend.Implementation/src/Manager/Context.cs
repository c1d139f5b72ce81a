/*
 * Holds one shared context that builds the backend's controllers and managers and gives them typed
 * access to per-session state. The constructor resolves a logger factory, a model source resolver
 * and an optional session helper from the service provider. It then clears the session cache,
 * builds the factory helper and every manager and controller, passing each this context, and
 * finally applies startup flags. Most getters and setters are thin pairs over the session helper,
 * each keyed by a fixed string, while the active session itself is held by the session file
 * manager. Reset clears cached session state and reconnects factories; Dispose clears the active
 * contexts and drops every component reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.DiffAndMergeResult;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.ModelSourceConnector;
using AlraNex.ModelSourceConnector.Contract;
using AlraNex.Backend.DataContracts;
using AlraNex.Backend.DataContracts.Description;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Helpers;
using MelteBex.Components.Licensing.RLM;
using Microsoft.Extensions.Logging;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using Microsoft.Extensions.DependencyInjection;

namespace AlraNex.Backend.Implementation.Manager
{
    /// <summary>
    /// Contains general information, these objects should be used in a Singleton manner.
    /// </summary>
    public sealed class Context : IDisposable
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Backs the OnSystemThemeChanged event; it is readonly and initialized here, so it is
        /// never null when raised.
        /// </summary>
        private readonly WeakEvent<EventArgs> _onSystemThemeChanged = new WeakEvent<EventArgs>();

        /// <summary>
        /// Built in the constructor from the resolver, logger factory and optional startup
        /// repository; Dispose disposes it and sets it to null, after which GlobalRepository yields
        /// null.
        /// </summary>
        public WeltaTroFactoryHelper WeltaTroFactoryHelper { get; set; }
        /// <summary>
        /// These public component fields are all assigned in the constructor and all set to null in
        /// Dispose, so they are only usable between the two.
        /// </summary>
        public DiffController DiffController;
        public DiagramController DiagramController;
        public MergeController MergeController;
        public SessionFileController SessionFileController;
        public OutputFileController OutputFileController;
        public SessionFileManager SessionFileManager;
        public PropertyMergeController PropertyMergeController;
        public TreeController treeController;
        public ActiveSessionsController activeSessionsController;
        public LogsController logsController;
        public FilterQueryManager FilterQueryManager;
        public ViewDataManager ViewDataService;
        public DiffAndMergeManager DiffAndMergeService;
        public IUserSessionService UserSessionService;

        /// <summary>
        /// UI and startup flags default to false; InitializeFromStartupConfiguration can only
        /// switch most of them on, never back off.
        /// </summary>
        public bool SessionAutoStart { get; set; } = false;
        public bool SingleSessionOnly { get; set; } = false;
        public bool HideNewSessionDialog { get; set; } = false;
        public bool ShowSessionDialog { get; set; } = false;
        public bool CherryPickMerge { get; set; } = false;
        public IWindowProvider WindowProvider { get; set; }
        public bool HideDiagrams { get; set; } = false;
        public bool ShowOnlyBranchA { get; set; } = false;
        public bool HideNewVersionAvailableButton { get; set; } = false;
        public bool HideApplyNewLicense { get; set; } = false;
        public bool UseNewSessionDialogFromConnector { get; set; }
        public string MergeTargetHint { get; set; } = null;
        public bool UseCustomMergeDialog { get; set; } = false;
        public bool AllowSessionRestart { get; set; } = false;
        public bool CloseAfterMerge { get; set; } = false;
        public bool AllowOfflineFloatingLicenses { get; set; } = false;
        public string DefaultFilterElements { get; set; } = null;
        public string DefaultFilterDiagrams { get; set; } = null;
        public bool StartedFromVCS { get; set; } = false;
        public bool StartedFromPackager { get; set; } = false;
        /// <summary>
        /// Get-only, so it is fixed in the constructor; Reset uses it to decide whether the factory
        /// helper's connections are reset.
        /// </summary>
        public bool WasStartedWithRepository { get; } = false;
        public bool Benchmark { get; set; } = false;

        private LicenseController _licenseController;
        
        /// <summary>
        /// Resolved with GetService rather than GetRequiredService, so it may be null;
        /// ClearSessionCache checks for that before touching session state.
        /// </summary>
        private ISessionHelper _sessionHelper;

        /// <summary>
        /// Order matters here: the session helper must be assigned before ClearSessionCache, which
        /// returns early without it. The controllers and managers each receive this partly built
        /// context, so only the fields assigned above them are set when their constructors run.
        /// </summary>
        public Context(IServiceProvider serviceProvider, StartupConfiguration startupConfig = null)
        {
            var loggerFactory = serviceProvider.GetRequiredService<ILoggerFactory>();
            var modelSourceResolver = serviceProvider.GetRequiredService<IAllowedModelSourceResolver>();
            _sessionHelper = serviceProvider.GetService<ISessionHelper>(); // Optional, may be null
            _logger = loggerFactory.CreateLogger<Context>();
            ClearSessionCache();

            // Only a non-null Repository in the startup configuration counts; a null configuration
            // gives false through the null-conditional.
            WasStartedWithRepository = (startupConfig?.Repository != null);
            WeltaTroFactoryHelper = new WeltaTroFactoryHelper(modelSourceResolver, loggerFactory, startupConfig?.Repository);
        
            SessionFileManager = new SessionFileManager(serviceProvider);
            FilterQueryManager = new FilterQueryManager(this);
            ViewDataService = new ViewDataManager(this, serviceProvider);
            DiffAndMergeService = new DiffAndMergeManager(this, serviceProvider);
            UserSessionService = new UserSessions.UserSessionService(this, serviceProvider);

            DiffController = new DiffController(this, serviceProvider);
            DiagramController = new DiagramController(this, loggerFactory);
            MergeController = new MergeController(this, serviceProvider);
            SessionFileController = new SessionFileController(this, serviceProvider);
            OutputFileController = new OutputFileController(this, loggerFactory);
            PropertyMergeController = new PropertyMergeController(this);
            treeController = new TreeController(this, serviceProvider);
            activeSessionsController = new ActiveSessionsController(this, serviceProvider);
            logsController = new LogsController(serviceProvider);
        
            // Falls back to the StartupConfiguration.Instance when no configuration was passed in.
            InitializeFromStartupConfiguration(startupConfig ?? StartupConfiguration.Instance);
        }

        /// <summary>
        /// Uses compound OR for the boolean flags, so a value already true stays true even if this
        /// configuration says false, and calling this again can only add flags. WindowProvider and
        /// Benchmark are plain assignments and are overwritten each call.
        /// </summary>
        public void InitializeFromStartupConfiguration(StartupConfiguration startupConfig)
        {
            if (startupConfig != null)
            {
                HideApplyNewLicense |= startupConfig.HideApplyNewLicense;
                ShowOnlyBranchA |= startupConfig.ShowOnlyBranchA;
                SessionAutoStart |= startupConfig.SessionAutoStart;
                SingleSessionOnly |= startupConfig.SingleSessionOnly;
                // The session startup mode picks at most one of these two flags: Configure turns
                // on the session dialog, CherryPickMerge turns on cherry-pick merging.
                ShowSessionDialog |= startupConfig.Session.StartupMode == StartupMode.Configure;
                CherryPickMerge |= startupConfig.Session.StartupMode == StartupMode.CherryPickMerge;
                CloseAfterMerge |= startupConfig.CloseAfterMerge;
                StartedFromVCS |= startupConfig.StartedFromVCS;
                StartedFromPackager |= startupConfig.StartedFromPackager;
                WindowProvider = startupConfig.WindowProvider;
                Benchmark = startupConfig.Benchmark;
            }
        }

        /// <summary>
        /// Each session value is stored under a fixed string key; a getter and its setter must use
        /// the same key, and ClearSessionCache resets them through these setters.
        /// </summary>
        public IDiffContext GetActiveDiffContext() 
        {
            return _sessionHelper.GetSessionObject<IDiffContext>("ActiveDiffContext");
        }

        public void SetActiveDiffContext(IDiffContext ctx) 
        {
            _sessionHelper.PutSessionObject<IDiffContext>("ActiveDiffContext", ctx);
        }

        public IPreMergeContext GetActivePreMergeContext()
        {
            return _sessionHelper.GetSessionObject<IPreMergeContext>("ActivePreMergeContext");
        }

        public void SetActivePreMergeContext(IPreMergeContext ctx)
        {
            _sessionHelper.PutSessionObject<IPreMergeContext>("ActivePreMergeContext", ctx);
        }

        public bool IsWriteCancelled()
        {
            return _sessionHelper.GetSessionObject<bool>("WriteCancelled");
        }

        public void SetWriteCancelled(bool value)
        {
            _sessionHelper.PutSessionObject<bool>("WriteCancelled", value);
        }

        public bool HasError()
        {
            return _sessionHelper.GetSessionObject<bool>("ContextHasError");
        }

        public void SetHasError(bool value)
        {
            _sessionHelper.PutSessionObject<bool>("ContextHasError", value);
        }

        public IMergeContext GetActiveMergeContext() 
        {
            return _sessionHelper.GetSessionObject<IMergeContext>("ActiveMergeContext");
        }

        public void SetActiveMergeContext(IMergeContext ctx) 
        {
            _sessionHelper.PutSessionObject<IMergeContext>("ActiveMergeContext", ctx);
        }

        public IEnumerable<Violation> GetModelViolations()
        {
            return _sessionHelper.GetSessionObject<IEnumerable<Violation>>("ModelViolations");
        }

        public void SetModelViolations(IEnumerable<Violation> modelViolations)
        {
            _sessionHelper.PutSessionObject<IEnumerable<Violation>>("ModelViolations", modelViolations);
        }

        /// <summary>
        /// Never returns null: with no active pre-merge context it returns a new empty dictionary,
        /// so entries added to that result are not stored anywhere.
        /// </summary>
        public IDictionary<string, MergeEntry> GetMergeEntriesList()
        {
            var mergeContext = GetActivePreMergeContext();
            return mergeContext != null 
                ? mergeContext.MergeGraph.VertexDictionary
                : new Dictionary<string, MergeEntry>();
        }
        
        public ModelDataCollection GetModelData()
        {
            return _sessionHelper.GetSessionObject<ModelDataCollection>("BaseFactory");
        }

        public void SetModelData(ModelDataCollection value)
        {
            _sessionHelper.PutSessionObject<ModelDataCollection>("BaseFactory", value);
        }

        public List<MergeEntryVm> GetCachedRootViewModels()
        {
            return _sessionHelper.GetSessionObject<List<MergeEntryVm>>("CachedRootViewModels");
        }

        public void SetCachedRootViewModels(List<MergeEntryVm> entries)
        {
            _sessionHelper.PutSessionObject<List<MergeEntryVm>>("CachedRootViewModels", entries);
        }

        public Dictionary<string, MergeEntryVm> GetMergeEntryLookup()
        {
            return _sessionHelper.GetSessionObject<Dictionary<string, MergeEntryVm>>("MergeEntryLookup");
        }

        public void SetMergeEntryLookup(Dictionary<string, MergeEntryVm> entries)
        {
            _sessionHelper.PutSessionObject<Dictionary<string, MergeEntryVm>>("MergeEntryLookup", entries);
        }

        public List<IChangedDiagramVm> GetChangedDiagrams() 
        {
            return _sessionHelper.GetSessionObject<List<IChangedDiagramVm>>("ChangedDiagrams");
        }

        public void SetChangedDiagrams(IList<IChangedDiagramVm> changedDiagrams) 
        {
            // An argument that already is a List is stored as it is, any other IList is copied
            // with ToList, and null stays null because of the null-conditional call.
            _sessionHelper.PutSessionObject<List<IChangedDiagramVm>>("ChangedDiagrams", changedDiagrams as List<IChangedDiagramVm> ?? changedDiagrams?.ToList());
        }

        public List<IChangeVm> GetChangedElements() 
        {
            return _sessionHelper.GetSessionObject<List<IChangeVm>>("ChangedElements");
        }

        public void SetChangedElements(List<IChangeVm> changedElements) 
        {
            _sessionHelper.PutSessionObject<List<IChangeVm>>("ChangedElements", changedElements);
        }

        public int GetCurrentProgress() 
        {
            return _sessionHelper.GetSessionObject<int>("CurrentProgress");
        }

        public void SetCurrentProgress(int progress) 
        {
            _sessionHelper.PutSessionObject<int>("CurrentProgress", progress);
        }

        /// <summary>
        /// The active session is held by SessionFileManager rather than the session helper, so
        /// ClearSessionCache does not reset it.
        /// </summary>
        public void SetActiveSessionContext(IAlraNexSession sessionContext)
        {
            SessionFileManager.SetActiveSessionContext(sessionContext);
        }

        public IAlraNexSession GetActiveSessionContext()
        {
            return SessionFileManager.GetActiveSessionContext();
        }

        public void SetDiagramsWithElement(
            Dictionary<string, List<Identifier>> diagramsWithElement
        )
        {
            _sessionHelper.PutSessionObject<Dictionary<string, List<Identifier>>>("DiagramsWithElement", diagramsWithElement);
        }

        public Dictionary<string, List<Identifier>> GetDiagramsWithElement()
        {
            return _sessionHelper.GetSessionObject<Dictionary<string, List<Identifier>>>("DiagramsWithElement");
        }
        
        public bool GetWriteInProgress()
        {
            return _sessionHelper.GetSessionObject<bool>("WriteInProgress");
        }

        public void SetWriteInProgress(bool writeInProgress)
        {
            _sessionHelper.PutSessionObject<bool>("WriteInProgress", writeInProgress);
        }

        public Action<SelectOutputModelArgs> GetOnSelectOutputModel()
        {
            return _sessionHelper.GetSessionObject<Action<SelectOutputModelArgs>>("OnSelectOutputModel");
        }

        public void SetOnSelectOutputModel(
            Action<SelectOutputModelArgs> action
        )
        {
            _sessionHelper.PutSessionObject<Action<SelectOutputModelArgs>>("OnSelectOutputModel", action);
        }

        public Action<WriteOutputModelArgs> GetOnWriteOutputModel()
        {
            return _sessionHelper.GetSessionObject<Action<WriteOutputModelArgs>>("OnWriteOutputModel");
        }

        public void SetOnWriteOutputModel(
            Action<WriteOutputModelArgs> action
        )
        {
            _sessionHelper.PutSessionObject<Action<WriteOutputModelArgs>>("OnWriteOutputModel", action);
        }

        public TreeFilterDataEntry GetTreeWhitelist()
        {
            return _sessionHelper.GetSessionObject<TreeFilterDataEntry>("TreeWhitelist");
        }

        public void SetTreeWhitelist(TreeFilterDataEntry whitelist)
        {
            _sessionHelper.PutSessionObject<TreeFilterDataEntry>("TreeWhitelist", whitelist);
        }

        /// <summary>
        /// Nullable, so a stored null means no exit code has been set.
        /// </summary>
        public int? GetFrontendExitCode() => _sessionHelper.GetSessionObject<int?>("FrontendExitCode");

        public void SetFrontendExitCode(int? exitCode) => _sessionHelper.PutSessionObject("FrontendExitCode", exitCode);
        
        /// <summary>
        /// Stores a fixed starting value under each session key. The root view model list and the
        /// entry lookup get fresh empty collections rather than null, so their readers can
        /// enumerate them straight away; the other values are set to null or false.
        /// </summary>
        private void ClearSessionCache()
        {
            if (_sessionHelper == null)
            {
                return;
            }

            // Clear these things immedeately, so that nobody on a higher level accesses these outdated data
            SetWriteInProgress(false);
            SetActiveDiffContext(null);
            SetActiveMergeContext(null);
            SetActivePreMergeContext(null);
            SetHasError(false);
            SetWriteCancelled(false);
            SetModelViolations(null);
            SetCachedRootViewModels(new List<MergeEntryVm>());
            SetMergeEntryLookup(new Dictionary<string, MergeEntryVm>());
            SetChangedDiagrams(null);
            SetChangedElements(null);
            SetDiagramsWithElement(null);
            SetTreeWhitelist(null);
            SetOnSelectOutputModel(null);
            SetOnWriteOutputModel(null);
            // Factory cleanup runs before the stored model data is set to null, and the
            // per-session cache entries are removed last.
            _sessionHelper.CleanUpFactories();
            SetModelData(null);
            _sessionHelper.PutSessionObject<bool>("OutputFileDownloaded", false);
            _sessionHelper.PutSessionObject<bool>("IsModelsLoading", false);
            _sessionHelper.RemoveCacheEntriesForSession();
        }

        /// <summary>
        /// Clears the session cache first, so readers stop seeing old diff, merge and write state
        /// before connections are reset.
        /// </summary>
        public void Reset()
        {
            ClearSessionCache();

            /* We have to reset our WeltaTro/UMARC connections here, otherwise undo wouldn't work. 
             * In any case we don't want to use non written changes when we restart
             */
            if (!WasStartedWithRepository)
            {
                // Skipped when a repository was supplied at startup, so that repository's
                // connections are left as they are.
                WeltaTroFactoryHelper.Reset();
            }

            // Emergency cleanup of factories of modelData
            ModelDataCollection modelData = GetModelData();
            if (modelData != null)
            {
                foreach (Branch branch in modelData.Branches)
                {
                    // Each branch is closed in its own try block, so one failing close is logged
                    // and the loop still closes the remaining branches.
                    try
                    {
                        modelData[branch].CloseConnection();
                    }
                    catch (Exception e)
                    {
                        _logger.LogError(e, "Exception while closing connection of ModelData for branch {0}", branch);
                    }
                }
            }
        }

        /// <summary>
        /// True only when an active session exists and at least one configuration has a connection
        /// string that is not empty or whitespace; for example two entries with "" and "  " give
        /// false, and no active session gives false through the ?? fallback.
        /// </summary>
        public bool HasNonEmptySessionLoaded()
        {
            var sessionContext = GetActiveSessionContext();
            return (sessionContext?.ConfigurationList.Any(a => !string.IsNullOrWhiteSpace(a.ConnectionString))) ?? false;
        }


        public LicenseController GetLicenseController()
        {
            return _licenseController;
        }

        /// <summary>
        /// A null argument is ignored, so once a controller is set this method cannot clear it.
        /// </summary>
        public void SetLicenseController(LicenseController licenseController)
        {
            if (licenseController != null)
            {
                _licenseController = licenseController;
            }
        }

        /// <summary>
        /// This is null when WeltaTroFactoryHelper is null, which is the case after Dispose.
        /// </summary>
        public IIntermediateRepository GlobalRepository
        {
            get { return WeltaTroFactoryHelper?.GlobalRepository; }
        }

        public DiffAndMergeProgress CurrentWriteProgress { get; set; }

        /// <summary>
        /// The three active contexts are cleared first because their getters go through the session
        /// helper, which is set to null further down; after that they could no longer be reached
        /// from here.
        /// </summary>
        public void Dispose()
        {
            GetActiveDiffContext()?.Clear();
            GetActiveMergeContext()?.Clear();
            GetActivePreMergeContext()?.Clear();

            // GlobalRepository is read through WeltaTroFactoryHelper, so it has to be disposed
            // here, before the helper is disposed and set to null. After that the property yields
            // null and the repository would be skipped.
            GlobalRepository?.Dispose();
            WeltaTroFactoryHelper?.Dispose();

            WeltaTroFactoryHelper = null;
            DiffController = null;
            DiagramController = null;
            MergeController = null;
            SessionFileController = null;
            OutputFileController = null;
            SessionFileManager = null;
            PropertyMergeController = null;
            treeController = null;
            activeSessionsController = null;
            logsController = null;
            _sessionHelper = null;
            FilterQueryManager = null;
            ViewDataService = null;
            DiffAndMergeService = null;
            UserSessionService = null;
            WindowProvider = null;
        }

        /// <summary>
        /// Does nothing when there is no active session.
        /// </summary>
        public void SetHasUserChanges()
        {
            IAlraNexSession session = GetActiveSessionContext();
            if (session != null)
            {
                session.HasUserChanges = true;
            }
        }

        /// <summary>
        /// Element mode returns the changed elements and Diagram mode returns the changed diagrams;
        /// any other mode returns null, and either list may also be null after ClearSessionCache.
        /// </summary>
        public IEnumerable<IChangeVm> GetChanged(QueryMode mode)
        {
            switch (mode)
            {
                case QueryMode.Element:
                    return GetChangedElements();
                case QueryMode.Diagram:
                    return GetChangedDiagrams();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Subscriptions are forwarded to the WeakEvent instead of a normal delegate field, so
        /// listeners are added to and removed from that object.
        /// </summary>
        public event EventHandler<EventArgs> OnSystemThemeChanged
        {
            add
            {
                _onSystemThemeChanged.AddListener(value);
            }
            remove
            {
                _onSystemThemeChanged.RemoveListener(value);
            }
        }

        /// <summary>
        /// Raises the event with this context as sender and empty event arguments.
        /// </summary>
        public void SystemThemeChanged()
        {
            _onSystemThemeChanged?.Raise(this, EventArgs.Empty);
        }
    }
}

using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager.Settings;
using AlraNex.Backend.Implementation.Models;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Backend.Implementation.ModelsInternal.Backup.Manager;
#endif
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.Components.Licensing.RLM;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraNex.Backend.Implementation.Manager;

/// <summary>
/// Per-user state for one comparison and merge. Almost all state lives in session storage reached
/// through SessionHelper under string keys, so each getter and setter pair must use the same key.
/// </summary>
public sealed class Context : IDisposable
{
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
    public SessionHelper SessionHelper;
    public FilterQueryManager FilterQueryManager;
    public ViewDataManager ViewDataService;
    public DiffAndMergeManager DiffAndMergeService;
    public UserSessionManager UserSessionService;
    /// <summary>
    /// Static, so one licence controller is shared by every Context in the process.
    /// </summary>
    public static LicenseController _licenseController;

    private ILogger _logger;
    private ILoggerFactory _LoggerFactory;

    public WeltaTroFactoryHelper WeltaTroFactoryHelper { get; set; }
    public DesktopWebSettingsFileBackend Settings { get; set; }

    #region CommandLine Args
    public bool SessionAutoStart { get; set; }
    public bool SingleSessionOnly { get; set; }
    public bool HideNewSessionDialog { get; set; }
    public bool ShowSessionDialog { get; set; }
    public bool CherryPickMerge { get; set; }
    public IWindowProvider? WindowProvider { get; set; }
    public bool HideDiagrams { get; set; }

    public bool ShowOnlyBranchA { get; set; }
    public bool HideNewVersionAvailableButton { get; set; }
    public bool HideApplyNewLicense { get; set; }
    public bool UseNewSessionDialogFromConnector { get; set; }
    public string MergeTargetHint { get; set; }
    public bool UseCustomMergeDialog { get; set; }
    public bool CloseAfterMerge { get; set; } = false;
    public bool AllowOfflineFloatingLicenses { get; set; } = false;
    public string DefaultFilterElements { get; set; }
    public string DefaultFilterDiagrams { get; set; }

    public bool StartedFromVCS { get; set; } = false;

    public bool StartedFromPackager { get; set; } = false;

    public bool ConfirmExit { get; set; } = false;

    public bool WasStartedWithRepository { get; }

    public bool Benchmark { get; set; } = false;
    #endregion

    public Context(ILoggerFactory loggerFactory, StartupConfiguration startupConfig = null)
    {
        // make universe
        LoggerFactory = loggerFactory;
        // Fixed at construction. Reset uses it to keep a repository given at startup instead of
        // resetting the helper.
        WasStartedWithRepository = startupConfig?.Repository != null;
        // Built from the startup repository, which may be null. WasStartedWithRepository records
        // which case applies.
        this.WeltaTroFactoryHelper = new WeltaTroFactoryHelper(startupConfig?.Repository);
        this.SessionHelper = new SessionHelper(this);
        this.SessionFileManager = new Manager.SessionFileManager(this);
        this.FilterQueryManager = new Manager.FilterQueryManager(this);
        this.ViewDataService = new Manager.ViewDataManager(this);
        this.DiffAndMergeService = new Manager.DiffAndMergeManager(this);
        this.UserSessionService = new UserSessionManager(this);

        // start worker services
        DiffController = new DiffController(this);
        DiagramController = new DiagramController(this);
        MergeController = new MergeController(this);
        SessionFileController = new SessionFileController(this);
        OutputFileController = new OutputFileController(this);
        SessionFileManager = new Manager.SessionFileManager(this);
        PropertyMergeController = new PropertyMergeController(this);
        treeController = new TreeController(this);
        activeSessionsController = new ActiveSessionsController(this);
        logsController = new LogsController(this);

        // Created after LoggerFactory is assigned, so the settings backend gets the same factory.
        this.Settings = new DesktopWebSettingsFileBackend(LoggerFactory);
        // With no configuration passed, the shared StartupConfiguration.Instance is applied.
        InitializeFromStartupConfiguration(startupConfig ?? StartupConfiguration.Instance);
    }

    /// <summary>
    /// A null configuration leaves every option unchanged.
    /// </summary>
    public void InitializeFromStartupConfiguration(StartupConfiguration startupConfig)
    {
        if (startupConfig != null)
        {
            // These options are OR-ed in, so a later call can turn a flag on but never back off.
            // WindowProvider and Benchmark below are overwritten instead.
            HideNewVersionAvailableButton |= startupConfig.HideNewVersionAvailableButton;
            HideApplyNewLicense |= startupConfig.HideApplyNewLicense;
            HideDiagrams |= startupConfig.HideDiagrams;
            ShowOnlyBranchA |= startupConfig.ShowOnlyBranchA;
            SessionAutoStart |= startupConfig.SessionAutoStart;
            SingleSessionOnly |= startupConfig.SingleSessionOnly;
            HideNewSessionDialog |= startupConfig.HideNewSessionDialog;
            ShowSessionDialog |= startupConfig.Session?.ShowSessionDialog == true;
            CherryPickMerge |= startupConfig.Session?.Mode == StartupMode.CherryPickMerge;
            CloseAfterMerge |= startupConfig.CloseAfterMerge;
            StartedFromVCS |= startupConfig.StartedFromVCS;
            StartedFromPackager |= startupConfig.StartedFromPackager;
            ConfirmExit |= startupConfig.ConfirmExit;
            WindowProvider = startupConfig.WindowProvider;
            Benchmark = startupConfig.Benchmark;
        }
    }

    #region MISC
    public IDiffContext GetActiveDiffContext()
    {
        return SessionHelper.GetSessionObject<IDiffContext>("ActiveDiffContext");
    }

    public void SetActiveDiffContext(IDiffContext ctx)
    {
        SessionHelper.PutSessionObject("ActiveDiffContext", ctx);
    }

    public void SetFrontendAvailable(bool available)
    {
        SessionHelper.PutSessionObject("FrontendAvailable", available);
    }

    public bool IsFrontendAvailable()
    {
        return SessionHelper.GetSessionObject<bool>("FrontendAvailable");
    }

    public IPreMergeContext GetActivePreMergeContext()
    {
        return SessionHelper.GetSessionObject<IPreMergeContext>("ActivePreMergeContext");
    }

    public void SetActivePreMergeContext(IPreMergeContext ctx)
    {
        SessionHelper.PutSessionObject("ActivePreMergeContext", ctx);
    }

    public IPreMergeContext GetValidatedMergeContext()
    {
        return SessionHelper.GetSessionObject<IPreMergeContext>("ValidatedMergeContext");
    }

    public void SetValidatedMergeContext(IPreMergeContext ctx)
    {
        SessionHelper.PutSessionObject("ValidatedMergeContext", ctx);
    }
    public bool IsWriteCancelled()
    {
        return SessionHelper.GetSessionObject<bool>("WriteCancelled");
    }
    public void SetWriteCancelled(bool value)
    {
        SessionHelper.PutSessionObject("WriteCancelled", value);
    }

    public bool HasError()
    {
        return SessionHelper.GetSessionObject<bool>("ContextHasError");
    }
    public void SetHasError(bool value)
    {
        SessionHelper.PutSessionObject("ContextHasError", value);
    }

    public IMergeContext GetActiveMergeContext()
    {
        return SessionHelper.GetSessionObject<IMergeContext>("ActiveMergeContext");
    }

    public void SetActiveMergeContext(IMergeContext ctx)
    {
        SessionHelper.PutSessionObject("ActiveMergeContext", ctx);
    }

    public IEnumerable<Violation> GetModelViolations()
    {
        return SessionHelper.GetSessionObject<IEnumerable<Violation>>("ModelViolations");
    }
    public void SetModelViolations(IEnumerable<Violation> modelViolations)
    {
        SessionHelper.PutSessionObject("ModelViolations", modelViolations);
    }
    public IDictionary<string, MergeEntry> GetMergeEntriesList()
    {

        // Merge entries come from the pre-merge graph, not from the validated or active merge
        // context.
        var preMergeContext = GetActivePreMergeContext();
        // With no pre-merge context, a new empty dictionary is returned on each call, so entries
        // added to it are not kept.
        return (preMergeContext != null) ? preMergeContext.MergeGraph.VertexDictionary : new Dictionary<string, MergeEntry>();
    }

    public ModelDataCollection GetModelData()
    {
        return SessionHelper.GetSessionObject<ModelDataCollection>("BaseFactory");
    }
    public void SetModelData(ModelDataCollection value)
    {
        SessionHelper.PutSessionObject("BaseFactory", value);
    }
    #endregion

    #region ViewModels
    public List<MergeEntryVm> GetCachedRootViewModels()
    {
        return SessionHelper.GetSessionObject<List<MergeEntryVm>>("CachedRootViewModels");
    }

    public void SetCachedRootViewModels(List<MergeEntryVm> entries)
    {
        SessionHelper.PutSessionObject("CachedRootViewModels", entries);
    }

    public Dictionary<string, MergeEntryVm> GetMergeEntryLookup()
    {
        return SessionHelper.GetSessionObject<Dictionary<string, MergeEntryVm>>("MergeEntryLookup");
    }

    public void SetMergeEntryLookup(Dictionary<string, MergeEntryVm> entries)
    {
        SessionHelper.PutSessionObject("MergeEntryLookup", entries);
    }

    public List<IChangeVm> GetChangedDiagrams()
    {
        return SessionHelper.GetSessionObject<List<IChangeVm>>("ChangedDiagrams");
    }

    /// <summary>
    /// Takes an IList and stores it as a List, the type GetChangedDiagrams reads back.
    /// </summary>
    public void SetChangedDiagrams(IList<IChangeVm> changedDiagrams)
    {
        SessionHelper.PutSessionObject("ChangedDiagrams", changedDiagrams as List<IChangeVm> ?? changedDiagrams?.ToList());
    }

    public List<IChangeVm> GetChangedElements()
    {
        return SessionHelper.GetSessionObject<List<IChangeVm>>("ChangedElements");
    }

    public void SetChangedElements(List<IChangeVm> changedElements)
    {
        SessionHelper.PutSessionObject("ChangedElements", changedElements);
    }

    public int GetCurrentProgress()
    {
        return SessionHelper.GetSessionObject<int>("CurrentProgress");
    }

    public void SetCurrentProgress(int progress)
    {
        // The null-conditional call lets progress updates arriving after Dispose be dropped rather
        // than throw.
        SessionHelper?.PutSessionObject("CurrentProgress", progress);
    }

    #endregion
    public void SetActiveSessionContext(IAlraNexSession sessionContext)
    {
        this.SessionFileManager.SetActiveSessionContext(sessionContext);
    }

    public IAlraNexSession GetActiveSessionContext()
    {
        return this.SessionFileManager.GetActiveSessionContext();
    }

    public HashSet<string> GetImpliedChanges()
    {
        return SessionHelper.GetSessionObject<HashSet<string>>("ImpliedChanges");
    }

    public void SetImpliedChanges(HashSet<string> impliedChanges)
    {
        SessionHelper.PutSessionObject("ImpliedChanges", impliedChanges);
    }

    public void SetDiagramsWithElement(Dictionary<string,List<string>> diagramsWithElement)
    {
        SessionHelper.PutSessionObject("DiagramsWithElement", diagramsWithElement);
    }

    public Dictionary<string, List<string>> GetDiagramsWithElement()
    {
        return SessionHelper.GetSessionObject<Dictionary<string, List<string>>>("DiagramsWithElement");
    }

    public bool GetWriteInProgress()
    {
        return SessionHelper.GetSessionObject<bool>("WriteInProgress");
    }

    public void SetWriteInProgress(bool writeInProgress)
    {
        SessionHelper.PutSessionObject("WriteInProgress", writeInProgress);
    }

    public Action<SelectOutputModelArgs> GetOnSelectOutputModel()
    {
        return SessionHelper.GetSessionObject<Action<SelectOutputModelArgs>>("OnSelectOutputModel");
    }

    public void SetOnSelectOutputModel(Action<SelectOutputModelArgs> action)
    {
        SessionHelper.PutSessionObject("OnSelectOutputModel", action);
    }

    public Action<WriteOutputModelArgs> GetOnWriteOutputModel()
    {
        return SessionHelper.GetSessionObject<Action<WriteOutputModelArgs>>("OnWriteOutputModel");
    }

    public void SetOnWriteOutputModel(Action<WriteOutputModelArgs> action)
    {
        SessionHelper.PutSessionObject("OnWriteOutputModel", action);
    }

    public bool GetRestartApplication()
    {
        return SessionHelper.GetSessionObject<bool>("RestartApplication");
    }

    public void SetRestartApplication(bool restartApplication)
    {
        SessionHelper.PutSessionObject("RestartApplication", restartApplication);
    }

    public bool WasStartedWithArguments()
    {
        return SessionHelper.GetSessionObject<bool>("WasStartedWithArguments");
    }

    public void SetWasStartedWithArguments(bool wasStartedWithArguments)
    {
        SessionHelper.PutSessionObject("WasStartedWithArguments", wasStartedWithArguments);
    }

    public TreeFilterDataEntry GetTreeWhitelist()
    {
        return SessionHelper.GetSessionObject<TreeFilterDataEntry>("TreeWhitelist");
    }

    public void SetTreeWhitelist(TreeFilterDataEntry whitelist)
    {
        SessionHelper.PutSessionObject("TreeWhitelist", whitelist);
    }

    public Action GetOnFrontendClose()
    {
        return SessionHelper.GetSessionObject<Action>("OnFrontendClose");
    }

    public void SetOnFrontendClose(Action onClose)
    {
        SessionHelper.PutSessionObject("OnFrontendClose", onClose);
    }

    public Action GetOnFrontendHeartbeat()
    {
        return SessionHelper.GetSessionObject<Action>("OnFrontendHeartbeat");
    }

    public void SetOnFrontendHeartbeat(Action onHeartbeat)
    {
        SessionHelper.PutSessionObject("OnFrontendHeartbeat", onHeartbeat);
    }

    /// <summary>
    /// Null means no exit code has been recorded.
    /// </summary>
    public int? GetFrontendExitCode()
    {
        return SessionHelper.GetSessionObject<int?>("FrontendExitCode");
    }

    public void SetFrontendExitCode(int? exitCode)
    {
        SessionHelper.PutSessionObject("FrontendExitCode", exitCode);
    }

    /// <summary>
    /// Returns the per-session state to its starting values so a new comparison can start on this
    /// Context. Controllers and managers are kept.
    /// </summary>
    public void Reset()
    {
        SetWriteInProgress(false);
        SetActiveDiffContext(null);
        SetActiveMergeContext(null);
        SetActivePreMergeContext(null);
        SetValidatedMergeContext(null);
        SetHasError(false);
        SetWriteCancelled(false);
        SetModelViolations(null);
        // Empty collections rather than null, so readers of the cached tree see an empty tree
        // after a reset.
        SetCachedRootViewModels(new List<MergeEntryVm>());
        SetMergeEntryLookup(new Dictionary<string, MergeEntryVm>());
        SetChangedDiagrams(null);
        SetChangedElements(null);
        SetDiagramsWithElement(null);
        SetTreeWhitelist(null);
        SetFrontendAvailable(false);
        SessionHelper.CleanUpFactories();

        // A repository supplied at startup outlives resets. Only a helper without one is reset.
        if (!WasStartedWithRepository)
        {
            WeltaTroFactoryHelper.Reset();
        }

        // close connections
        var modelData = GetModelData();
        // Each branch's connection is closed on its own. A failure is logged and the loop goes on,
        // so one broken connection does not leave the others open.
        if (modelData != null)
        {
            foreach (var branch in modelData.Branches)
            {
                try
                {
                    modelData[branch].CloseConnection();
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "Exception while closing connection of ModelData for branch {0}", branch);
                }
            }
        }
        // Model data is cleared even when closing a connection threw.
        SetModelData(null);
        SessionHelper.PutSessionObject("OutputFileDownloaded", false);
        SessionHelper.PutSessionObject("IsModelsLoading", false);

        // Runs last, after every per-session value above has been overwritten.
        SessionHelper.RemoveCacheEntriesForSession();
    }

    /// <summary>
    /// Created on first use and then reused. Stays null while LoggerFactory is null, so Reset can
    /// log only once a factory is set.
    /// </summary>
    private ILogger Logger => _logger ??= LoggerFactory?.CreateLogger<Context>();

    public bool HasNonEmptySessionLoaded()
    {
        // True only when a session is active and at least one configuration has a connection
        // string that is not blank. No active session gives false.
        return GetActiveSessionContext()?.ConfigurationList.Any(i => !string.IsNullOrWhiteSpace(i.ConnectionStringWithoutSchema)) == true;
    }

    public LicenseController GetLicenseController()
    {
        return _licenseController;
    }

    public static void SetLicenseController(LicenseController licenseController)
    {
        // A null argument is ignored and the previous controller stays. Each call adds another
        // LicenseChanged handler, so passing the same controller twice makes OnNewLicense run
        // twice per change.
        if (licenseController is not null)
        {
            licenseController.LicenseChanged += SessionFileManager.OnNewLicense;
            _licenseController = licenseController;
        }
    }

    public IIntermediateRepository GlobalRepository => WeltaTroFactoryHelper?.GlobalRepository;

    public ILoggerFactory LoggerFactory
    {
        get => _LoggerFactory;
        set
        {
            // Setting the factory also replaces the static LogManager factory, so the most
            // recently assigned Context decides logging for every LogManager user.
            LogManager.LoggerFactory = value;
            _LoggerFactory = value;
        }
    }

    /// <summary>
    /// Clears the active contexts, disposes the repository, helper and session storage, and drops
    /// references to the controllers and managers. The Context is not usable afterwards.
    /// </summary>
    public void Dispose()
    {
        // The contexts are cleared before the helper is disposed. GlobalRepository is read through
        // WeltaTroFactoryHelper, so the repository must be disposed before the helper is set to
        // null, or it would no longer be reachable.
        GetActiveDiffContext()?.Clear();
        GetActiveMergeContext()?.Clear();
        GetActivePreMergeContext()?.Clear();
        ((IDisposable)GlobalRepository)?.Dispose();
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
        // After this, SessionHelper is null, so the session-backed getters and setters cannot be
        // used. Only SetCurrentProgress checks for null.
        SessionHelper?.Dispose();
        SessionHelper = null;
        FilterQueryManager = null;
        ViewDataService = null;
        DiffAndMergeService = null;
        UserSessionService = null;
        WindowProvider = null;
    }

    public ILogger<T> CreateLogger<T>()
    {
        // Requires LoggerFactory to be set. A null factory throws here.
        return LoggerFactory.CreateLogger<T>();
    }

    public ILogger CreateTestLogger()
    {
        return LoggerFactory.CreateLogger("TestLogger");
    }

    internal ILogger CreateLogger(string categoryName)
    {
        return LoggerFactory.CreateLogger(categoryName);
    }

    public void SetHasUserChanges()
    {
        GetActiveSessionContext()?.SetHasUserChanges();
    }

    public IEnumerable<IChangeVm> GetChanged(QueryMode mode)
    {
        switch (mode)
        {
            case QueryMode.Element:
                return GetChangedElements();
            case QueryMode.Diagram:
                return GetChangedDiagrams();
            default:
                // Only elements and diagrams are supported. Any other mode yields null, not an
                // empty sequence.
                return null;
        }
    }
}

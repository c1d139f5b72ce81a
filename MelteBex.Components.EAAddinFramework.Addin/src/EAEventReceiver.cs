/*
 * Receives add-in event requests over a message pipe and forwards each one to the matching
 * overridable hook inherited from the event provider. The constructor opens the responder and
 * starts a periodic liveness check. Incoming requests are dispatched by their target name, and
 * most handlers simply call the corresponding On… method. A RepoConnection request must arrive
 * before the liveness check does anything, because it records the tool's process id and sets up
 * the repository channel. Disconnect, pre-exit and a dead tool process schedule a delayed
 * shutdown, while a connection issue stops the timer and invokes the shutdown action at once.
 */
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.Messaging;
using MelteBex.Components.Messaging.Contracts;
using MelteBex.Components.Messaging.Contracts.Pipe;
using IMessageResponder = MelteBex.Components.Messaging.Contracts.IMessageResponder;
using Microsoft.Extensions.Logging;
using MenuInfo = MelteBex.Components.EAAddinFramework.Contracts.Types.MenuInfo;
using OutputItem = MelteBex.Components.EAAddinFramework.Contracts.Types.OutputItem;


namespace MelteBex.Components.EAAddinFramework.Addin
{
    /// <summary>
    /// Serves as the pipe-side endpoint, and its handlers are virtual so a subclass can intercept a
    /// request before it reaches the inherited hook.
    /// </summary>
    public class EAEventReceiver : EAEventProvider, IAddinBase, IEAEvents
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Zero means no tool has connected yet, and Tick skips its check while this holds.
        /// </summary>
        private int _toolProcessId = IntPtr.Zero.ToInt32();

        private Timer? _tcpCheckbackTimer;

        /// <summary>
        /// Invoked when shutdown runs; if it is left null, shutdown only stops the timer.
        /// </summary>
        public Action? ShutdownAction { get; set; }

        public IMessageResponder MessageResponder { get; }

        public int ToolProcessId
        {
            get => _toolProcessId;
            private set => _toolProcessId = value;
        }

        public EAEventReceiver(ILoggerFactory loggerFactory)
            : base(loggerFactory)
        {
            _logger = LoggerFactory.CreateLogger<EAEventReceiver>();

            // Requests on this pipeline arrive through HandleRequest, which fills in the response
            // on the event arguments.
            MessageResponder = new MessageResponder(Constants.Pipeline_EAEvent);
            MessageResponder.HandleRequest += HandleRequest;
            // The same interval serves as the first delay and the period, so the first check runs
            // one interval after construction rather than immediately.
            _tcpCheckbackTimer = new Timer(Tick, null, Constants.AddinCheckbackTime, Constants.AddinCheckbackTime);
        }

        /// <summary>
        /// Runs on a timer thread, so a dead tool process is detected even when no requests are
        /// arriving.
        /// </summary>
        private void Tick(object? state)
        {
            if (ToolProcessId == IntPtr.Zero.ToInt32())
                return;

            if (ToolProcessId.IsProcessDead())
            {
                _logger.LogWarning($"The process with the id {ToolProcessId} does no longer exist. Killing this addin...");
                TriggerKillCommand();
            }
        }

        /// <summary>
        /// The responder reads the response from the event arguments after this handler returns.
        /// </summary>
        private void HandleRequest(object? sender, RequestResponseEventArgs e)
        {
            e.Response = HandleRequestCore(e.Request);
        }

        private Message HandleRequestCore(Message request)
        {
            // Matching is exact on the target string. Any unlisted target gets a response carrying
            // a NotImplementedException instead of an exception thrown here. "OnProxyStateChanged"
            // goes straight to the inherited hook, not through the virtual ProxyStateUpdate, so an
            // override of that method is not reached from this request.
            return request.Target switch
            {
                "RepoConnection" => request.HandleRequestWith<ConnectionInfo>(RepoConnection),
                "OnProxyStateChanged" => request.HandleRequestWith<ProxyState>(OnProxyStateChanged),
                "EA_OnContextItemChanged" => request.HandleRequestWith<ContextItem>(EA_OnContextItemChanged),
                "EA_OnContextItemDoubleClicked" => request.HandleRequestWith<ContextItem, bool>(EA_OnContextItemDoubleClicked),
                "EA_OnNotifyContextItemModified" => request.HandleRequestWith<ContextItem>(EA_OnNotifyContextItemModified),
                "EA_Connect" => request.HandleRequestWith(EA_Connect),
                "EA_Disconnect" => request.HandleRequestWith(EA_Disconnect),
                "EA_GetMenuItems" => request.HandleRequestWith<MenuInfo, MenuItems>(EA_GetMenuItems),
                "EA_GetMenuState" => request.HandleRequestWith<MenuStateInfo, MenuState>(EA_GetMenuState),
                "EA_GetRibbonCategory" => request.HandleRequestWith(EA_GetRibbonCategory),
                "EA_MenuClick" => request.HandleRequestWith<MenuInfo>(EA_MenuClick),
                "EA_OnOutputItemClicked" => request.HandleRequestWith<OutputItem>(EA_OnOutputItemClicked),
                "EA_OnOutputItemDoubleClicked" => request.HandleRequestWith<OutputItem>(EA_OnOutputItemDoubleClicked),
                "EA_FileClose" => request.HandleRequestWith(EA_FileClose),
                "EA_FileNew" => request.HandleRequestWith(EA_FileNew),
                "EA_FileOpen" => request.HandleRequestWith(EA_FileOpen),
                "EA_OnPostCloseDiagram" => request.HandleRequestWith<ID>(EA_OnPostCloseDiagram),
                "EA_OnPostInitialized" => request.HandleRequestWith(EA_OnPostInitialized),
                "EA_OnPostOpenDiagram" => request.HandleRequestWith<ID>(EA_OnPostOpenDiagram),
                "EA_OnPreExitInstance" => request.HandleRequestWith(EA_OnPreExitInstance),
                _ => request.RespondWith(new NotImplementedException())
            };
        }

        /// <summary>
        /// Both the tool's process id and the repository address come from this request, and the
        /// liveness check in Tick stays inactive until it is handled.
        /// </summary>
        public virtual void RepoConnection(ConnectionInfo request)
        {
            _logger.LogInformation($"Connection request for repository with {request.Address} and PID: {request.ToolProcessId}");
            ToolProcessId = request.ToolProcessId;
            MessageRequester repoAccess = new MessageRequester(request.Address);
            // A connection issue on the repository channel shuts the add-in down at once, without
            // the delay that TriggerKillCommand applies.
            repoAccess.ConnectionIssue += HandleConnectionIssue;
            // Repository is inherited, and OnAddinRepositoryConnected is raised only after it has
            // been assigned.
            Repository = new RepositorySender(repoAccess);
            OnAddinRepositoryConnected();
        }

        private void HandleConnectionIssue(object? sender, ConnectionIssueEventArgs e)
        {
            _tcpCheckbackTimer?.Dispose();
            ShutdownAction?.Invoke();
        }

        /// <summary>
        /// The hook runs first, then shutdown is scheduled.
        /// </summary>
        public virtual void EA_Disconnect()
        {
            OnDisconnect();
            TriggerKillCommand();
        }

        private void TriggerKillCommand()
        {
            // Running DoShutdown on its own thread lets the current request handler return without
            // waiting out the shutdown delay.
            new Thread(DoShutdown).Start();
        }

        public virtual MenuItems EA_GetMenuItems(MenuInfo request)
        {
            _logger.LogTrace("ea_getMenuItems");
            MenuItems res = OnGetMenuItems(request);

            // Only list-type results are sorted and logged; other types pass through exactly as
            // the hook built them.
            if (res.Type != MenuItemType.List)
            {
                return res;
            }

            res.Items.SortAndClean();

            _logger.LogDebug($"Returning {res.Items.Count} items from provider");
            foreach (string str in res.Items)
            {
                // Null entries are logged as an empty line.
                _logger.LogDebug(str ?? "");
            }

            return res;
        }

        public virtual void EA_OnPreExitInstance()
        {
            OnPreExitInstance();
            TriggerKillCommand();
        }

        /// <summary>
        /// Not reached by the "OnProxyStateChanged" pipe target, which calls the inherited hook
        /// directly.
        /// </summary>
        public virtual void ProxyStateUpdate(ProxyState state)
        {
            OnProxyStateChanged(state);
        }

        public virtual void EA_OnContextItemChanged(ContextItem item)
        {
            OnContextItemChanged(item);
        }

        public virtual bool EA_OnContextItemDoubleClicked(ContextItem request)
        {
            return OnContextItemDoubleClicked(request);
        }

        public virtual void EA_OnNotifyContextItemModified(ContextItem item)
        {
            OnNotifyContextItemModified(item);
        }

        public virtual string? EA_Connect()
        {
            return OnConnect();
        }
        
        public virtual MenuState EA_GetMenuState(MenuStateInfo request)
        {
            return OnGetMenuState(request);
        }

        public virtual string EA_GetRibbonCategory()
        {
            return OnGetRibbonCategory();
        }

        public virtual void EA_MenuClick(MenuInfo menuInfo)
        {
            OnMenuClick(menuInfo);
        }

        public virtual void EA_OnOutputItemClicked(OutputItem item)
        {
            OnOutputItemClicked(item);
        }

        public virtual void EA_OnOutputItemDoubleClicked(OutputItem item)
        {
            OnOutputItemDoubleClicked(item);
        }

        public virtual void EA_FileClose()
        {
            OnFileClose();
        }

        public virtual void EA_FileNew()
        {
            OnFileNew();
        }

        public virtual void EA_FileOpen()
        {
            OnFileOpen();
        }

        public virtual void EA_OnPostCloseDiagram(ID id)
        {
            OnPostCloseDiagram(id);
        }

        public virtual void EA_OnPostInitialized()
        {
            OnPostInitialized();
        }

        public virtual void EA_OnPostOpenDiagram(ID id)
        {
            OnPostOpenDiagram(id);
        }

        /// <summary>
        /// Waits for ShutdownTimeout, then disposes the timer so no further Tick callbacks are
        /// queued, and finally invokes the shutdown action.
        /// </summary>
        private void DoShutdown()
        {
            Thread.Sleep(Constants.ShutdownTimeout);
            _tcpCheckbackTimer?.Dispose();
            ShutdownAction?.Invoke();
        }
    }
}

/*
 * Relays add-in callbacks from the host to subscribers by raising .NET events. Each On... method
 * first raises a synchronous event through RunWithDispatcher, which runs handlers on the main
 * dispatcher thread, or inline when that thread is blocked. Most callbacks then raise an Async
 * counterpart on a new background thread through RunAsync. Callbacks that return a value create an
 * event-args object, let the synchronous handlers fill its Result, and hand that Result back;
 * async handlers cannot change the returned value. The constructor captures the calling thread's
 * dispatcher, so it must be built on the thread that should run the synchronous handlers.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using System.Threading;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using Microsoft.Extensions.Logging;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin
{
    public class EAEventProvider : EAAddinFramework.v202503.Contracts.IEAEventWrapper
    {
        private readonly ILogger Logger;
        private ILoggerFactory loggerFactory;

        public ILoggerFactory LoggerFactory
        {
            get { return loggerFactory; }
            private set { loggerFactory = value; }
        }

        private IExtendedRepository repository;

        public IExtendedRepository Repository
        {
            get { return repository; }
            protected set { repository = value; }
        }


        /// <summary>
        /// Captured once in the constructor from Dispatcher.CurrentDispatcher, so it belongs to
        /// whichever thread constructed this provider; every synchronous and async event is
        /// marshalled to that thread.
        /// </summary>
        private readonly Dispatcher mainDispatcher;
        public Dispatcher MainDispatcher { get { return this.mainDispatcher; } }
        /// <summary>
        /// The same instance is kept for the provider's lifetime and is updated in place by
        /// OnContextItemChanged, so anyone holding a reference sees each later change.
        /// </summary>
        private readonly GuidItem lastContextItem;

        public GuidItem LastContextItem
        {
            get { return lastContextItem; }
        }
        public EAEventProvider(ILoggerFactory loggerFactory)
        {
            this.lastContextItem = new GuidItem();
            this.LoggerFactory = loggerFactory;
            this.mainDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            this.Logger = loggerFactory.CreateLogger<EAEventProvider>();
        }

        /// <summary>
        /// Runs the given Action directly if the main thread is blocked, otherwise through the MainDispatcher.
        /// </summary>
        /// <param name="action"></param>
        public void RunWithDispatcher(Action action)
        {
            // When the main thread is in a wait, sleep or join state, Invoke would wait on a
            // thread that is itself waiting, so the action runs inline on the calling thread
            // instead of on the dispatcher thread.
            if (this.MainDispatcher.Thread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
            {
                Logger.LogTrace(ResourceStrings.Lookup(24361));
                action();
            }
            else
            {
                Logger.LogTrace("->invoke event");
                // Invoke is synchronous: the caller blocks until the action has finished on the
                // dispatcher thread, and an exception thrown by a handler is rethrown here to the
                // caller.
                this.MainDispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// executes the given action asynchronously
        /// </summary>
        /// <param name="action"></param>
        private void RunAsync(Action action)
        {
            // Each call starts its own background thread, so the host callback returns without
            // waiting for the handlers. That thread still goes through RunWithDispatcher, so async
            // handlers normally run on the main dispatcher thread too. The background flag means
            // these threads do not keep the process alive.
            try
            {
                var thread = new Thread(() => RunWithDispatcher(action)) { IsBackground = true };
                thread.Start();
            }
            catch (Exception e)
            {
                // The catch only covers creating and starting the thread; an exception thrown by a
                // handler on the new thread does not reach it.
                if(System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                Logger.LogError(e, "Unexpected Error during execution of Async-Eventhandler!");
            }
        }
 

        /// <summary>
        /// Every event starts with an empty delegate, so raising it with no subscribers calls that
        /// no-op instead of a null delegate, which is why most On... methods invoke events without
        /// a null check.
        /// </summary>
        public event EventHandler<EventArgs> AddinReadyForUse = delegate { };
        public event EventHandler<EventArgs> AddinRepositoryConnected = delegate { };
        public event EventHandler<ProxyStateChangedEventArgs> ProxyStateChanged = delegate { };
        public event EventHandler<ContextItemResultEventArgs> ContextItemChanged = delegate { };
        public event EventHandler<ContextItemResultEventArgs> ContextItemDoubleClicked = delegate { };
        public event EventHandler<ContextItemResultEventArgs> NotifyContextItemModified = delegate { };
        public event EventHandler<ConnectResultEventArgs> Connect = delegate { };
        public event EventHandler<EventArgs> Disconnect = delegate { };
        public event EventHandler<MenuItemResultEventArgs> GetMenuItems = delegate { };
        public event EventHandler<MenuStateResultEventArgs> GetMenuState = delegate { };
        public event EventHandler<RibbonCategoryResultEventArgs> GetRibbonCategory = delegate { };
        public event EventHandler<MenuClickEventArgs> MenuClick = delegate { };
        public event EventHandler<OutputItemEventArgs> OutputItemClicked = delegate { };
        public event EventHandler<OutputItemEventArgs> OutputItemDoubleClicked = delegate { };
        public event EventHandler<EventArgs> FileClose = delegate { };
        public event EventHandler<EventArgs> FileNew = delegate { };
        public event EventHandler<EventArgs> FileOpen = delegate { };
        public event EventHandler<DiagramEventArgs> PostCloseDiagram = delegate { };
        public event EventHandler<EventArgs> PostInitialized = delegate { };
        public event EventHandler<DiagramEventArgs> PostOpenDiagram = delegate { };
        public event EventHandler<EventArgs> PreExitInstance = delegate { };
        public event EventHandler<TechnologyEventArgs> InitializeTechnologies = delegate { };
        public event EventHandler<ContextItemEventArgs> ContextItemChangedAsync = delegate { };
        public event EventHandler<ContextItemEventArgs> ContextItemDoubleClickedAsync = delegate { };
        public event EventHandler<ContextItemEventArgs> NotifyContextItemModifiedAsync = delegate { };
        public event EventHandler<EventArgs> ConnectAsync = delegate { };
        public event EventHandler<EventArgs> DisconnectAsync = delegate { };
        public event EventHandler<MenuClickEventArgs> MenuClickAsync = delegate { };
        public event EventHandler<OutputItemEventArgs> OutputItemClickedAsync = delegate { };
        public event EventHandler<OutputItemEventArgs> OutputItemDoubleClickedAsync = delegate { };
        public event EventHandler<EventArgs> FileCloseAsync = delegate { };
        public event EventHandler<EventArgs> FileNewAsync = delegate { };
        public event EventHandler<EventArgs> FileOpenAsync = delegate { };
        public event EventHandler<DiagramEventArgs> PostCloseDiagramAsync = delegate { };
        public event EventHandler<EventArgs> PostInitializedAsync = delegate { };
        public event EventHandler<DiagramEventArgs> PostOpenDiagramAsync = delegate { };
        public event EventHandler<EventArgs> PreExitInstanceAsync = delegate { };
        public event EventHandler<EventArgs> InitializeTechnologiesAsync = delegate { };


        public void OnAddinRepositoryConnected()
        {
            RunAsync(() => AddinRepositoryConnected(this, EventArgs.Empty));
        }

        public void OnAddinReadyForUse()
        {
            RunAsync(() => AddinReadyForUse(this, EventArgs.Empty));
        }

        /// <summary>
        /// For example, a state holding AddinConnected, ProxyRepoConnected and ToolRepoPresent
        /// together first starts a thread for AddinReadyForUse and then one for ProxyStateChanged.
        /// The order in which those handlers finish is not fixed. Readiness is raised again on
        /// every state that carries all three flags.
        /// </summary>
        public virtual void OnProxyStateChanged(ProxyState state)
        {
            if (state.HasFlag(ProxyState.AddinConnected) && state.HasFlag(ProxyState.ProxyRepoConnected) && state.HasFlag(ProxyState.ToolRepoPresent))
            {
                Logger.LogDebug("AddinReadyForUse");
                OnAddinReadyForUse();
            }
            RunAsync(() => ProxyStateChanged(this, new ProxyStateChangedEventArgs(state)));
        }

        public virtual void OnContextItemChanged(ContextItem item)
        {
            // LastContextItem is updated before any handler runs, so both the synchronous and the
            // async handlers already see the new type and guid.
            LastContextItem.ObjType = item.ObjectType;
            LastContextItem.Guid = item.Guid;
            RunWithDispatcher(() => ContextItemChanged(this, new ContextItemResultEventArgs(item)));
            // RunWithDispatcher blocks until the synchronous handlers return, so the async thread
            // is started only after they have finished.
            RunAsync(() => ContextItemChangedAsync(this, new ContextItemEventArgs(item)));
        }

        /// <summary>
        /// Result is read after the synchronous handlers have run. The async handlers get a
        /// separate ContextItemEventArgs, so nothing they do can affect the returned value.
        /// </summary>
        public virtual bool OnContextItemDoubleClicked(ContextItem item)
        {
            ContextItemResultEventArgs e = new ContextItemResultEventArgs(item);
            RunWithDispatcher(() => ContextItemDoubleClicked(this, e));
            RunAsync(() => ContextItemDoubleClickedAsync(this, new ContextItemEventArgs(item)));
            return e.Result;
        }

        public virtual void OnNotifyContextItemModified(ContextItem item)
        {
            RunWithDispatcher(() => NotifyContextItemModified?.Invoke(this, new ContextItemResultEventArgs(item)));
            RunAsync(() => NotifyContextItemModifiedAsync?.Invoke(this, new ContextItemEventArgs(item)));
        }

        /// <summary>
        /// The returned string is whatever the synchronous Connect handlers left in e.Result.
        /// ConnectAsync only receives EventArgs.Empty.
        /// </summary>
        public virtual string OnConnect()
        {
            ConnectResultEventArgs e = new ConnectResultEventArgs();
            RunWithDispatcher(() => Connect(this, e));
            RunAsync(() => ConnectAsync(this, EventArgs.Empty));
            return e.Result;
        }

        public virtual void OnDisconnect()
        {
            RunWithDispatcher(() => Disconnect(this, EventArgs.Empty));
            RunAsync(() => DisconnectAsync(this, EventArgs.Empty));
        }

        /// <summary>
        /// There is no async counterpart here, in OnGetMenuState or in OnGetRibbonCategory, because
        /// the host needs the answer before this method returns.
        /// </summary>
        public virtual MenuItems OnGetMenuItems(MenuInfo info)
        {
            MenuItemResultEventArgs result = new MenuItemResultEventArgs(info);
            RunWithDispatcher(() => GetMenuItems(this, result));
            return result.Result;
        }

        public virtual MenuState OnGetMenuState(MenuStateInfo state)
        {
            MenuStateResultEventArgs result = new MenuStateResultEventArgs(state);
            RunWithDispatcher(() => GetMenuState(this, result));
            return result.Result;
        }

        public virtual string OnGetRibbonCategory()
        {
            RibbonCategoryResultEventArgs result = new RibbonCategoryResultEventArgs();
            RunWithDispatcher(() => GetRibbonCategory(this, result));
            return result.Result;
        }

        /// <summary>
        /// One MenuClickEventArgs instance goes to both groups of handlers, so whatever the
        /// synchronous handlers change on it is visible to the async handlers on the other thread.
        /// </summary>
        public virtual void OnMenuClick(MenuInfo info)
        {
            MenuClickEventArgs e = new MenuClickEventArgs(info);
            RunWithDispatcher(() => MenuClick(this, e));
            RunAsync(() => MenuClickAsync(this, e));
        }

        /// <summary>
        /// As with menu clicks, the synchronous and async click handlers share one
        /// OutputItemEventArgs.
        /// </summary>
        public virtual void OnOutputItemClicked(OutputItem item)
        {
            OutputItemEventArgs e = new OutputItemEventArgs(item);
            RunWithDispatcher(() => OutputItemClicked(this, e));
            RunAsync(() => OutputItemClickedAsync(this, e));
        }

        public virtual void OnOutputItemDoubleClicked(OutputItem item)
        {
            OutputItemEventArgs e = new OutputItemEventArgs(item);
            RunWithDispatcher(() => OutputItemDoubleClicked(this, e));
            RunAsync(() => OutputItemDoubleClickedAsync(this, e));
        }

        public virtual void OnFileClose()
        {
            RunWithDispatcher(() => FileClose(this, EventArgs.Empty));
            RunAsync(() => FileCloseAsync(this, EventArgs.Empty));
        }

        public virtual void OnFileNew()
        {
            RunWithDispatcher(() => FileNew(this, EventArgs.Empty));
            RunAsync(() => FileNewAsync(this, EventArgs.Empty));
        }

        public virtual void OnFileOpen()
        {
            RunWithDispatcher(() => FileOpen(this, EventArgs.Empty));
            RunAsync(() => FileOpenAsync(this, EventArgs.Empty));
        }

        /// <summary>
        /// Only id.Value is passed on, and the synchronous and async handlers share one
        /// DiagramEventArgs.
        /// </summary>
        public virtual void OnPostCloseDiagram(ID id)
        {
            DiagramEventArgs e = new DiagramEventArgs(id.Value);
            RunWithDispatcher(() => PostCloseDiagram(this, e));
            RunAsync(() => PostCloseDiagramAsync(this, e));
        }

        /// <summary>
        /// Raised in two stages like the file events: synchronous handlers first, then the async
        /// event on a new thread.
        /// </summary>
        public virtual void OnPostInitialized()
        {

            RunWithDispatcher(() => PostInitialized(this, EventArgs.Empty));
            RunAsync(() => PostInitializedAsync(this, EventArgs.Empty));

        }

        public virtual void OnPostOpenDiagram(ID id)
        {
            DiagramEventArgs e = new DiagramEventArgs(id.Value);
            RunWithDispatcher(() => PostOpenDiagram(this, e));
            RunAsync(() => PostOpenDiagramAsync(this, e));
        }

        /// <summary>
        /// The async exit handlers run on a background thread, so nothing here waits for them to
        /// finish before the method returns.
        /// </summary>
        public virtual void OnPreExitInstance()
        {
            RunWithDispatcher(() => PreExitInstance(this, EventArgs.Empty));
            RunAsync(() => PreExitInstanceAsync(this, EventArgs.Empty));
        }

        /// <summary>
        /// Only the synchronous handlers can set e.Result, which is the string returned.
        /// InitializeTechnologiesAsync receives EventArgs.Empty, not the TechnologyEventArgs.
        /// </summary>
        public virtual string OnInitializeTechnologies()
        {
            TechnologyEventArgs e = new TechnologyEventArgs();
            RunWithDispatcher(() => InitializeTechnologies(this, e));
            RunAsync(() => InitializeTechnologiesAsync(this, EventArgs.Empty));
            return e.Result;
        }
    }
}

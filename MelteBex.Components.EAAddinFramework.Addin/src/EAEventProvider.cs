/*
 * Relays notifications from the host application to add-in code as .NET events, with one On...
 * method for each event pair. The dispatcher of the constructing thread becomes the main
 * dispatcher. Each plain event is raised synchronously through RunWithDispatcher, so its handlers
 * can fill a result object that the method then returns to its caller. The matching Async event is
 * raised afterwards through RunSync, which starts a background thread that again goes through
 * RunWithDispatcher, so the caller does not wait for those handlers. OnContextItemChanged also
 * records the item's Guid and object type in the shared LastContextItem.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;
using Microsoft.Extensions.Logging;

namespace MelteBex.Components.EAAddinFramework.Addin
{
    public class EAEventProvider : IEAEventWrapper
    {
        private readonly ILogger m_Logger;
        private ILoggerFactory m_LoggerFactory;
        private IExtendedRepository m_Repository;

        private readonly Dispatcher m_MainDispatcher;
        /// <summary>
        /// The instance is fixed at construction, but OnContextItemChanged overwrites its fields on
        /// every call, so any holder of this reference always sees the most recent item rather than
        /// a snapshot.
        /// </summary>
        private readonly GuidItem m_LastContextItem;

        public ILoggerFactory LoggerFactory
        {
            get => this.m_LoggerFactory;
            private set => this.m_LoggerFactory = value;
        }

        public IExtendedRepository Repository
        {
            get => this.m_Repository;
            protected set => m_Repository = value;
        }
        public Dispatcher MainDispatcher => this.m_MainDispatcher;
        public GuidItem LastContextItem => this.m_LastContextItem;

        public EAEventProvider(ILoggerFactory loggerFactory)
        {
            this.LoggerFactory = loggerFactory;
            m_Logger = loggerFactory.CreateLogger<EAEventProvider>();
            // CurrentDispatcher returns the dispatcher of the thread running the constructor and
            // creates one if that thread has none. Every later Invoke marshals to that thread, so
            // the provider has to be constructed on the host's main thread.
            m_MainDispatcher = Dispatcher.CurrentDispatcher;
            m_LastContextItem = new GuidItem();
        }

        /// <summary>
        /// Runs the action to completion before returning, on the main thread or the calling
        /// thread. Every result-returning On... method depends on this blocking so it can read
        /// Result right after the call.
        /// </summary>
        public void RunWithDispatcher(Action action)
        {
            // Invoke queues the action and waits until the main thread runs it. While that thread
            // is blocked in a wait, sleep or join, the action runs directly on the calling thread
            // instead, so it is not held behind that wait.
            if (MainDispatcher.Thread.ThreadState == ThreadState.WaitSleepJoin)
            {
                m_Logger.LogTrace("Main Thread is waiting");
                action();
            }
            else
            {
                m_Logger.LogTrace("Not on Main Thread");
                // When the caller is the main thread, its state is Running, so this branch is
                // taken and Invoke runs the action inline on the same thread.
                MainDispatcher.Invoke(action);
            }
        }
        /// <summary>
        /// The calling thread starts a helper thread and returns without joining it, so the action
        /// runs later, concurrently with the caller. Two RunSync calls made in sequence do not
        /// guarantee that their actions reach the dispatcher in that order.
        /// </summary>
        private void RunSync(Action action)
        {
            try
            {
                var threadHelper = new Thread(() => RunWithDispatcher(action));
                // A background thread does not keep the process alive. A queued Async handler may
                // never run if the process exits first, as can happen after PreExitInstance.
                threadHelper.IsBackground = true;
                threadHelper.Start();
            }
            catch (Exception exception)
            {
                // Handlers run later on the helper thread, so this block only sees failures to
                // create or start that thread, not exceptions thrown by handlers.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                m_Logger.LogError(exception, "Could not raise event Synchronously");
            }
        }

        #region Events
        public event EventHandler<EventArgs> AddinReadyForUse;
        public event EventHandler<EventArgs> AddinRepositoryConnected;
        public event EventHandler<ProxyStateChangedEventArgs> ProxyStateChanged;

        public event EventHandler<ContextItemResultEventArgs> ContextItemChanged;
        public event EventHandler<ContextItemResultEventArgs> ContextItemDoubleClicked;
        public event EventHandler<ContextItemResultEventArgs> NotifyContextItemModified;

        public event EventHandler<ConnectResultEventArgs> Connect;
        public event EventHandler<EventArgs>               Disconnect;

        public event EventHandler<MenuItemResultEventArgs> GetMenuItems;
        public event EventHandler<MenuStateResultEventArgs> GetMenuState;
        public event EventHandler<RibbonCategoryResultEventArgs> GetRibbonCategory;
        public event EventHandler<MenuClickEventArgs> MenuClick;
        public event EventHandler<OutputItemEventArgs> OutputItemClicked;
        public event EventHandler<OutputItemEventArgs> OutputItemDoubleClicked;

        public event EventHandler<EventArgs> FileClose;
        public event EventHandler<EventArgs> FileNew;
        public event EventHandler<EventArgs> FileOpen;

        public event EventHandler<DiagramEventArgs> PostCloseDiagram;
        public event EventHandler<EventArgs> PostInitialized;
        public event EventHandler<DiagramEventArgs> PostOpenDiagram;
        public event EventHandler<EventArgs> PreExitInstance;
        
        /// <summary>
        /// Async events carry their own argument objects or share the plain event's argument
        /// object, but nothing they set is returned to the host.
        /// </summary>
        public event EventHandler<ContextItemEventArgs> ContextItemChangedAsync;
        public event EventHandler<ContextItemEventArgs> ContextItemDoubleClickedAsync;
        public event EventHandler<ContextItemEventArgs> NotifyContextItemModifiedAsync;
        public event EventHandler<EventArgs> ConnectAsync;
        public event EventHandler<EventArgs> DisconnectAsync;
        public event EventHandler<MenuClickEventArgs> MenuClickAsync;
        public event EventHandler<OutputItemEventArgs> OutputItemClickedAsync;
        public event EventHandler<OutputItemEventArgs> OutputItemDoubleClickedAsync;
        public event EventHandler<EventArgs> FileCloseAsync;
        public event EventHandler<EventArgs> FileNewAsync;
        public event EventHandler<EventArgs> FileOpenAsync;
        public event EventHandler<DiagramEventArgs> PostCloseDiagramAsync;
        public event EventHandler<EventArgs> PostInitializedAsync;
        public event EventHandler<DiagramEventArgs> PostOpenDiagramAsync;
        public event EventHandler<EventArgs> PreExitInstanceAsync;

        //AddinFramework
        public void OnAddinRepositoryConnected()
        {
            RunSync(() => AddinRepositoryConnected?.Invoke(this, EventArgs.Empty));
        }
        public void OnAddinReadyForUse()
        {
            RunSync(() => AddinReadyForUse?.Invoke(this, EventArgs.Empty));
        }
        public virtual void OnProxyStateChanged(ProxyState state)
        {
            // The add-in is announced ready only when AddinConnected, ProxyRepoConnected
            // and ToolRepoPresent are all set in the same state. Each such state raises
            // AddinReadyForUse again, and ProxyStateChanged is raised for every state.
            if (state.HasFlag(ProxyState.AddinConnected))
            {
                if (state.HasFlag(ProxyState.ProxyRepoConnected))
                {
                    if (state.HasFlag(ProxyState.ToolRepoPresent))
                    {
                        m_Logger.LogDebug("Ready to FIRE");
                        this.OnAddinReadyForUse();
                    }
                }
            }
            // ProxyStateChanged is raised on its own helper thread. No ordering against the
            // AddinReadyForUse thread started above is guaranteed.
            RunSync(() => ProxyStateChanged?.Invoke(this, new ProxyStateChangedEventArgs(state)));
        }

        //IEAEventWrapper impl
        public virtual void OnContextItemChanged(ContextItem item)
        {
            // These fields are written before any handler runs, so handlers of both the plain
            // event and the Async event can read LastContextItem as the new item.
            LastContextItem.Guid = item.Guid;
            LastContextItem.ObjType = item.ObjectType;
            RunWithDispatcher(() => ContextItemChanged?.Invoke(this, new ContextItemResultEventArgs(item)));
            RunSync(() => ContextItemChangedAsync?.Invoke(this, new ContextItemEventArgs(item)));
        }

        public virtual bool OnContextItemDoubleClicked(ContextItem item)
        {
            // The args object is created here so handlers can set Result, which is read only after
            // the synchronous RunWithDispatcher has returned. The Async event gets a separate
            // ContextItemEventArgs, so its handlers cannot change the returned value.
            var result = new ContextItemResultEventArgs(item);
            RunWithDispatcher(() => ContextItemDoubleClicked?.Invoke(this, result));
            RunSync(() => ContextItemDoubleClickedAsync?.Invoke(this, new ContextItemEventArgs(item)));
            // With several handlers, each one can overwrite Result, so the value set by the last
            // handler invoked is returned.
            return result.Result;
        }
        public virtual void OnNotifyContextItemModified(ContextItem item)
        {
            RunWithDispatcher(() => NotifyContextItemModified?.Invoke(this, new ContextItemResultEventArgs(item)));
            RunSync(() => NotifyContextItemModifiedAsync?.Invoke(this, new ContextItemEventArgs(item)));
        }
        public virtual string OnConnect()
        {
            // Same pattern as the double-click: the string a Connect handler stores in Result is
            // returned to the host, while ConnectAsync receives only EventArgs.Empty.
            var result = new ConnectResultEventArgs();
            RunWithDispatcher(() => Connect?.Invoke(this, result));
            RunSync(() => ConnectAsync?.Invoke(this, EventArgs.Empty));
            return result.Result;

        }
        public virtual void OnDisconnect()
        {
            RunWithDispatcher(() => Disconnect?.Invoke(this, EventArgs.Empty));
            RunSync(() => DisconnectAsync?.Invoke(this, EventArgs.Empty));
        }

        #region UI Features
        /// <summary>
        /// The three menu and ribbon queries have no Async counterparts, because the host needs
        /// their answer immediately. Each one is answered only by synchronous handlers writing
        /// Result.
        /// </summary>
        public virtual MenuItems OnGetMenuItems(MenuInfo info)
        {
            var result = new MenuItemResultEventArgs(info);
            RunWithDispatcher(() => GetMenuItems?.Invoke(this, result));
            return result.Result;
        }
        public virtual MenuState OnGetMenuState(MenuStateInfo state)
        {
            var result = new MenuStateResultEventArgs(state);
            RunWithDispatcher(() => GetMenuState?.Invoke(this, result));
            return result.Result;
        }
        public virtual string OnGetRibbonCategory()
        {
            var result = new RibbonCategoryResultEventArgs();
            RunWithDispatcher(() => GetRibbonCategory?.Invoke(this, result));
            return result.Result;
        }

        public virtual void OnMenuClick(MenuInfo info)
        {
            // The same args object goes to both events. The Async handlers start only after every
            // MenuClick handler has finished, so they see any changes those handlers made to it.
            var result = new MenuClickEventArgs(info);
            RunWithDispatcher(() => MenuClick?.Invoke(this, result));
            RunSync(() => MenuClickAsync?.Invoke(this, result));
        }
        public virtual void OnOutputItemClicked(OutputItem item)
        {
            // As with menu clicks, both output events share this args object, and the Async
            // handlers observe it after the synchronous handlers have finished with it.
            var result = new OutputItemEventArgs(item);
            RunWithDispatcher(() => OutputItemClicked?.Invoke(this, result));
            RunSync(() => OutputItemClickedAsync?.Invoke(this, result));
        }
        public virtual void OnOutputItemDoubleClicked(OutputItem item)
        {
            var result = new OutputItemEventArgs(item);
            RunWithDispatcher(() => OutputItemDoubleClicked?.Invoke(this, result));
            RunSync(() => OutputItemDoubleClickedAsync?.Invoke(this, result));
        }
        #endregion

        #region Model Events
        /// <summary>
        /// The model notifications carry no data and return nothing, so each one is just the
        /// synchronous event followed by its background counterpart.
        /// </summary>
        public virtual void OnFileClose()
        {
            RunWithDispatcher(() => FileClose?.Invoke(this, EventArgs.Empty));
            RunSync(() => FileCloseAsync?.Invoke(this, EventArgs.Empty));
        }
        public virtual void OnFileNew()
        {
            RunWithDispatcher(() => FileNew?.Invoke(this, EventArgs.Empty));
            RunSync(() => FileNewAsync?.Invoke(this, EventArgs.Empty));
        }
        public virtual void OnFileOpen()
        {
            RunWithDispatcher(() => FileOpen?.Invoke(this, EventArgs.Empty));
            RunSync(() => FileOpenAsync?.Invoke(this, EventArgs.Empty));
        }


        public virtual void OnPostCloseDiagram(ID id)
        {
            // Only the raw id.Value is passed on. The single DiagramEventArgs instance is shared
            // by the synchronous event and the Async event, like the one in OnPostOpenDiagram.
            var result = new DiagramEventArgs(id.Value);
            RunWithDispatcher(() => PostCloseDiagram?.Invoke(this, result));
            RunSync(() => PostCloseDiagramAsync?.Invoke(this, result));
        }
        public virtual void OnPostInitialized()
        {
            RunWithDispatcher(() => PostInitialized?.Invoke(this, EventArgs.Empty));
            RunSync(() => PostInitializedAsync?.Invoke(this, EventArgs.Empty));
        }

        public virtual void OnPostOpenDiagram(ID id)
        {
            var result = new DiagramEventArgs(id.Value);
            RunWithDispatcher(() =>  PostOpenDiagram?.Invoke(this, result));
            RunSync(() => PostOpenDiagramAsync?.Invoke(this, result)); 
        }
        public virtual void OnPreExitInstance()
        {
            // The synchronous handlers finish before this method returns to the host, but
            // PreExitInstanceAsync runs on a background thread and may not complete before the
            // process ends.
            RunWithDispatcher(() => PreExitInstance?.Invoke(this, EventArgs.Empty));
            RunSync(() => PreExitInstanceAsync?.Invoke(this, EventArgs.Empty));
        }

        #endregion
        #endregion
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EA;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Pipe;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.Messaging;
using MelteBex.Components.Messaging.Contracts;
using MelteBex.Components.MessagingFramework.Contracts;
using Sharpnado.Tasks;
using Constants = MelteBex.Components.EAAddinFramework.Contracts.Types.Constants;
using ObjectType = EA.ObjectType;
using File = System.IO.File;

namespace MelteBex.Components.EAAddinFramework.Proxy
{
    /// <summary>
    /// Base class for proxies for EA-add-ins.
    /// </summary>
    public abstract class EAProxyBase : EAComBase
    {
        private readonly ProxyLog proxyLog = new ProxyLog();
        private readonly RepositoryProxy proxyServer;
        private readonly string proxyDirectory;
        private readonly string addinDisplayName;
        private readonly string notInitializedMenuEntry;

        private string addinFullPath;
        private EAEventSender eventSender;
        private Func<Process, bool> processStarter;
        private ProxyState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="EAProxyBase"/> class.
        /// </summary>
        /// <param name="eventSender">The add-in event sender.</param>
        internal EAProxyBase(
            EAEventSender eventSender)
        {
            // The resolve handler is registered before anything else, so assembly loads triggered
            // later in construction can already be redirected.
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;
            RepositoryUpdated += this.OnRepositoryUpdated;
            this.eventSender = eventSender;
            this.SetState(ProxyState.Starting);
            this.proxyServer = new RepositoryProxy(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EAProxyBase"/> class.
        /// </summary>
        /// <param name="addinFullPath">The add-in full path.</param>
        /// <param name="addinDisplayName">The add-in display name.</param>
        protected EAProxyBase(
            string addinFullPath,
            string addinDisplayName)
        {
            // The handler is registered outside the try block, so it stays registered even if the
            // rest of setup fails.
            AppDomain.CurrentDomain.AssemblyResolve += this.OnAssemblyResolve;

            // Exceptions during setup are collected in StartErrors instead of being thrown. That
            // keeps the host running, and the errors show up later as the not-initialized menu
            // entry and in the error tab.
            try
            {
                RepositoryUpdated += this.OnRepositoryUpdated;
                this.addinDisplayName = addinDisplayName;
                this.notInitializedMenuEntry = this.addinDisplayName + Constants.AddinNotInitialized;

                this.addinFullPath = addinFullPath;

                this.SetState(ProxyState.Starting);

                // The directory of the calling assembly is used later as the second base for
                // resolving a relative add-in path. If the location is empty, proxyDirectory stays
                // null.
                var proxyPath = Assembly.GetCallingAssembly()?.Location;
                if (!string.IsNullOrEmpty(proxyPath))
                {
                    this.proxyDirectory = Path.GetDirectoryName(proxyPath);
                }

                this.proxyServer = new RepositoryProxy(this);

                // Path resolution needs proxyDirectory and addinFullPath to be set first. The
                // environment log then records the path as resolved.
                this.ResolveAddinPath();
                this.LogStartupEnvironment();
            }
            catch (Exception ex)
            {
                FileLogger.AddLogEntry(string.Format(Constants.NoMessageFilter, ex), "ProxySetup", "Constructor");
                this.proxyLog.StartErrors.Add(ex);
            }
        }

        /// <summary>
        /// Gets the state of the proxy.
        /// </summary>
        public ProxyState State
        {
            get => this.state;

            internal set => this.state = value;
        }

        /// <summary>
        /// Starts the add-in asynchronously.
        /// </summary>
        /// <param name="processStarter">The process starter.</param>
        /// <param name="connectTimeout">The connect timeout.</param>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        protected async Task StartAddinAsync(
            Func<Process, bool> processStarter = null,
            TimeSpan connectTimeout = new TimeSpan())
        {
            this.processStarter = processStarter;
            FileLogger.AddLogEntry(string.Format(Constants.StartingAddin, this.addinFullPath, connectTimeout), "ProxySetup", "StartAddin");
            try
            {
                this.ResetState();
                // The sender is replaced only after a successful connect. If the connect throws,
                // the previous sender, possibly null, stays in place and forwarded events are
                // dropped or go to it.
                this.eventSender = await AddinStarter.StartAndConnectAsync(processStarter, this.addinFullPath, this.proxyLog, true, connectTimeout);
                // Subscribing to ConnectionIssue is what enables the automatic restart in
                // OnConnectionIssue.
                this.eventSender.MessageRequester.ConnectionIssue += this.OnConnectionIssue;
                this.AddState(ProxyState.AddinConnected);
                // The repository connection is offered only after the add-in connection is
                // flagged, so the state reads AddinConnected before ProxyRepoConnected is added.
                this.StartRepositoryConnection();
            }
            catch (Exception ex)
            {
                FileLogger.AddLogEntry(Constants.ExExecuting + ex.Message, "ProxySetup", "StartAddin");
                this.LogStartupError(ex);
                this.proxyLog.Info.Enqueue($"{Constants.CouldNotRunProxy1}{this.addinFullPath}{Constants.CouldNotRunProxy2}");
                this.proxyLog.Info.Enqueue(ex.ToString());
            }
            finally
            {
                FileLogger.AddLogEntry(string.Format(Constants.FinishedStartingAddin, this.addinFullPath, connectTimeout), "ProxySetup", "StartAddin");
            }
        }

        /// <summary>
        /// Logs the startup error.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public void LogStartupError(Exception ex)
        {
            FileLogger.AddLogEntry(string.Format(Constants.ErrorAtStartup, ex), "ProxySetup", "Error");
            this.proxyLog.StartErrors.Add(ex);
        }

        /// <summary>
        /// Logs the startup information.
        /// </summary>
        /// <param name="logMessage">The log message.</param>
        public void LogStartupInfo(string logMessage)
        {
            FileLogger.AddLogEntry(Constants.Info + logMessage, "ProxySetup", "Info");
            this.proxyLog.Info.Enqueue(logMessage);
        }

        /// <summary>
        /// Gets the menu items.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">The name of the menu.</param>
        /// <returns>Returns a menu item collection <see cref="MenuItems"/> object, a root-entry <see cref="string"/>, an empty string, or null.</returns>
        /// <remarks>EA 12.1+ supported.</remarks>
        public override object EA_GetMenuItems(
            Repository repository,
            string location,
            string menuName)
        {
            // While there are startup errors, the top-level menu request, where menuName is null
            // or empty, returns only the not-initialized entry. Submenu requests still fall
            // through to the normal path.
            if (this.proxyLog.StartErrors.Any())
            {
                if (string.IsNullOrEmpty(menuName))
                {
                    return this.notInitializedMenuEntry;
                }
            }

            object returnValue = base.EA_GetMenuItems(repository, location, menuName);
            MenuItems menuItems = null;
            this.RunSave(() =>
            {
                if (this.eventSender != null)
                {
                    menuItems = this.eventSender.EA_GetMenuItems(new MenuInfo
                    {
                        Location = location,
                        MenuName = menuName
                    });
                }
            }, Constants.Fn_EA_GetMenuItems);

            // If there is no answer from the add-in, either because there is no sender or the call
            // failed, the base result is kept. RootEntry yields null when Items is empty, and any
            // unknown type also yields null.
            if (menuItems != null)
            {
                switch (menuItems.Type)
                {
                    case MenuItemType.List:
                        returnValue = menuItems.Items.ToArray();
                        break;
                    case MenuItemType.RootEntry:
                        returnValue = menuItems.Items.FirstOrDefault();
                        break;
                    default:
                        returnValue = null;
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the state of the menu.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">The name of the menu.</param>
        /// <param name="itemName">The name of the item.</param>
        /// <param name="isEnabled">If set to true if the item is activated.</param>
        /// <param name="isChecked">If set to true if the item is checked.</param>
        /// <remarks>EA 12.1+ supported.</remarks>
        public override void EA_GetMenuState(
            Repository repository,
            string location,
            string menuName,
            string itemName,
            ref bool isEnabled,
            ref bool isChecked)
        {
            // The incoming values are captured before the base call can change the ref parameters.
            // The add-in then sees the state the host passed in, not the base class's changes.
            var wasChecked = isChecked;
            var wasEnabled = isEnabled;
            MenuState state = null;
            base.EA_GetMenuState(repository, location, menuName, itemName, ref isEnabled, ref isChecked);

            this.RunSave(() =>
            {
                if (this.eventSender != null)
                {
                    state = this.eventSender.EA_GetMenuState(new MenuStateInfo
                    {
                        Location = location,
                        ItemName = itemName,
                        MenuName = menuName,
                        IsChecked = wasChecked,
                        IsEnabled = wasEnabled
                    });
                }
            }, Constants.Fn_EA_GetMenuState);

            // The add-in's answer replaces the base result only when one came back. Otherwise the
            // base values stay.
            if (state != null)
            {
                isEnabled = state.IsEnabled;
                isChecked = state.IsChecked;
            }
        }

        /// <summary>
        /// Gets the name of the ribbon category.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <returns> Menu name </returns>
        public override string EA_GetRibbonCategory(Repository repository)
        {
            var category = base.EA_GetRibbonCategory(repository);

            this.RunSave(() =>
            {
                if (this.eventSender != null)
                {
                    string categoryFromAddin = this.eventSender.EA_GetRibbonCategory();
                    if (categoryFromAddin != null)
                    {
                        category = categoryFromAddin;
                    }
                }
            }, Constants.Fn_EA_GetRibbonCategory);

            return category;
        }

        /// <summary>
        /// Click on an item of the Alranex menu.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">The name of the menu.</param>
        /// <param name="itemName">The name of the item.</param>
        /// <remarks>EA 12.1+ supported.</remarks>
        public override void EA_MenuClick(
            Repository repository,
            string location,
            string menuName,
            string itemName)
        {
            this.RunSave(() =>
            {
                // Clicking the not-initialized entry from the top-level menu brings the startup
                // error tab to the front. The click is still forwarded to the base class and the
                // add-in afterwards.
                if (this.proxyLog.StartErrors.Any())
                {
                    if (string.IsNullOrEmpty(menuName))
                    {
                        if (itemName == this.notInitializedMenuEntry)
                        {
                            repository.EnsureOutputVisible(Constants.InitErrorTabName);
                        }
                    }
                }

                base.EA_MenuClick(repository, location, menuName, itemName);

                if (this.eventSender != null)
                {
                    this.eventSender.EA_MenuClick(new MenuInfo
                    {
                        Location = location,
                        ItemName = itemName,
                        MenuName = menuName,
                    });
                }
            }, Constants.Fn_EA_MenuClick);
        }

        /// <summary>
        /// Run this add-in using the repository connection string.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <returns>Connection string to DB.</returns>
        public override string EA_Connect(Repository repository)
        {
            string returnValue = base.EA_Connect(repository);
            this.RunSave(() =>
            {
                if (this.eventSender != null)
                {
                    // When a sender exists, its answer replaces the base return value even if that
                    // answer is null.
                    returnValue = this.eventSender.EA_Connect();
                }
            }, Constants.Fn_EA_Connect);

            return returnValue;
        }

        /// <summary>
        /// Disconnect Add-In.
        /// </summary>
        public override void EA_Disconnect() => this.RunSave(this.DisconnectAddin, Constants.Fn_EA_Disconnect);

        /// <summary>
        /// Inform that the object changed.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="guid">The guid of the object.</param>
        /// <param name="objectType">Type of the object.</param>
        public override void EA_OnContextItemChanged(Repository repository, string guid, ObjectType objectType)
        {
            this.RunSave(() =>
            {
                base.EA_OnContextItemChanged(repository, guid, objectType);
                if (this.eventSender == null)
                {
                    return;
                }

                this.eventSender.EA_OnContextItemChanged(new ContextItem
                {
                    Identifier = Identifier.Create(guid),
                    ObjectType = (Contracts.Types.ObjectType)objectType
                });
            }, Constants.Fn_EA_OnContextItemChanged);
        }

        /// <summary>
        /// Inform that an item in the context changed.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="guid">The guid of the object that was double clicked.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// Returns true if this add-in item item was handled.
        /// Double click handling takes the first - or topmost result.
        /// If no add-in reacted on the double-click, the default modeling tool's reaction will be invoked.
        /// </returns>
        public override bool EA_OnContextItemDoubleClicked(Repository repository, string guid, ObjectType objectType)
        {
            var handled = base.EA_OnContextItemDoubleClicked(repository, guid, objectType);
            this.RunSave(() =>
            {
                if (this.eventSender != null)
                {
                    // When the add-in is connected, its result overrides the base result entirely,
                    // including a base result of true.
                    handled = this.eventSender.EA_OnContextItemDoubleClicked(new ContextItem
                    {
                        Identifier = Identifier.Create(guid),
                        ObjectType = (Contracts.Types.ObjectType)objectType
                    });
                }
            }, Constants.Fn_EA_OnContextItemDoubleClicked);

            return handled;
        }

        /// <summary>
        /// Called when a context item (EA object) is modified. The context item can be a package, element, connector, attribute, or method. If the add-in has subscribed to this context item, then this method is the way hat EA notifies the add-in that the item has been modified.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="guid">The guid of the object that was modified.</param>
        /// <param name="objectType">Type of the object.</param>
        public override void EA_OnNotifyContextItemModified(Repository repository, string guid, ObjectType objectType)
        {
            this.RunSave(() =>
            {
                base.EA_OnNotifyContextItemModified(repository, guid, objectType);

                if (this.eventSender == null)
                {
                    return;
                }

                this.eventSender.EA_OnNotifyContextItemModified(new ContextItem
                {
                    Identifier = Identifier.Create(guid),
                    ObjectType = (Contracts.Types.ObjectType)objectType
                });
            }, Constants.Fn_EA_OnNotifyContextItemModified);
        }

        /// <summary>
        /// Called when user double-clicks a line in output tab control.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="lineText">The line text.</param>
        /// <param name="id">The identifier.</param>
        public override void EA_OnOutputItemClicked(Repository repository, string tabName, string lineText, int id)
        {
            this.RunSave(() =>
            {
                base.EA_OnOutputItemClicked(repository, tabName, lineText, id);
                if (this.eventSender == null)
                {
                    return;
                }

                this.eventSender.EA_OnOutputItemClicked(new OutputItem
                {
                    TabName = tabName,
                    LineText = lineText,
                    Id = id
                });
            }, Constants.Fn_EA_OnOutputItemClicked);
        }

        /// <summary>
        /// Called when user double-clicks a line in output tab control.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="lineText">The line text.</param>
        /// <param name="id">The identifier.</param>
        public override void EA_OnOutputItemDoubleClicked(Repository repository, string tabName, string lineText, int id)
        {
            this.RunSave(() =>
            {
                base.EA_OnOutputItemDoubleClicked(repository, tabName, lineText, id);
                if (this.eventSender == null)
                {
                    return;
                }

                this.eventSender.EA_OnOutputItemDoubleClicked(new OutputItem
                {
                    TabName = tabName,
                    LineText = lineText,
                    Id = id
                });
            }, Constants.Fn_EA_OnOutputItemDoubleClicked);
        }

        /// <summary>
        /// Close the file of the repository. EA 13.0+.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public override void EA_FileClose(Repository repository)
        {
            this.RunSave(() =>
            {
                base.EA_FileClose(repository);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_FileClose();
                }
            }, Constants.Fn_EA_FileClose);
        }

        /// <summary>
        /// A new file (.eap) was created. EA 13.0+.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public override void EA_FileNew(Repository repository)
        {
            this.RunSave(() =>
            {
                base.EA_FileNew(repository);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_FileNew();
                }
            }, Constants.Fn_EA_FileNew);
        }

        /// <summary>
        /// A file (.eap) was opened. EA 13.0+.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public override void EA_FileOpen(Repository repository)
        {
            this.RunSave(() =>
            {
                base.EA_FileOpen(repository);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_FileOpen();
                }
            }, Constants.Fn_EA_FileOpen);
        }

        /// <summary>
        /// Additional reaction for closing a diagram.
        /// This event is called when a diagram is closed (for reasons other than deletion).
        /// EA 13.0+.
        /// </summary>
        /// <param name="repository">The  EA repository.</param>
        /// <param name="diagramId">Diagram identifier.</param>
        public override void EA_OnPostCloseDiagram(Repository repository, int diagramId)
        {
            this.RunSave(() =>
            {
                base.EA_OnPostCloseDiagram(repository, diagramId);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_OnPostCloseDiagram(new ID(diagramId));
                }
            }, Constants.Fn_EA_OnPostCloseDiagram);
        }

        /// <summary>
        /// Raises the <see cref="E:PostInitialized" /> event.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public override void EA_OnPostInitialized(Repository repository)
        {
            this.RunSave(() =>
            {
                if (repository != null)
                {
                    // The bitness line is queued before the tab is written, so it appears in
                    // whichever branch below writes output.
                    this.proxyLog.Info.Enqueue(Environment.Is64BitProcess ? Constants.ProxyOk64bit : Constants.ProxyOk32bit);

                    // The tab is made visible only when there are startup errors. Info-only output
                    // is written without bringing the tab forward.
                    if (this.proxyLog.StartErrors.Any())
                    {
                        repository.EnsureOutputVisible(Constants.InitErrorTabName);

                        repository.WriteOutput(Constants.InitErrorTabName, "\r\n", 0);
                        foreach (var infoMessage in this.proxyLog.Info)
                        {
                            repository.WriteOutput(Constants.InitErrorTabName, infoMessage, 0);
                        }

                        repository.WriteOutput(Constants.InitErrorTabName, "Errors:", 0);
                        foreach (var ex in this.proxyLog.StartErrors)
                        {
                            // For wrapped exceptions only the inner exception is shown. The outer
                            // wrapper's message and stack are left out of the tab.
                            if (ex.InnerException != null)
                            {
                                repository.WriteOutput(Constants.InitErrorTabName, ex.InnerException.ToString(), 0);
                            }
                            else
                            {
                                repository.WriteOutput(Constants.InitErrorTabName, ex.ToString(), 0);
                            }
                        }
                    }
                    else if (this.proxyLog.Info.Any())
                    {
                        repository.WriteOutput(Constants.InitErrorTabName, "\r\n", 0);
                        foreach (var infoMessage in this.proxyLog.Info)
                        {
                            repository.WriteOutput(Constants.InitErrorTabName, infoMessage, 0);
                        }
                    }
                }

                // Output is written before the base class and the add-in are notified, so startup
                // problems show even if those calls fail.
                base.EA_OnPostInitialized(repository);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_OnPostInitialized();
                }
            }, Constants.Fn_EA_OnPostInitialized);
        }

        /// <summary>
        /// Additional reaction for opening a diagram.
        /// Called when a diagram is opened.
        /// EA 13.0+.
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="diagramId">Diagram identifier.</param>
        public override void EA_OnPostOpenDiagram(Repository repository, int diagramId)
        {
            this.RunSave(() =>
            {
                base.EA_OnPostOpenDiagram(repository, diagramId);

                if (this.eventSender != null)
                {
                    this.eventSender.EA_OnPostOpenDiagram(new ID(diagramId));
                }
            }, Constants.Fn_EA_OnPostOpenDiagram);
        }

        /// <summary>
        /// Called just before EA terminates its own instance. EA 13.0+.
        /// </summary>
        /// <param name="repository">The repository.</param>
        public override void EA_OnPreExitInstance(Repository repository)
        {
            this.RunSave(() =>
            {
                base.EA_OnPreExitInstance(repository);
                if (this.eventSender != null)
                {
                    this.eventSender.EA_OnPreExitInstance();
                }
            }, Constants.Fn_EA_OnPreExitInstance);
        }

        /// <summary>
        /// Instantiates the required DLLs during add-in startup. EA 13.0+.
        /// </summary>
        /// <remarks>
        /// Since EA 15, VS build tools import the DLLs as content to correctly setup the build folder in case the .NET add-in is in HE version.
        /// </remarks>
        /// <param name="repository">The repository.</param>
        /// <returns>Semicolon separated list of DLL identifiers.</returns>
        public override object EA_OnInitializeTechnologies(Repository repository)
        {
            var returnValue = string.Empty;

            this.RunSave(() =>
            {
                base.EA_OnInitializeTechnologies(repository);
                // With no sender the result becomes null, not the empty string it started as. The
                // base class's return value is discarded.
                returnValue = this.eventSender?.EA_OnInitializeTechnologies();
            }, Constants.Fn_EA_OnInitializeTechnologies);

            // cannot mark async, because EA is waiting for the items to be returned.

            return returnValue;
        }

        /// <summary>
        /// Sets the proxy state
        /// </summary>
        /// <param name="stateToSet">Proxy state to set.</param>
        private void AddState(ProxyState stateToSet)
        {
            // State is a flag set. OR-ing adds a flag while keeping the existing ones. For
            // example, Starting | AddinConnected keeps both.
            this.SetState(this.State | stateToSet);
        }

        private void SetState(ProxyState stateToSet)
        {
            // The add-in is notified only on an actual change, so repeated calls with the same
            // value do not send redundant updates.
            if (this.State != stateToSet)
            {
                this.State = stateToSet;
                // The update is sent through RunSave, so a missing or broken connection is logged
                // and never stops the state change itself.
                this.RunSave(() =>
                {
                    var state = stateToSet;
                    this.eventSender?.ProxyStateUpdate(state);
                }, Constants.Fn_ProxyStateUpdate);
            }
        }

        /// <summary>
        /// Execute an action and log exceptions.
        /// </summary>
        /// <param name="action">Action to execute.</param>
        /// <param name="fncName">Function name.</param>
        public void RunSave(Action action, string fncName)
        {
            try
            {
                // Exceptions raised inside the action come to the callback. The outer catch
                // handles failures in scheduling the action itself. Both paths log to file and to
                // the info queue that is shown at post-initialization.
                ThreadingExtensions.RunOnAsyncContext(action, exception =>
                {
                    // A break happens only with a debugger attached. Otherwise errors are only
                    // logged and never propagate to the host.
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }

                    FileLogger.AddLogEntry(
                        Constants.ExAsync + fncName + Constants.WasCalled,
                        Constants.ExEa,
                        Constants.ExAlranex);
                    FileLogger.AddLogEntry(
                        Constants.ExExecuting + exception,
                        Constants.ExEa,
                        Constants.ExAlranex);

                    this.proxyLog.Info.Enqueue(fncName + Constants.WasCalled);
                    this.proxyLog.Info.Enqueue(exception.ToString());
                });
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                FileLogger.AddLogEntry(
                    Constants.ExAsync + fncName + Constants.WasCalled,
                    Constants.ExEa,
                    Constants.ExAlranex);
                FileLogger.AddLogEntry(
                    Constants.ExExecuting + ex,
                    Constants.ExEa,
                    Constants.ExAlranex);

                this.proxyLog.Info.Enqueue(fncName + Constants.WasCalled);
                this.proxyLog.Info.Enqueue(ex.ToString());
            }
        }

        private void OnConnectionIssue(object sender, ConnectionIssueEventArgs e)
        {
            FileLogger.AddLogEntry(string.Format(Constants.CouldNotConnect, e.Issue, this.addinFullPath), "ProxyConnection", "ConnectionIssue");
            FileLogger.AddLogEntry(string.Format("Proxy state: {0}", this.State), "ProxyConnection", "ConnectionIssue");

            if (e.Exception != null)
            {
                FileLogger.AddLogEntry(Constants.HappendInException + e.Exception, "ProxyConnection", "ConnectionIssue");
            }

            this.proxyLog.Info.Enqueue(Constants.CouldNotRunAddin + this.addinFullPath + Constants.CheckEaLogs);
            this.proxyLog.Info.Enqueue(string.Format(Constants.ProxyState, this.State));
            this.proxyLog.Info.Enqueue(e.Exception?.ToString());

            // The handler is unhooked before the restart so the failing requester can no longer
            // call back into this proxy. The new sender from StartAddinAsync hooks the handler
            // again after it connects.
            this.eventSender.MessageRequester.ConnectionIssue -= this.OnConnectionIssue;

            // After disposal no restart is tried. The issue has already been logged and queued
            // above.
            if (this.State == ProxyState.Disposed)
            {
                return;
            }

            // Dropping back to Starting clears AddinConnected and ProxyRepoConnected before the
            // process is killed. ToolRepoPresent is set again only if a repository is already
            // known.
            this.ResetState();

            if (this.eventSender != null)
            {
                // The add-in process is killed only while it is still alive. This stops two add-in
                // processes from running side by side after the restart.
                if (!ThreadingExtensions.IsProcessDead(this.eventSender.AddinProcessId))
                {
                    ThreadingExtensions.KillProcess(this.eventSender.AddinProcessId);
                }
            }

            // A new start is launched without awaiting it, because this handler runs on the
            // connection's event path. Failures end up in the startup error list through the
            // monitor callback. Only the process starter is passed on, so the restart uses the
            // default connect timeout, not the one from the first start.
            TaskMonitor.Create(
                this.StartAddinAsync(this.processStarter),
                null,
                monitor => this.LogStartupError(monitor.Exception));
        }

        /// <summary>
        /// Starts the repository connection.
        /// </summary>
        /// <returns>
        ///   <see cref="ConnectionInfo" /> with Proxy remoting information and tool process Id.
        /// </returns>
        public ConnectionInfo StartRepositoryConnection()
        {
            FileLogger.AddLogEntry(Constants.RepoConnectRequest, "ProxyToolSetup", "Sending");
            this.proxyLog.Info.Enqueue(Constants.RepoConnectRequest);

            // The process handle is disposed after use. Only its Id is sent so the add-in can
            // identify the host process.
            using (var currentProcess = Process.GetCurrentProcess())
            {
                var info = new ConnectionInfo
                {
                    Address = this.proxyServer.Responder.Address,
                    ToolProcessId = currentProcess.Id
                };

                // The ProxyRepoConnected flag is added even when there is no sender and nothing
                // was sent.
                this.eventSender?.RepoConnection(info);

                this.AddState(ProxyState.ProxyRepoConnected);
                return info;
            }
        }

        /// <summary>
        /// Event handler for the EA <see cref="AppDomain.AssemblyResolve"/> event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event args.</param>
        /// <returns>The related <see cref="Assembly"/> object, or null in case this event is not designated for resolving the EA add-in framework.</returns>
        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly result = null;
            var name = new AssemblyName(args.Name);

            // This redirects requests for major version 4 of
            // System.Runtime.CompilerServices.Unsafe to the copy already loaded, but only when
            // that copy is major version 6. Every other request returns null so other resolvers
            // can handle it.
            if (name.Name == Constants.SystemRuntimeCompilerServicesUnsafe &&
                name.Version.Major == 4)
            {
                if (typeof(Unsafe).Assembly.GetName().Version.Major == 6)
                {
                    result = typeof(Unsafe).Assembly;
                }
            }

            return result;
        }

        /// <summary>
        /// Tries to find the full path of the add-in.
        /// </summary>
        private void ResolveAddinPath()
        {
            // Resolution order: the path as given if it exists; a rooted path is then kept as is
            // even if missing; next, relative to the working directory; last, relative to the
            // proxy directory. The first existing file wins.
            string tmpPath = null;
            try
            {
                this.proxyLog.Info.Enqueue(Constants.ProxyDirectory + this.proxyDirectory + Constants.JumpToLogCheckEa);
                if (File.Exists(this.addinFullPath))
                {
                    return;
                }

                if (Path.IsPathRooted(this.addinFullPath))
                {
                    return;
                }

                tmpPath = Path.GetFullPath(this.addinFullPath);
                if (File.Exists(tmpPath))
                {
                    this.addinFullPath = tmpPath;
                    return;
                }

                // With a null proxyDirectory, Path.Combine throws. The catch below turns that into
                // a logged info entry, not a startup error.
                tmpPath = Path.GetFullPath(Path.Combine(this.proxyDirectory, this.addinFullPath));
                if (File.Exists(tmpPath))
                {
                    this.addinFullPath = tmpPath;
                    return;
                }

                // Reaching here means nothing was found. The path is left unchanged, and the start
                // later fails and logs its own error.
                this.proxyLog.Info.Enqueue(Constants.NoAddInFound + this.addinFullPath + Constants.ResolvedPath + Path.GetFullPath(this.addinFullPath) + Constants.JumpToLogCheckEa);
            }
            catch (Exception ex)
            {
                FileLogger.AddLogEntry(Constants.AddinPathResolveIssue, "ProxySetup", "AddinPath");
                FileLogger.AddLogEntry("Exception: " + ex, "ProxySetup", "AddinPath");
                this.proxyLog.Info.Enqueue("Could not resolve the add-in path.");
                this.proxyLog.Info.Enqueue(ex.ToString());
            }
        }

        /// <summary>
        /// Logs the add-in name, path and process bitness.
        /// </summary>
        private void LogStartupEnvironment()
        {
            this.proxyLog.Info.Enqueue("Add-in: " + this.addinDisplayName + ", path: " + this.addinFullPath);
            this.proxyLog.Info.Enqueue(Environment.Is64BitProcess ? "Proxy is running as 64-bit process." : "Proxy is running as 32-bit process.");
            FileLogger.AddLogEntry("Starting proxy for add-in: " + this.addinDisplayName + ", path: " + this.addinFullPath, "ProxySetup", "Environment");
            FileLogger.AddLogEntry(Environment.Is64BitProcess ? "Proxy is running as 64-bit process." : "Proxy is running as 32-bit process.", "ProxySetup", "Environment");
        }

        /// <summary>
        /// Event handler for <see cref="e:RepositoryUpdated" />.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnRepositoryUpdated(object sender, EventArgs e) => this.AddState(ProxyState.ToolRepoPresent);

        /// <summary>
        /// Resets to Starting and then adds ToolRepoPresent back if the host repository is already
        /// present. That flag does not depend on the add-in process.
        /// </summary>
        private void ResetState()
        {
            this.SetState(ProxyState.Starting);
            if (Repository != null)
            {
                this.AddState(ProxyState.ToolRepoPresent);
            }
        }

        /// <summary>
        /// Disconnects the add-in and the base add-in.
        /// </summary>
        private void DisconnectAddin()
        {
            // The add-in is told before the base class disconnects, while the connection still
            // exists.
            this.eventSender?.EA_Disconnect();

            base.EA_Disconnect();
        }
    }
}

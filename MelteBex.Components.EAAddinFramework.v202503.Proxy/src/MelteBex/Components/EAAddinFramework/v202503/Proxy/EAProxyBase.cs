/*
 * Acts as the add-in object loaded into the EA process and forwards each EA callback to a
 * separately started add-in process through an EAEventSender, so the add-in's own code runs
 * outside EA. Construction resolves the add-in path and records log messages. StartAddinAsync then
 * launches and connects the add-in and subscribes to connection issues so the add-in can be
 * restarted. StartRepositoryConnection finally sends the address of a RepositoryRequestHandler
 * responder back to the add-in. Every forwarded call runs through RunSave, which logs failures
 * instead of letting them reach EA, and State accumulates flags as the startup steps succeed.
 * Startup errors collected in _log are shown to the user through a root menu entry and the output
 * window.
 */
using EA;
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Pipe;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.Messaging.v202503;
using MelteBex.Components.Messaging.v202503.Contracts;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using EAComBase = MelteBex.Components.EAAddinFramework.Proxy.EAComBase;
using ObjectType = EA.ObjectType;
using File = System.IO.File;
using MelteBex.Components.EAAddinFramework.v202503.Proxy.Pipe;

namespace MelteBex.Components.EAAddinFramework.v202503.Proxy
{
    /// <summary>
    /// Abstract base for add-in proxies: a subclass calls the protected constructor and then
    /// StartAddinAsync; until the add-in is connected every override falls back to the base
    /// EAComBase behaviour.
    /// </summary>
    public abstract class EAProxyBase : EAComBase
    {
        /// <summary>
        /// The current <see cref="ProxyState"/> of this <see cref="EAProxyBase"/>.
        /// </summary>
        public ProxyState State { get; internal set; }

        /// <summary>
        /// Shared log: Info is a queue of text lines and StartErrors a collection of exceptions;
        /// any entry in StartErrors switches on the error menu entry and the output dump in
        /// EA_OnPostInitialized.
        /// </summary>
        private readonly ProxyLog _log = new ProxyLog();
        /// <summary>
        /// Its Responder address is what StartRepositoryConnection hands to the add-in.
        /// </summary>
        private readonly RepositoryRequestHandler _messaging;
        /// <summary>
        /// Returned as the root menu caption when startup errors exist, and matched again in
        /// EA_MenuClick to recognise a click on that entry.
        /// </summary>
        private readonly string _logId;
        private readonly string _addinDisplayName;
        /// <summary>
        /// Directory of the assembly that invoked the constructor; stays null when that assembly
        /// has no location, and HandleAddinFullPath combines relative paths with it.
        /// </summary>
        private readonly string _myFolder;
        /// <summary>
        /// Not readonly because HandleAddinFullPath may replace the constructor value with a
        /// resolved absolute path.
        /// </summary>
        private string _addinFullPath;
        /// <summary>
        /// Null in the protected constructor until StartAddinAsync connects, and replaced by each
        /// later start; every forwarding method checks it for null, so callbacks before connection
        /// reach only the base class.
        /// </summary>
        private EAEventSender _eventSender;
        /// <summary>
        /// Kept so a restart triggered by a connection issue launches the add-in in the same way as
        /// the first start.
        /// </summary>
        private Func<Process, bool> _processStarter;

        /// <summary>
        /// Variant that receives an already connected sender: path, display name and _logId stay
        /// unset, and nothing here catches exceptions.
        /// </summary>
        internal EAProxyBase(EAEventSender prm)
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            _eventSender = prm;
            RepositoryUpdated += EAProxyBase_RepositoryUpdated;
            // _eventSender is assigned just before this, so a change to Starting is reported to
            // the given sender.
            UpdateProxyState(ProxyState.Starting);
            _messaging = new RepositoryRequestHandler(this);
        }

        /// <summary>
        /// Needs to be called from the constructor in the proxy subclass of your add-in object.
        /// </summary>
        /// <param name="addinFullPath">Absolute or relative path to your add-in. Use <see cref="Path.GetFullPath(string)"/> if it's witten from memory or a configuration file.</param>
        /// <param name="addinDisplayName">Displayed in the Messages in case of errors.</param>
        protected EAProxyBase(string addinFullPath, string addinDisplayName)
        {
            // Registered outside the try so the resolve handler stays active even when the
            // remaining setup fails.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            // Exceptions are stored in StartErrors rather than thrown, so EA can still load the
            // proxy and the error is shown later.
            try
            {
                RepositoryUpdated += EAProxyBase_RepositoryUpdated;
                UpdateProxyState(ProxyState.Starting);
                _addinFullPath = addinFullPath;
                _addinDisplayName = addinDisplayName;
                _logId = addinDisplayName + " [Proxy]";
                // Assembly.GetCallingAssembly returns the assembly of the method that invoked this
                // constructor, and its directory becomes the base for relative add-in paths.
                string myDll = Assembly.GetCallingAssembly()?.Location;
                if (!string.IsNullOrEmpty(myDll))
                {
                    _myFolder = Path.GetDirectoryName(myDll);
                }
                _messaging = new RepositoryRequestHandler(this);
                // Must follow the _myFolder assignment because relative paths are combined with
                // it.
                HandleAddinFullPath();
                // Runs after path resolution so the logged path is the one actually used.
                PrintProperties();
            }
            catch (Exception ex)
            {
                _log.StartErrors.Add(ex);
            }
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly result = null;
            var argument = new AssemblyName(args.Name);
            if (argument.Name == "System.Runtime.CompilerServices.Unsafe" && argument.Version.Major == 4)
            {
                // Provide assemblies for v4.0.0.0 if is not already loaded. Must point to a v6 assembly even if it is a dependent library from EA
                result = typeof(Unsafe).Assembly;
                if (result.GetName().Version.Major == 6)
                {
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves _addinFullPath in this order: an existing file is kept as given; a rooted but
        /// missing path is also kept unchanged; otherwise the path is resolved against the current
        /// directory and then against _myFolder, and the first existing file wins. Example:
        /// "addin\Hook.dll" missing under the current directory but present under _myFolder
        /// C:\Proxy becomes C:\Proxy\addin\Hook.dll. If neither exists the value stays as passed
        /// and a message is logged.
        /// </summary>
        private void HandleAddinFullPath()
        {
            string absolutePath = null;
            try
            {
                if (File.Exists(_addinFullPath))
                {
                    return;
                }

                if (Path.IsPathRooted(_addinFullPath))
                {
                    return;
                }

                absolutePath = Path.GetFullPath(_addinFullPath);
                if (File.Exists(absolutePath) == false)
                {
                    //This is the case if the ctor parameter is an relative path (from memory)
                    absolutePath = Path.GetFullPath(Path.Combine(_myFolder, _addinFullPath));
                    if (File.Exists(absolutePath) == false)
                    {
                        _log.Info.Enqueue("Unable to resolve the passed path of the hook dll (" + _addinFullPath + ")." +
                            "Trying to use the dll in the directory of the proxy: " + Path.GetFullPath(_addinFullPath));
                        return;
                    }

                }
                _addinFullPath = absolutePath;
            }
            catch (Exception ex)
            {
                _log.Info.Enqueue("Unable to resolve the passed path of the hook dll");
                _log.Info.Enqueue(ex.ToString());
            }
        }

        private void PrintProperties()
        {
            _log.Info.Enqueue("Starting Addin " + _addinDisplayName + " at " + _addinFullPath);
            _log.Info.Enqueue(Environment.Is64BitProcess ? "process architecture x64" : "process architecture x32");
        }

        /// <summary>
        /// Raised by the base class when a repository becomes available; marks the tool side as
        /// present without touching the other flags.
        /// </summary>
        private void EAProxyBase_RepositoryUpdated(object sender, EventArgs e)
        {
            AddProxyState(ProxyState.ToolRepoPresent);
        }


        /// <summary>
        /// Resets State to Starting alone, dropping any connection flags, then adds ToolRepoPresent
        /// again if the base already holds a repository. If State contained Starting with
        /// AddinConnected and ProxyRepoConnected, it becomes Starting and then Starting with
        /// ToolRepoPresent, which sends two notifications.
        /// </summary>
        private void UpdateProxyState()
        {
            UpdateProxyState(ProxyState.Starting);
            if (Repository != null)
            {
                AddProxyState(ProxyState.ToolRepoPresent);
            }
        }

        /// <summary>
        /// Adds a flag with a bitwise OR; if the flag is already set the state is unchanged and no
        /// notification is sent.
        /// </summary>
        private void AddProxyState(ProxyState state)
        {
            UpdateProxyState(State | state);
        }

        /// <summary>
        /// Assigns State and notifies only on a real change; the notification goes through RunSave
        /// so a failing pipe call is logged, and with no sender State still changes but nothing is
        /// sent.
        /// </summary>
        private void UpdateProxyState(ProxyState state)
        {
            if (State != state)
            {
                State = state;
                RunSave(delegate
                {
                    _eventSender?.ProxyStateUpdate(state);
                }, "ProxyStateUpdate");
            }
        }

        /// <summary>
        /// Starts up the add-in process that hosts the actual add-in implementation and connects to it.
        /// </summary>
        /// <param name="processStarter">This optional function will be used to actually start the process of the Addin. If not set, the method 
        /// <see cref="AddinStarter.Start(string, bool)"/> uses a default implementation based on Cassinis functions to launch Addins.
        /// The function expects the <see cref="Process"/> of the newly launched Addin process as result. If the function returns <see langword="null"/>,
        /// the default implementation is used again as fallback.
        /// Have a look at <see cref="AddinStarter.StartProcess(string, bool)"/> to get an implementation of how the default implementation works.
        /// </param>
        protected async Task StartAddinAsync(Func<Process, bool> processStarter = null)
        {
            // Stored before the try so a later restart reuses the starter even when this attempt
            // fails.
            _processStarter = processStarter;
            try
            {
                UpdateProxyState();
                // Replaces any previous sender; if this throws, _eventSender keeps its earlier
                // value.
                _eventSender = await AddinStarter.StartAndConnect(processStarter, _addinFullPath, _log, false);
                // The handler removes itself on its first call, so each sender triggers at most
                // one restart through this subscription.
                _eventSender.MessageRequester.ConnectionIssue += MessageRequester_ConnectionIssue;
                AddProxyState(ProxyState.AddinConnected);
                // Called only after AddinConnected is set, because it sends the repository address
                // over the new sender.
                StartRepositoryConnection();
            }
            catch (Exception ex)
            {
                // Failures go both to StartErrors, which enables the error menu and output dump,
                // and to the Info lines.
                LogStartupError(ex);
                _log.Info.Enqueue("Unable to start the add-in from " + _addinFullPath);
                _log.Info.Enqueue(ex.ToString());
            }
        }

        /// <summary>
        /// Unsubscribes first so further issues from the same requester cannot queue more restarts.
        /// It skips the restart when State equals exactly Starting, and otherwise resets the state,
        /// kills the add-in process if it is still alive and starts it again.
        /// </summary>
        private void MessageRequester_ConnectionIssue(object sender, ConnectionIssueEventArgs e)
        {
            _eventSender.MessageRequester.ConnectionIssue -= MessageRequester_ConnectionIssue;
            if (State == ProxyState.Starting)
            {
                return; // we already are restarting
            }

            UpdateProxyState();
            if (_eventSender != null)
            {
                if (_eventSender.AddinProcessId.IsProcessDead() == false)
                {
                    _eventSender.AddinProcessId.KillProcess();
                }
            }
            // Not awaited; StartAddinAsync catches and logs its own exceptions.
            _ = StartAddinAsync(_processStarter);
        }

        /// <summary>
        /// To be called during <see cref="EAProxyBase.EA_Connect(Repository)"/>. Connects the Cassini Add-In with the Repository
        /// </summary>
        public ConnectionInfo StartRepositoryConnection()
        {
            _log.Info.Enqueue("Connecting to Repository...");
            var currentProcess = Process.GetCurrentProcess();
            try
            {
                var connectionInfo = new ConnectionInfo
                {
                    Address = ((IMessaging)_messaging.Responder).Address,
                    ToolProcessId = currentProcess.Id
                };
                _eventSender?.RepoConnection(connectionInfo);
                AddProxyState(ProxyState.ProxyRepoConnected);
                return connectionInfo;
            }
            finally
            {
                // The Process object from GetCurrentProcess is disposed once its id has been
                // copied.
                currentProcess?.Dispose();
            }
        }

        /// <summary>
        /// Logs an error that occured before the <see cref="EAProxyBase"/> started up completly.
        /// </summary>
        /// <param name="ex">The error to log</param>
        public void LogStartupError(Exception ex)
        {
            _log.StartErrors.Add(ex);
        }

        #region overrides

        /// <inheritdoc />
        public override object EA_GetMenuItems(Repository repository, string location, string menuName)
        {
            if (_log.StartErrors.Any())
            {
                if (string.IsNullOrEmpty(menuName))
                {
                    return _logId;
                }
            }
            object baseResult = base.EA_GetMenuItems(repository, location, menuName);
            MenuItems result = null;
            RunSave(delegate
                {
                    if (_eventSender != null)
                    {
                        result = _eventSender.EA_GetMenuItems(new MenuInfo { Location = location, MenuName = menuName });
                    }
                }, nameof(EA_GetMenuItems));
            if (result == null)
            {
                return baseResult;
            }

            if (result.Type == MenuItemType.RootEntry)
            {
                return result.Items.FirstOrDefault();
            }

            if (result.Type == MenuItemType.List)
            {
                return result.Items.ToArray();
            }
            return null;
        }

        /// <inheritdoc />
        public override void EA_GetMenuState(Repository repository, string location, string menuName, string itemName, ref bool isEnabled, ref bool isChecked)
        {
            MenuState menuState = null;
            // The incoming flags are captured before the base call may change them, so the add-in
            // sees the values EA passed in.
            bool wasChecked = isChecked;
            bool wasEnabled = isEnabled;
            base.EA_GetMenuState(repository, location, menuName, itemName, ref isEnabled, ref isChecked);
            RunSave(delegate
            {
                if (_eventSender != null)
                {
                    menuState = _eventSender.EA_GetMenuState(new MenuStateInfo { Location = location, ItemName = itemName, MenuName = menuName, IsChecked = wasChecked, IsEnabled = wasEnabled });
                }
            }, nameof(EA_GetMenuState));
            // The add-in's answer overrides whatever the base set; without an answer the base
            // values stay.
            if (menuState != null)
            {
                isEnabled = menuState.IsEnabled;
                isChecked = menuState.IsChecked;
            }
        }

        /// <inheritdoc />
        public override string EA_GetRibbonCategory(Repository repository)
        {
            // The base category is kept unless the add-in returns a non-null one.
            string ret = base.EA_GetRibbonCategory(repository);
            RunSave(delegate
            {
                if (_eventSender != null)
                {
                    var tmpRet = _eventSender.EA_GetRibbonCategory();
                    if (tmpRet != null)
                    {
                        ret = tmpRet;
                    }
                }
            }, nameof(EA_GetRibbonCategory));
            return ret;
        }

        /// <inheritdoc />
        public override void EA_MenuClick(Repository repository, string location, string menuName, string itemName)
        {
            // A click on the _logId entry at root level with startup errors makes an output tab
            // visible; the click is still passed to the base and the add-in.
            RunSave(delegate
            {
                if (_log.StartErrors.Any())
                {
                    if (string.IsNullOrEmpty(menuName))
                    {
                        if (itemName == _logId)
                        {
                            repository.EnsureOutputVisible("LL File Association");
                        }
                    }
                }
                base.EA_MenuClick(repository, location, menuName, itemName);
                _eventSender?.EA_MenuClick(new MenuInfo { Location = location, ItemName = itemName, MenuName = menuName });
            }, nameof(EA_MenuClick));
        }

        /// <inheritdoc />
        public override string EA_Connect(Repository repository)
        {
            string ret = base.EA_Connect(repository);
            RunSave(delegate
            {
                if (_eventSender != null)
                {
                    // Whenever a sender exists its answer replaces the base value, even when that
                    // answer is null.
                    ret = _eventSender.EA_Connect();
                }
            }, nameof(EA_Connect));
            return ret;
        }

        /// <inheritdoc />
        public override void EA_Disconnect()
        {
            RunSave(DisconnectInRepositoryThread, nameof(EA_Disconnect));
        }

        /// <inheritdoc />
        public override void EA_OnContextItemChanged(Repository repository, string guid, ObjectType objectType)
        {
            // Same forwarding pattern as the other event overrides: base first, then the add-in if
            // connected, both inside one RunSave; the guid becomes an Identifier and the EA type
            // is converted with ToPipe.
            RunSave(delegate
                {
                    base.EA_OnContextItemChanged(repository, guid, objectType);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnContextItemChanged(new ContextItem { Identifier = Identifier.Create(guid), ObjectType = objectType.ToPipe() });
                }
            , nameof(EA_OnContextItemChanged));
        }

        /// <inheritdoc />
        public override bool EA_OnContextItemDoubleClicked(Repository repository, string guid, ObjectType objectType)
        {
            bool retVal = base.EA_OnContextItemDoubleClicked(repository, guid, objectType);
            RunSave(delegate
                {
                    if (_eventSender != null)
                    {
                        // The add-in's answer replaces the base result whenever a sender exists.
                        retVal = _eventSender.EA_OnContextItemDoubleClicked(new ContextItem { Identifier = Identifier.Create(guid), ObjectType = objectType.ToPipe() });
                    }
                }
            , nameof(EA_OnContextItemDoubleClicked));
            return retVal;
        }

        /// <inheritdoc />
        public override void EA_OnNotifyContextItemModified(Repository repository, string guid, ObjectType objectType)
        {
            RunSave(delegate
                {
                    base.EA_OnNotifyContextItemModified(repository, guid, objectType);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnNotifyContextItemModified(new ContextItem { Identifier = Identifier.Create(guid), ObjectType = objectType.ToPipe() });
                }
            , nameof(EA_OnNotifyContextItemModified));
        }

        /// <inheritdoc />
        public override void EA_OnOutputItemClicked(Repository repository, string tabName, string lineText, int id)
        {
            // Output window clicks are forwarded as an OutputItem carrying tab name, line text and
            // id.
            RunSave(delegate
                {
                    base.EA_OnOutputItemClicked(repository, tabName, lineText, id);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnOutputItemClicked(new OutputItem { TabName = tabName, LineText = lineText, Id = id });
                }
            , nameof(EA_OnOutputItemClicked));
        }

        /// <inheritdoc />
        public override void EA_OnOutputItemDoubleClicked(Repository repository, string tabName, string lineText, int id)
        {
            RunSave(delegate
                {
                    base.EA_OnOutputItemDoubleClicked(repository, tabName, lineText, id);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnOutputItemDoubleClicked(new OutputItem { TabName = tabName, LineText = lineText, Id = id });
                }
            , nameof(EA_OnOutputItemDoubleClicked));
        }

        /// <inheritdoc />
        public override void EA_FileClose(Repository repository)
        {
            // File events carry no arguments to the add-in; only the base receives the repository.
            RunSave(delegate
                {
                    base.EA_FileClose(repository);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_FileClose();
                }
            , nameof(EA_FileClose));
        }

        /// <inheritdoc />
        public override void EA_FileNew(Repository repository)
        {
            RunSave(delegate
                {
                    base.EA_FileNew(repository);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_FileNew();
                }
            , nameof(EA_FileNew));
        }

        /// <inheritdoc />
        public override void EA_FileOpen(Repository repository)
        {
            RunSave(delegate
                {
                    base.EA_FileOpen(repository);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_FileOpen();
                }
            , nameof(EA_FileOpen));
        }

        /// <inheritdoc />
        public override void EA_OnPostCloseDiagram(Repository repository, int diagramId)
        {
            RunSave(delegate
                {
                    base.EA_OnPostCloseDiagram(repository, diagramId);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    // The diagram id is wrapped in an ID for the pipe contract.
                    _eventSender.EA_OnPostCloseDiagram(new ID(diagramId));
                }
            , nameof(EA_OnPostCloseDiagram));
        }

        /// <inheritdoc />
        public override void EA_OnPostInitialized(Repository repository)
        {
            // Log lines and errors are written to the output only when at least one startup error
            // exists; Info lines alone are never shown. Each error prints its inner exception when
            // it has one, else the exception itself.
            RunSave(delegate
                {
                    // Logged again here so it appears among the lines dumped below.
                    _log.Info.Enqueue(Environment.Is64BitProcess ? "process architecture x64" : "process architecture x32");
                    if (_log.StartErrors.Any())
                    {
                        var output = repository;
                        output.EnsureOutputVisible("LL Messages");
                        output.WriteOutput("LL Messages", "Startup LogMessages", 0);
                        foreach (string line in _log.Info)
                        {
                            output.WriteOutput("LL Messages", line, 0);
                        }
                        output.WriteOutput("LL Messages", "Startup Errors", 0);
                        foreach (var error in _log.StartErrors)
                        {
                            if (error.InnerException != null)
                            {
                                output.WriteOutput("LL Messages", error.InnerException.ToString(), 0);
                            }
                            else
                            {
                                output.WriteOutput("LL Messages", error.ToString(), 0);
                            }
                        }
                    }
                    // The base and the add-in are notified only after the log dump.
                    base.EA_OnPostInitialized(repository);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnPostInitialized();
                }
            , nameof(EA_OnPostInitialized));
        }

        /// <inheritdoc />
        public override void EA_OnPostOpenDiagram(Repository repository, int diagramId)
        {
            RunSave(delegate
                {
                    base.EA_OnPostOpenDiagram(repository, diagramId);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnPostOpenDiagram(new ID(diagramId));
                }
            , nameof(EA_OnPostOpenDiagram));
        }

        /// <inheritdoc />
        public override void EA_OnPreExitInstance(Repository repository)
        {
            RunSave(delegate
                {
                    base.EA_OnPreExitInstance(repository);
                    if (_eventSender == null)
                    {
                        return;
                    }
                    _eventSender.EA_OnPreExitInstance();
                }
            , nameof(EA_OnPreExitInstance));
        }

        /// <inheritdoc />
        public override object EA_OnInitializeTechnologies(Repository repository)
        {
            // Returned unchanged if the delegate never assigns it; with no sender the
            // null-conditional call assigns null instead.
            string ret = string.Empty;
            RunSave(delegate
                {
                    ret = _eventSender?.EA_OnInitializeTechnologies();
                }
            , nameof(EA_OnInitializeTechnologies));
            return ret;
        }
        #endregion

        /// <summary>
        /// Runs the given action during the currently active threading mode and 
        /// will abort the current execution when waiting for it to complete takes more than the <see cref="Constants.MessageTimeout"/>.
        /// Implementors can use this, for example, when passing an action to a menu item.
        /// </summary>
        /// <param name="action">The action to execute</param>
        /// <param name="fncName">The calling function, for debugging purposes</param>
        public void RunSave(Action action, string fncName)
        {
            // RunInThreadAndJoin is given Constants.MessageTimeout and an error callback. Both
            // that callback and the catch below break into an attached debugger and log the
            // function name and exception to Info. Nothing is rethrown, so callers fall back to
            // base results or defaults.
            try
            {
                action.RunInThreadAndJoin(Constants.MessageTimeout, ex =>
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    _log.Info.Enqueue(fncName + " crashed with");
                    _log.Info.Enqueue(ex.ToString());
                });
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                _log.Info.Enqueue(fncName + " crashed with");
                _log.Info.Enqueue(ex.ToString());
            }
        }

        /// <summary>
        /// The add-in is told first, then the base class disconnects; EA_Disconnect runs this
        /// through RunSave.
        /// </summary>
        private void DisconnectInRepositoryThread()
        {
            _eventSender?.EA_Disconnect();
            base.EA_Disconnect();
        }
    }
}

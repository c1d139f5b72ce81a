/*
 * Receives add-in events as pipe requests, picks a handler by each request's target name, and
 * passes the call on to the base provider's matching On… hook. The constructor creates the
 * responder that answers incoming requests and starts a watchdog timer. RepoConnection records the
 * tool process id and builds the outbound repository sender; once that id is set, the timer stops
 * the add-in if the process dies. Disconnect, pre-exit and connection problems also end the add-in
 * through ShutdownAction. The timer callback, the connection-issue handler and the delayed
 * shutdown thread all use the watchdog and ShutdownAction.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.Messaging.v202503.Contracts;
using MelteBex.Components.Messaging.v202503.Contracts.Pipe;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Threading;
using MessageResponder = MelteBex.Components.Messaging.v202503.Contracts.Pipe.MessageResponder;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin;

/// <summary>
/// This class is used to receive the events from the Repository.
/// </summary>
public class EAEventReceiver : EAEventProvider, IAddinBase, IEAEvents
{
  public Action? ShutdownAction { get; set; }
  public IMessageResponder MessageResponder { get; }

  /// <summary>
  /// Zero means no tool process is known yet, and the watchdog skips its check until RepoConnection
  /// stores a real id.
  /// </summary>
  public int ToolProcessId { get; private set; } = IntPtr.Zero.ToInt32();
  private readonly ILogger logger;
  /// <summary>
  /// Disposed either by the delayed shutdown thread or at once when the connection reports an
  /// issue.
  /// </summary>
  private readonly Timer watchdog;

  public EAEventReceiver(ILoggerFactory loggerFactory) : base(loggerFactory)
  {
    logger = LoggerFactory.CreateLogger<EAEventReceiver>();
    MessageResponder = new MessageResponder(Constants.ServerName);
    MessageResponder.HandleRequest += MessageResponder_HandleRequest;
    // First fires after AddinCheckbackTime and then repeats at that interval; the callback runs on
    // a thread-pool thread, alongside request handling.
    watchdog = new Timer(CheckProcessLiveness, null, Messaging.v202503.Constants.AddinCheckbackTime, Messaging.v202503.Constants.AddinCheckbackTime);
  }

  private void CheckProcessLiveness(object? state)
  {
    // Before RepoConnection there is no process to watch, so each tick returns here.
    if (ToolProcessId == IntPtr.Zero.ToInt32())
    {
      return;
    }
    // Shutdown only schedules the stop, so the timer keeps ticking until the delayed thread
    // disposes it.
    if (ThreadingExtensions.IsProcessDead(ToolProcessId))
    {
      Shutdown();
    }
  }

  private void MessageResponder_HandleRequest(object? sender, RequestResponseEventArgs e)
  {
    // The reply is set on the event args instead of being returned.
    e.Response = HandleRequestMessage(e.Request);
  }

  /// <summary>
  /// This function handles the requests from the <see cref="IRepository"/>.
  /// </summary>
  private Message HandleRequestMessage(Message message)
  {
    // Targets are matched against IEAEvents member names through nameof, so renaming an interface
    // member changes which request name is accepted.
    switch (message.Target)
    {
      case nameof(IEAEvents.RepoConnection):
        return message.HandleRequestWith<ConnectionInfo>(RepoConnection);
      case nameof(IEAEvents.ProxyStateUpdate):
        return message.HandleRequestWith<ProxyState>(OnProxyStateChanged);
      case nameof(IEAEvents.EA_OnContextItemChanged):
        return message.HandleRequestWith<ContextItem>(EA_OnContextItemChanged);
      case nameof(IEAEvents.EA_OnContextItemDoubleClicked):
        // The casts choose the HandleRequestWith overload, because a method group alone does not
        // fix the delegate type.
        return message.HandleRequestWith((Func<ContextItem, bool>)EA_OnContextItemDoubleClicked);
      case nameof(IEAEvents.EA_OnNotifyContextItemModified):
        return message.HandleRequestWith<ContextItem>(EA_OnNotifyContextItemModified);
      case nameof(IEAEvents.EA_Connect):
        return message.HandleRequestWith((Func<string>)EA_Connect);
      case nameof(IEAEvents.EA_Disconnect):
        return message.HandleRequestWith((Action)EA_Disconnect);
      case nameof(IEAEvents.EA_GetMenuItems):
        return message.HandleRequestWith<MenuInfo, MenuItems>(EA_GetMenuItems);
      case nameof(IEAEvents.EA_GetMenuState):
        return message.HandleRequestWith<MenuStateInfo, MenuState>(EA_GetMenuState);
      case nameof(IEAEvents.EA_GetRibbonCategory):
        return message.HandleRequestWith((Func<string>)EA_GetRibbonCategory);
      case nameof(IEAEvents.EA_MenuClick):
        return message.HandleRequestWith<MenuInfo>(EA_MenuClick);
      case nameof(IEAEvents.EA_OnOutputItemClicked):
        return message.HandleRequestWith<OutputItem>(EA_OnOutputItemClicked);
      case nameof(IEAEvents.EA_OnOutputItemDoubleClicked):
        return message.HandleRequestWith<OutputItem>(EA_OnOutputItemDoubleClicked);
      case nameof(IEAEvents.EA_FileClose):
        return message.HandleRequestWith((Action)EA_FileClose);
      case nameof(IEAEvents.EA_FileNew):
        return message.HandleRequestWith((Action)EA_FileNew);
      case nameof(IEAEvents.EA_FileOpen):
        return message.HandleRequestWith((Action)EA_FileOpen);
      case nameof(IEAEvents.EA_OnPostCloseDiagram):
        return message.HandleRequestWith<ID>(EA_OnPostCloseDiagram);
      case nameof(IEAEvents.EA_OnPostInitialized):
        return message.HandleRequestWith((Action)EA_OnPostInitialized);
      case nameof(IEAEvents.EA_OnPostOpenDiagram):
        return message.HandleRequestWith<ID>(EA_OnPostOpenDiagram);
      case nameof(IEAEvents.EA_OnPreExitInstance):
        return message.HandleRequestWith((Action)EA_OnPreExitInstance);
      case nameof(IEAEvents.EA_OnInitializeTechnologies):
        return message.HandleRequestWith((Func<string>)EA_OnInitializeTechnologies);
      default:
        // Unknown targets are answered with a NotImplementedException reply instead of throwing
        // here.
        return message.RespondWith(new NotImplementedException());
    }
  }

  public virtual void RepoConnection(ConnectionInfo request)
  {
    logger.LogDebug($"Connecting Addin to address <{request.Address}> with process id <{request.ToolProcessId}>.");
    // Setting this arms the watchdog from its next tick onward.
    ToolProcessId = request.ToolProcessId;
    var connection = new MessageRequester(request.Address);
    // A connection issue stops the watchdog and invokes ShutdownAction immediately, without the
    // delay that Shutdown adds.
    connection.ConnectionIssue += Connection_ConnectionIssue;
    Repository = new RepositorySender(connection);
    logger.LogDebug("Connected.");
    // Runs only after Repository is assigned, so the hook can already send through it.
    OnAddinRepositoryConnected();
  }

  private void Connection_ConnectionIssue(object? sender, ConnectionIssueEventArgs e)
  {
    watchdog?.Dispose();
    ShutdownAction?.Invoke();
  }

  public virtual void EA_Disconnect()
  {
    OnDisconnect();
    // The disconnect hook runs before the stop is scheduled.
    Shutdown();
  }

  public virtual MenuItems EA_GetMenuItems(MenuInfo request)
  {
    logger.LogTrace("ENTER EA_GetMenuItems");
    var retval = OnGetMenuItems(request);

    // Only list-type results are sorted and cleaned; any other type is returned unchanged.
    if (retval.Type == MenuItemType.List)
    {
      retval.Items.SortAndClean();
      logger.LogDebug($"Adding Parts {retval.Items.Count}");

      foreach (var item in retval.Items)
      {
        // Null entries are logged as empty strings.
        logger.LogDebug(item ?? "");
      }
    }
    return retval;
  }

  public virtual void EA_OnPreExitInstance()
  {
    OnPreExitInstance();
    // As with disconnect, the hook runs first and the add-in stops after the delay.
    Shutdown();
  }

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

  public virtual string? EA_GetRibbonCategory()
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

  public virtual string? EA_OnInitializeTechnologies()
  {
    return OnInitializeTechnologies();
  }

  private void Shutdown()
  {
    new Thread(() => {
      // Sleeping on a new thread lets the calling handler return its reply before the watchdog is
      // disposed and ShutdownAction runs.
      Thread.Sleep(Messaging.v202503.Constants.ConnectionTimeout);
      watchdog?.Dispose();
      ShutdownAction?.Invoke();
    }).Start();
  }
}

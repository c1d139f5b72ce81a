/*
 * Holds the proxy's lifecycle state as combinable bit flags, plus the event surface a consumer
 * subscribes to. Most notifications come as a pair of events. The plain event takes an args type
 * such as ContextItemResultEventArgs, ConnectResultEventArgs or MenuClickEventArgs, and its Async
 * twin takes ContextItemEventArgs, plain EventArgs or the same args type. For context items,
 * connect and disconnect, the twins differ in args type; for menu clicks, output items and
 * diagrams they share it. Menu items, menu state, ribbon category and the two readiness events
 * have no Async twin. LastContextItem exposes a GuidItem read-only, and RunWithDispatcher accepts
 * an Action to run.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    /// <summary>
    /// Each member except Starting is a distinct power of two, so states combine: AddinConnected |
    /// ProxyRepoConnected is 3, and adding ToolRepoPresent gives 7.
    /// </summary>
    [Flags]
    public enum ProxyState
    { 
        /// <summary>
        /// Starting has no bits, so Enum.HasFlag(ProxyState.Starting) is true for every value;
        /// compare with == to detect it.
        /// </summary>
        Starting = 0,
        AddinConnected = 1,
        ProxyRepoConnected = 2,
        ToolRepoPresent = 4,
        /// <summary>
        /// Disposed can be set alongside the other bits; all four set gives 15.
        /// </summary>
        Disposed = 8,
    }

    public interface IEAEventWrapper
    {
        event System.EventHandler<System.EventArgs> AddinReadyForUse;

        event System.EventHandler<System.EventArgs> AddinRepositoryConnected;

        event System.EventHandler<ProxyStateChangedEventArgs> ProxyStateChanged;

        /// <summary>
        /// Takes ContextItemResultEventArgs, while its Async twin below takes ContextItemEventArgs.
        /// </summary>
        event System.EventHandler<ContextItemResultEventArgs> ContextItemChanged;

        event System.EventHandler<ContextItemEventArgs> ContextItemChangedAsync;

        event System.EventHandler<ContextItemResultEventArgs> ContextItemDoubleClicked;

        event System.EventHandler<ContextItemEventArgs> ContextItemDoubleClickedAsync;

        event System.EventHandler<ContextItemResultEventArgs> NotifyContextItemModified;

        event System.EventHandler<ContextItemEventArgs> NotifyContextItemModifiedAsync;

        /// <summary>
        /// Only connect pairs ConnectResultEventArgs with a plain EventArgs Async twin; Disconnect
        /// and its twin both use EventArgs.
        /// </summary>
        event System.EventHandler<ConnectResultEventArgs> Connect;

        event System.EventHandler<System.EventArgs> ConnectAsync;

        event System.EventHandler<System.EventArgs> Disconnect;

        event System.EventHandler<System.EventArgs> DisconnectAsync;

        event System.EventHandler<MenuItemResultEventArgs> GetMenuItems;

        event System.EventHandler<MenuStateResultEventArgs> GetMenuState;

        event System.EventHandler<RibbonCategoryResultEventArgs> GetRibbonCategory;

        event System.EventHandler<MenuClickEventArgs> MenuClick;

        event System.EventHandler<MenuClickEventArgs> MenuClickAsync;

        event System.EventHandler<OutputItemEventArgs> OutputItemClicked;

        event System.EventHandler<OutputItemEventArgs> OutputItemClickedAsync;

        event System.EventHandler<OutputItemEventArgs> OutputItemDoubleClicked;

        event System.EventHandler<OutputItemEventArgs> OutputItemDoubleClickedAsync;

        event System.EventHandler<System.EventArgs> FileClose;

        event System.EventHandler<System.EventArgs> FileCloseAsync;

        event System.EventHandler<System.EventArgs> FileNew;

        event System.EventHandler<System.EventArgs> FileNewAsync;

        event System.EventHandler<System.EventArgs> FileOpen;

        event System.EventHandler<System.EventArgs> FileOpenAsync;

        event System.EventHandler<DiagramEventArgs> PostCloseDiagram;

        event System.EventHandler<DiagramEventArgs> PostCloseDiagramAsync;

        event System.EventHandler<System.EventArgs> PostInitialized;

        event System.EventHandler<System.EventArgs> PostInitializedAsync;

        event System.EventHandler<DiagramEventArgs> PostOpenDiagram;

        event System.EventHandler<DiagramEventArgs> PostOpenDiagramAsync;

        event System.EventHandler<System.EventArgs> PreExitInstance;

        event System.EventHandler<System.EventArgs> PreExitInstanceAsync;

        MelteBex.Components.EAAddinFramework.Contracts.Types.GuidItem LastContextItem { get; }

        void RunWithDispatcher(System.Action action);
    }
}

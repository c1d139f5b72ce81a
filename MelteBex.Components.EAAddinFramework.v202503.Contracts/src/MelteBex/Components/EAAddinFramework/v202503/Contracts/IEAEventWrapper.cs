/*
 * Declares the add-in contracts. IEAEventWrapper raises .NET events for add-in and tool
 * notifications, IEAEvents lists the callback methods that carry them, and IRepository lists
 * repository queries and commands that each take at most one request object. ProxyState is a
 * bit-flag set of connection states. Most events in IEAEventWrapper are named after an IEAEvents
 * method without its EA_ or EA_On prefix, and EAEventSender implements IEAEvents by sending each
 * call as a message.
 */
using System;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts
{
    public interface IEAEventWrapper
    {
        /// <summary>
        /// The work is passed as a parameterless Action and the method returns nothing, so any
        /// result has to be captured inside the action itself.
        /// </summary>
        void RunWithDispatcher(Action action);
        GuidItem LastContextItem { get; }

        event EventHandler<EventArgs> AddinReadyForUse;
        event EventHandler<EventArgs> AddinRepositoryConnected;
        event EventHandler<ProxyStateChangedEventArgs> ProxyStateChanged;
        /// <summary>
        /// Most notifications come as a pair of a plain event and one with an Async suffix. For
        /// context items the plain event uses ContextItemResultEventArgs while the Async one uses
        /// ContextItemEventArgs, and Connect likewise pairs ConnectResultEventArgs with plain
        /// EventArgs. The file, diagram, initialization and exit pairs use the same args type on
        /// both sides.
        /// </summary>
        event EventHandler<ContextItemResultEventArgs> ContextItemChanged;
        event EventHandler<ContextItemEventArgs> ContextItemChangedAsync;
        event EventHandler<ContextItemResultEventArgs> ContextItemDoubleClicked;
        event EventHandler<ContextItemEventArgs> ContextItemDoubleClickedAsync;
        event EventHandler<ContextItemResultEventArgs> NotifyContextItemModified;
        event EventHandler<ContextItemEventArgs> NotifyContextItemModifiedAsync;
        event EventHandler<ConnectResultEventArgs> Connect;
        event EventHandler<EventArgs> ConnectAsync;
        event EventHandler<EventArgs> Disconnect;
        event EventHandler<EventArgs> DisconnectAsync;
        /// <summary>
        /// The menu and ribbon events have no Async counterpart; they correspond to the IEAEvents
        /// methods that return MenuItems, MenuState and a string.
        /// </summary>
        event EventHandler<MenuItemResultEventArgs> GetMenuItems;
        event EventHandler<MenuStateResultEventArgs> GetMenuState;
        event EventHandler<RibbonCategoryResultEventArgs> GetRibbonCategory;
        event EventHandler<MenuClickEventArgs> MenuClick;
        event EventHandler<MenuClickEventArgs> MenuClickAsync;
        event EventHandler<OutputItemEventArgs> OutputItemClicked;
        event EventHandler<OutputItemEventArgs> OutputItemClickedAsync;
        event EventHandler<OutputItemEventArgs> OutputItemDoubleClicked;
        event EventHandler<OutputItemEventArgs> OutputItemDoubleClickedAsync;
        event EventHandler<EventArgs> FileClose;
        event EventHandler<EventArgs> FileCloseAsync;
        event EventHandler<EventArgs> FileNew;
        event EventHandler<EventArgs> FileNewAsync;
        event EventHandler<EventArgs> FileOpen;
        event EventHandler<EventArgs> FileOpenAsync;
        event EventHandler<DiagramEventArgs> PostCloseDiagram;
        event EventHandler<DiagramEventArgs> PostCloseDiagramAsync;
        event EventHandler<EventArgs> PostInitialized;
        event EventHandler<EventArgs> PostInitializedAsync;
        event EventHandler<DiagramEventArgs> PostOpenDiagram;
        event EventHandler<DiagramEventArgs> PostOpenDiagramAsync;
        event EventHandler<EventArgs> PreExitInstance;
        event EventHandler<EventArgs> PreExitInstanceAsync;
    }

    /// <summary>
    /// Six methods return a value: EA_Connect, EA_GetMenuItems, EA_GetMenuState,
    /// EA_GetRibbonCategory, EA_OnContextItemDoubleClicked and EA_OnInitializeTechnologies. All
    /// others are void, and each method takes at most one argument.
    /// </summary>
    public interface IEAEvents
    {
        string EA_Connect();
        void EA_Disconnect();
        void EA_FileClose();
        void EA_FileNew();
        void EA_FileOpen();
        MenuItems EA_GetMenuItems(MenuInfo request);
        MenuState EA_GetMenuState(MenuStateInfo request);
        string EA_GetRibbonCategory();
        void EA_MenuClick(MenuInfo request);
        void EA_OnContextItemChanged(ContextItem request);
        bool EA_OnContextItemDoubleClicked(ContextItem request);
        string EA_OnInitializeTechnologies();
        void EA_OnNotifyContextItemModified(ContextItem request);
        void EA_OnOutputItemClicked(OutputItem request);
        void EA_OnOutputItemDoubleClicked(OutputItem request);
        void EA_OnPostCloseDiagram(ID request);
        void EA_OnPostInitialized();
        void EA_OnPostOpenDiagram(ID request);
        void EA_OnPreExitInstance();
        void ProxyStateUpdate(ProxyState request);
        void RepoConnection(ConnectionInfo request);
    }

    /// <summary>
    /// Lookups come in pairs, one by ID and one by Types.Guid, for elements, packages, diagrams,
    /// connectors, attributes and methods. Attribute and Guid are written as Types.Attribute and
    /// Types.Guid because the file also imports System, where System.Attribute and System.Guid
    /// would make the short names ambiguous.
    /// </summary>
    public interface IRepository
    {
        string GetConnectionString();
        string GetInstanceGUID();
        string GetProjectGUID();
        GuidCollection GetModels();
        Types.Repository.Package GetTreeSelectedPackage(AnswerOptions request);
        Diagram GetCurrentDiagram(AnswerOptions request);
        Element GetElementById(ID request);
        Element GetElementByGuid(Types.Guid request);
        Types.Repository.Package GetPackageById(ID request);
        Types.Repository.Package GetPackageByGuid(Types.Guid request);
        Diagram GetDiagramById(ID request);
        Diagram GetDiagramByGuid(Types.Guid request);
        Connector GetConnectorById(ID request);
        Connector GetConnectorByGuid(Types.Guid request);
        Types.Attribute GetAttributeById(ID request);
        Types.Attribute GetAttributeByGuid(Types.Guid request);
        Method GetMethodById(ID request);
        Method GetMethodByGuid(Types.Guid request);
        EAObject GetTreeSelectedObject(AnswerOptions request);
        EAObject GetContextItem(AnswerOptions request);
        bool OpenFile(String request);
        void CloseFile();
        void OpenDiagram(ID request);
        void CloseDiagram(ID request);
        void SaveDiagram(ID request);
        void ReloadDiagram(ID request);
        void SaveAllDiagrams();
        GuidCollection CloseAllDiagrams();
        EAObject GetObjForGuid(GuidItem request);
        EAObject GetObjForId(IdItem request);
        EAObject GetObjByGuid(Types.Guid request);
        HWnd GetEAhWnd();
        /// <summary>
        /// The Add_, Update_ and RemoveObj calls take their request types from Types.Repository.
        /// Add_New and Add_Connector return a GuidItem, while the Update_ calls and RemoveObj
        /// report a bool.
        /// </summary>
        GuidItem Add_New(Types.Repository.Add request);
        GuidItem Add_Connector(Types.Repository.AddConnector request);
        bool Update_Property(Types.Repository.PropertyUpdate request);
        bool Update_TaggedValues(Types.Repository.TaggedValuesUpdate request);
        bool Update_Parameters(Types.Repository.ParametersUpdate request);
        bool Update_Object(Types.Repository.ObjUpdate request);
        bool RemoveObj(EAObject request);
        void ReloadPackage(ID request);
        void RefreshOpenDiagrams(Boolean request);
        void ShowInProjectView(GuidItem request);
        void ClearOutput(Types.Repository.OutputTab request);
        void CreateOutputTab(Types.Repository.OutputTab request);
        void EnsureOutputVisible(Types.Repository.OutputTab request);
        void RemoveOutputTab(Types.Repository.OutputTab request);
        void WriteOutput(Types.Repository.OutputTab request);
        int GetLibraryVersion();
        String GetEAEdition();
        String GetEAEditionEx();
        bool ReloadProject();
        bool PutDiagramImageToFile(Types.Repository.DiagramImg request);
        IdCollection Diagram_GetSelectedObjects();
        Connector Diagram_GetSelectedConnector();
        bool Diagram_SetSelectedConnector(ID request);
        bool Diagram_SetSelectedObjects(IdCollection request);
    }

    /// <summary>
    /// Starting is 0, so it is the value with no bit set, and HasFlag(Starting) is true for every
    /// value. The other three are single bits that combine: AddinConnected | ProxyRepoConnected is
    /// 3, and all three together are 7.
    /// </summary>
    [Flags]
    public enum ProxyState
    {
        Starting = 0x0,
        AddinConnected = 0x1,
        ProxyRepoConnected = 0x2,
        ToolRepoPresent = 0x4
    }
}

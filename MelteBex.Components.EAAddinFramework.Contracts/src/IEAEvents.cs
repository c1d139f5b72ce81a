/*
 * Lists the calls forwarded from the add-in side. EAEventSender implements each one as a named
 * request. Five of them return a value: the double-click bool, the connect and ribbon-category
 * strings, MenuItems and MenuState. The rest return nothing.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public interface IEAEvents
    {
        void RepoConnection(ConnectionInfo request);
        /// <summary>
        /// The ProxyState passed here may carry several flags at once, for example 3 for add-in and
        /// proxy repository both connected.
        /// </summary>
        void ProxyStateUpdate(ProxyState request);
        void EA_OnContextItemChanged(ContextItem request);
        /// <summary>
        /// The bool comes back from the receiving side through EAEventSender's Request&lt;bool&gt;
        /// call.
        /// </summary>
        bool EA_OnContextItemDoubleClicked(ContextItem request);
        void EA_OnNotifyContextItemModified(ContextItem request);
        string EA_Connect();
        void EA_Disconnect();
        MenuItems EA_GetMenuItems(MenuInfo request);
        MenuState EA_GetMenuState(MenuStateInfo request);
        string EA_GetRibbonCategory();
        void EA_MenuClick(MenuInfo request);
        void EA_OnOutputItemClicked(OutputItem request);
        void EA_OnOutputItemDoubleClicked(OutputItem request);
        void EA_FileClose();
        void EA_FileNew();
        void EA_FileOpen();
        void EA_OnPostInitialized();
        void EA_OnPreExitInstance();
        void EA_OnPostCloseDiagram(ID request);
        void EA_OnPostOpenDiagram(ID request);
    }
}

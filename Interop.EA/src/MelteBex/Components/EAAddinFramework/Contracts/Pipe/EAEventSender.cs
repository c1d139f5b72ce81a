/*
 * Forwards add-in events and repository-connection notices as named requests through an
 * IMessageRequester. Every method passes its own name, taken with nameof, as the request key,
 * together with its single argument or null when it has none. Methods that return a value use the
 * generic Request<T> and hand its answer straight back to the caller. The other methods use the
 * non-generic Request. The requester and the add-in process id are fixed at construction, and no
 * method here depends on another having been called first.
 */
using MelteBex.Components.Messaging.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;

namespace MelteBex.Components.EAAddinFramework.Contracts.Pipe
{
    public class EAEventSender : AddBase, IEAEvents
    {
        /// <summary>
        /// The constructor stores the requester as given, so a null requester shows up as a
        /// NullReferenceException on the first event call rather than at construction.
        /// </summary>
        public IMessageRequester MessageRequester;
        /// <summary>
        /// Set once in the constructor and readable afterwards only through AddinProcessId.
        /// </summary>
        private readonly int addinProcessId;
        public int AddinProcessId
        {
            get
            {
                return this.addinProcessId;
            }
        }
        public EAEventSender(IMessageRequester requester, int addinProcessId)
        {
            this.addinProcessId = addinProcessId;
            this.MessageRequester = requester;
        }
        void OnConnectionIssue(object sender, ConnectionIssueEventArgs ex)
        {
        }
        public void RepoConnection(ConnectionInfo connectionInfo)
        {
            // The request key is the method name itself, so renaming this or any other method here
            // changes the string that is sent, and the receiving side must use the same name.
            this.MessageRequester.Request(nameof(RepoConnection), connectionInfo);
        }
        public void ProxyStateUpdate(ProxyState state)
        {
            this.MessageRequester.Request(nameof(ProxyStateUpdate), state);
        }
        public void EA_OnContextItemChanged(ContextItem request)
        {
            this.MessageRequester.Request(nameof(EA_OnContextItemChanged), request);
        }
        public bool EA_OnContextItemDoubleClicked(ContextItem request)
        {
            // Generic request: the receiver's answer, typed as bool, becomes this method's return
            // value.
            return this.MessageRequester.Request<bool>(nameof(EA_OnContextItemDoubleClicked), request);
        }
        public void EA_OnNotifyContextItemModified(ContextItem request)
        {
            this.MessageRequester.Request(nameof(EA_OnNotifyContextItemModified), request);
        }
        public string EA_Connect()
        {
            // No payload is sent; the key alone identifies the request, and the string reply is
            // returned unchanged.
            return this.MessageRequester.Request<string>(nameof(EA_Connect), null);
        }
        public void EA_Disconnect()
        {
            this.MessageRequester.Request(nameof(EA_Disconnect), null);
        }
        public MenuItems EA_GetMenuItems(MenuInfo request)
        {
            // The MenuInfo goes out as the payload and the typed MenuItems reply comes back as is;
            // EA_GetMenuState works the same way with its own types.
            return this.MessageRequester.Request<MenuItems>(nameof(EA_GetMenuItems), request);
        }
        public MenuState EA_GetMenuState(MenuStateInfo request)
        {
            return this.MessageRequester.Request<MenuState>(nameof(EA_GetMenuState), request);
        }
        public string EA_GetRibbonCategory()
        {
            return this.MessageRequester.Request<string>(nameof(EA_GetRibbonCategory), null);
        }
        public void EA_MenuClick(MenuInfo request)
        {
            this.MessageRequester.Request(nameof(EA_MenuClick), request);
        }
        public void EA_OnOutputItemClicked(OutputItem request)
        {
            this.MessageRequester.Request(nameof(EA_OnOutputItemClicked), request);
        }
        public void EA_OnOutputItemDoubleClicked(OutputItem request)
        {
            this.MessageRequester.Request(nameof(EA_OnOutputItemDoubleClicked), request);
        }
        public void EA_FileClose()
        {
            // The file and lifecycle notices carry no payload, so the receiver can tell them apart
            // only by their request names.
            this.MessageRequester.Request(nameof(EA_FileClose), null);
        }
        public void EA_FileNew()
        {
            this.MessageRequester.Request(nameof(EA_FileNew), null);
        }
        public void EA_FileOpen()
        {
            this.MessageRequester.Request(nameof(EA_FileOpen), null);
        }
        public void EA_OnPostInitialized()
        {
            this.MessageRequester.Request(nameof(EA_OnPostInitialized), null);
        }
        public void EA_OnPreExitInstance()
        {
            this.MessageRequester.Request(nameof(EA_OnPreExitInstance), null);
        }
        public string EA_OnInitializeTechnologies()
        {
            return this.MessageRequester.Request<string>(nameof(EA_OnInitializeTechnologies), null);
        }
        /// <summary>
        /// The diagram notices carry an ID payload, whereas the context-item events above send a
        /// ContextItem.
        /// </summary>
        public void EA_OnPostCloseDiagram(ID request)
        {
            this.MessageRequester.Request(nameof(EA_OnPostCloseDiagram), request);
        }
        public void EA_OnPostOpenDiagram(ID request)
        {
            this.MessageRequester.Request(nameof(EA_OnPostOpenDiagram), request);
        }
    }
}

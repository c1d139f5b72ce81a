/*
 * Implements IEAEvents on the sending side. Each method passes its own name, taken with nameof, as
 * the message key to IMessageRequester.Request, along with its single argument as the payload;
 * methods without an argument send null. Calls that return a value use Request<T> with their
 * return type, and the void ones use the non-generic Request. Because the key is the method name,
 * renaming a method changes the message the receiver sees.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types.Repository;
using MelteBex.Components.Messaging.v202503.Contracts;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Pipe
{
    public class EAEventSender : AddBase, IEAEvents
    {
        /// <summary>
        /// This field is public and is set here only by the constructor, with no null check, so a
        /// null requester surfaces as a NullReferenceException on the first forwarded call.
        /// </summary>
        public IMessageRequester MessageRequester;
        /// <summary>
        /// Assigned once in the constructor; the property has no setter.
        /// </summary>
        public int AddinProcessId { get; }

        public EAEventSender(IMessageRequester requester, int addinProcessId)
        {
            this.AddinProcessId = addinProcessId;

            MessageRequester = requester;
        }
        void MessageRequester_ConnectionIssue(object sender, Messaging.v202503.Contracts.ConnectionIssueEventArgs e)
        {
        }
        public void RepoConnection(ConnectionInfo connectionInfo)
        {
            // The key is RepoConnection, with no EA_ prefix, so the receiver has to handle that
            // exact name.
            MessageRequester.Request(nameof(RepoConnection), connectionInfo);
        }

        public void ProxyStateUpdate(ProxyState state)
        {
            // Combined flags such as AddinConnected | ProxyRepoConnected (3) travel as a single
            // value under the key ProxyStateUpdate.
            MessageRequester.Request(nameof(ProxyStateUpdate), state);
        }

        public void EA_OnContextItemChanged(ContextItem request)
        {
            MessageRequester.Request(nameof(EA_OnContextItemChanged), request);
        }

        public bool EA_OnContextItemDoubleClicked(ContextItem request)
        {
            // Returns whatever bool Request<bool> yields for the key
            // EA_OnContextItemDoubleClicked.
            return MessageRequester.Request<bool>(nameof(EA_OnContextItemDoubleClicked), request);
        }

        public void EA_OnNotifyContextItemModified(ContextItem request)
        {
            MessageRequester.Request(nameof(EA_OnNotifyContextItemModified), request);
        }

        public string EA_Connect()
        {
            // This callback has no argument, so the payload is null, and the string result is the
            // reply from Request<string>.
            return MessageRequester.Request<string>(nameof(EA_Connect), null);
        }

        public void EA_Disconnect()
        {
            MessageRequester.Request(nameof(EA_Disconnect), null);
        }

        public MenuItems EA_GetMenuItems(MenuInfo request)
        {
            return MessageRequester.Request<MenuItems>(nameof(EA_GetMenuItems), request);
        }

        public MenuState EA_GetMenuState(MenuStateInfo request)
        {
            return MessageRequester.Request<MenuState>(nameof(EA_GetMenuState), request);
        }

        public string EA_GetRibbonCategory()
        {
            return MessageRequester.Request<string>(nameof(EA_GetRibbonCategory), null);
        }

        public void EA_MenuClick(MenuInfo request)
        {
            MessageRequester.Request(nameof(EA_MenuClick), request);
        }

        public void EA_OnOutputItemClicked(OutputItem request)
        {
            MessageRequester.Request(nameof(EA_OnOutputItemClicked), request);
        }

        public void EA_OnOutputItemDoubleClicked(OutputItem request)
        {
            MessageRequester.Request(nameof(EA_OnOutputItemDoubleClicked), request);
        }

        public void EA_FileClose()
        {
            MessageRequester.Request(nameof(EA_FileClose), null);
        }

        public void EA_FileNew()
        {
            MessageRequester.Request(nameof(EA_FileNew), null);
        }

        public void EA_FileOpen()
        {
            MessageRequester.Request(nameof(EA_FileOpen), null);
        }

        public void EA_OnPostInitialized()
        {
            MessageRequester.Request(nameof(EA_OnPostInitialized), null);
        }

        public void EA_OnPreExitInstance()
        {
            MessageRequester.Request(nameof(EA_OnPreExitInstance), null);
        }

        public string EA_OnInitializeTechnologies()
        {
            return MessageRequester.Request<string>(nameof(EA_OnInitializeTechnologies), null);
        }

        public void EA_OnPostCloseDiagram(ID request)
        {
            MessageRequester.Request(nameof(EA_OnPostCloseDiagram), request);
        }

        public void EA_OnPostOpenDiagram(ID request)
        {
            MessageRequester.Request(nameof(EA_OnPostOpenDiagram), request);
        }
    }
}

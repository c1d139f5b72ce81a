/*
 * Implements IEAEvents by turning each call into a request on an IMessageRequester. The request
 * key is the C# method name written as a string, and the payload is the method's argument, or null
 * for parameterless calls. Methods with a result use the generic Request<T> overload and return
 * its reply unchanged; the others call the non-generic overload. The constructor stores the
 * requester and the add-in process ID. No method here reads the process ID.
 */
using MelteBex.Components.Messaging.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;
using MelteBex.Components.EAAddinFramework.Contracts.Types.Repository;


namespace MelteBex.Components.EAAddinFramework.Contracts.Pipe
{
    /// <summary>
    /// The class also derives from AddBase. Every interface member is a one-line forward, so
    /// request behaviour comes entirely from the supplied requester.
    /// </summary>
    public class EAEventSender : AddBase, IEAEvents
    {
        /// <summary>
        /// This is a public, writable field, so callers can swap the requester after construction.
        /// The constructor does not check it for null, so a null requester only fails when the
        /// first forward dereferences it.
        /// </summary>
        public IMessageRequester MessageRequester;
        public EAEventSender(IMessageRequester requester, int addinProcessId)
        {
            AddinProcessId = addinProcessId;
            MessageRequester = requester;
        }

        private void MessageRequester_ConnectionIssue(object sender, ConnectionIssueEventArgs e)
        {            
        }

        /// <summary>
        /// Get-only, and assigned once in the constructor.
        /// </summary>
        public int AddinProcessId { get; }

        public void RepoConnection(ConnectionInfo connectionInfo)
        {
            // What is sent is the string key, not the method name, so renaming the C# method
            // leaves the key unchanged. Keep the key in step with whatever handles the request.
            MessageRequester.Request("RepoConnection", connectionInfo);
        }

        public void ProxyStateUpdate(ProxyState state)
        {
            // The enum travels as one value, so a combined state such as 7 is sent in a single
            // request.
            MessageRequester.Request("ProxyStateUpdate", state);
        }
    
        public void EA_OnContextItemChanged(ContextItem request)
        {
            MessageRequester.Request("EA_OnContextItemChanged", request);
        }
    
        public bool EA_OnContextItemDoubleClicked(ContextItem request)
        {
            // The generic overload makes the reply come back typed as bool to the caller.
            return MessageRequester.Request<bool>("EA_OnContextItemDoubleClicked", request);
        }
    
        public void EA_OnNotifyContextItemModified(ContextItem request)
        {
            MessageRequester.Request("EA_OnNotifyContextItemModified", request);
        }
    
        public string EA_Connect()
        {
            // Parameterless calls send null as the payload; the string reply is returned as-is.
            return MessageRequester.Request<string>("EA_Connect", null);
        }
    
        public void EA_Disconnect()
        {
            MessageRequester.Request("EA_Disconnect", null);
        }
    
        public MenuItems EA_GetMenuItems(MenuInfo request)
        {
            // MenuInfo goes out and a MenuItems reply comes back through Request<MenuItems>.
            return MessageRequester.Request<MenuItems>("EA_GetMenuItems", request);
        }
    
        public MenuState EA_GetMenuState(MenuStateInfo request)
        {
            return MessageRequester.Request<MenuState>("EA_GetMenuState", request);
        }
    
        public string EA_GetRibbonCategory()
        {
            return MessageRequester.Request<string>("EA_GetRibbonCategory", null);
        }
    
        public void EA_MenuClick(MenuInfo request)
        {
            MessageRequester.Request("EA_MenuClick", request);
        }
    
        public void EA_OnOutputItemClicked(OutputItem request)
        {
            MessageRequester.Request("EA_OnOutputItemClicked", request);
        }
    
        public void EA_OnOutputItemDoubleClicked(OutputItem request)
        {
            MessageRequester.Request("EA_OnOutputItemDoubleClicked", request);
        }
    
        public void EA_FileClose()
        {
            MessageRequester.Request("EA_FileClose", null);
        }
    
        public void EA_FileNew()
        {
            MessageRequester.Request("EA_FileNew", null);
        }
    
        public void EA_FileOpen()
        {
            MessageRequester.Request("EA_FileOpen", null);
        }
    
        public void EA_OnPostInitialized()
        {
            MessageRequester.Request("EA_OnPostInitialized", null);
        }
    
        public void EA_OnPreExitInstance()
        {
            MessageRequester.Request("EA_OnPreExitInstance", null);
        }
    
        /// <summary>
        /// This method is not part of IEAEvents, so it is reachable only through an EAEventSender
        /// reference.
        /// </summary>
        public string EA_OnInitializeTechnologies()
        {
            return MessageRequester.Request<string>("EA_OnInitializeTechnologies", null);
        }
    
        public void EA_OnPostCloseDiagram(ID request)
        {
            // Both diagram notifications send an ID as the payload and expect no reply.
            MessageRequester.Request("EA_OnPostCloseDiagram", request);
        }
    
        public void EA_OnPostOpenDiagram(ID request)
        {
            MessageRequester.Request("EA_OnPostOpenDiagram", request);
        }
    }
}

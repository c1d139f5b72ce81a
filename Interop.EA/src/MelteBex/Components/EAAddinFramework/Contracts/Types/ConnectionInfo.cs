/*
 * Holds an address and a tool process id, both set by the caller.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class ConnectionInfo
    {
        public string Address { get; set; }
        public int ToolProcessId { get; set; }
    }
}

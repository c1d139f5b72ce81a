/*
 * Pairs an address string with the tool's process id.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class ConnectionInfo
    {
        public string Address { get; set; }

        public int ToolProcessId { get; set; }
    }
}

/*
 * Plain holder pairing an address string with a tool process id.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class ConnectionInfo {
		public string Address { get; set; }
		public int ToolProcessId { get; set; }
	}
}

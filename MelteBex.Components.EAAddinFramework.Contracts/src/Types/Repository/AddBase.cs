/*
 * Holds the name and type strings common to Add and AddConnector.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class AddBase
    {
		public string Name { get; set; }
		public string Type { get; set; }
	}
}

/*
 * Adds source and target GUIDs to the name and type inherited from AddBase.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types.Repository {
    public class AddConnector : AddBase
    {
		public string FromGuid { get; set; }
		public string ToGuid { get; set; }
	}
}

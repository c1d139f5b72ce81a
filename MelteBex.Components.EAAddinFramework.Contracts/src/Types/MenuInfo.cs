/*
 * Names a menu entry by its location, menu name and item name.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types 
{
    public class MenuInfo {
		public string Location { get; set; }
		public string MenuName { get; set; }
		public string ItemName { get; set; }
	}
}

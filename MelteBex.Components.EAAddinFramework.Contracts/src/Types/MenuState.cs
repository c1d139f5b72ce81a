/*
 * Holds two flags for a menu entry: whether it is enabled and whether it is checked.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    public class MenuState {
		public bool IsEnabled { get; set; }
		public bool IsChecked { get; set; }
	}
}

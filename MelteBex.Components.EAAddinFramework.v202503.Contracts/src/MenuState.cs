/*
 * Enabled and checked flags for one menu item.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class MenuState
    {
        public bool IsEnabled { get; set; }
        public bool IsChecked { get; set; }
    }
}

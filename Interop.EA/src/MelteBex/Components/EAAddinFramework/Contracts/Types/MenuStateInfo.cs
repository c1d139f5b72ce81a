/*
 * Names a menu item and carries its current enabled and checked flags.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class MenuStateInfo
    {
        public string Location { get; set; }
        public string MenuName { get; set; }
        public string ItemName { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsChecked { get; set; }
    }
}

/*
 * Names a menu location, the menu, and the item within it.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class MenuInfo
    {
        public string Location { get; set; }
        public string MenuName { get; set; }
        public string ItemName { get; set; }
    }
}

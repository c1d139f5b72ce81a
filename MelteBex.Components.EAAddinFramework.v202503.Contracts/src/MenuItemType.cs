/*
 * Menu item kinds; the members are unnumbered, so None is 0, RootEntry is 1 and List is 2.
 */
namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public enum MenuItemType { None, RootEntry, List }
}

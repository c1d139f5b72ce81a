/*
 * An enum with three values for menu item kinds; None, value 0, is the default.
 */
namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public enum MenuItemType
    {
        None = 0,
        RootEntry = 1,
        List = 2,
    }
}

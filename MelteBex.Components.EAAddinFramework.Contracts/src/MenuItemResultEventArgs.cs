/*
 * Adds a MenuItems Result to the menu click data. The constructor creates it empty, so handlers
 * fill it in place because Result has no setter.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts 
{
    public class MenuItemResultEventArgs : MenuClickEventArgs 
	{
        public MenuItemResultEventArgs(MenuInfo info) : base(info)
        {
            Result = new MenuItems();
        }
		public MenuItems Result { get; }
    }
}

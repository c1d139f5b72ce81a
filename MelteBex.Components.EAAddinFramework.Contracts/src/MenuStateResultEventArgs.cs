/*
 * Adds a MenuState Result seeded from the incoming state's IsEnabled and IsChecked, so a handler
 * changes only the flag it needs. Result itself cannot be replaced.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts 
{
    public class MenuStateResultEventArgs : MenuStateEventArgs 
	{
        public MenuStateResultEventArgs(MenuStateInfo state) : base(state)
        {
	        Result = new MenuState
	        {
		        IsEnabled = state.IsEnabled,
		        IsChecked = state.IsChecked
	        };
        }

        public MenuState Result { get;  } 
	}
}

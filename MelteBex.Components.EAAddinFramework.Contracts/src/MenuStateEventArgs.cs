/*
 * Event data carrying the MenuStateInfo of a menu entry, set in the constructor and read-only
 * afterwards.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts 
{
    public class MenuStateEventArgs : EventArgs 
	{
		public MenuStateEventArgs(MenuStateInfo state)
		{
			State = state;
		}
        public MenuStateInfo State { get; } 
	}
}

/*
 * Event data wrapping the MenuInfo of a clicked menu entry, passed in once and exposed read-only.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts 
{
    public class MenuClickEventArgs : EventArgs 
	{
		public MenuClickEventArgs(MenuInfo info)
		{
			Info = info;
		}

        public MenuInfo Info { get; } 

	}
}

/*
 * Event data carrying one ContextItem, set in the constructor and read-only through Item
 * afterwards.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public class ContextItemEventArgs :EventArgs
    {
		public ContextItemEventArgs(ContextItem item)
		{
			Item = item;
		}

        public ContextItem Item { get; }
    }
}

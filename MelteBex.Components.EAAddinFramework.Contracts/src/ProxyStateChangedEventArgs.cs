/*
 * Event data reporting a ProxyState value, supplied to the constructor and exposed read-only
 * through State.
 */
using System;
namespace MelteBex.Components.EAAddinFramework.Contracts 
{
    public class ProxyStateChangedEventArgs : EventArgs 
	{
        public ProxyStateChangedEventArgs(ProxyState state)
        {
            State = state;
        }
        public ProxyState State { get; }
    }
}

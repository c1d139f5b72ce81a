/*
 * Event data with a single settable string Result for handlers to fill in.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public class TechnologyEventArgs : EventArgs
    {
        public string Result { get; set; }
    }
}

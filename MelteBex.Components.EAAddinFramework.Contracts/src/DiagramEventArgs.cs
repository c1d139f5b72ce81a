/*
 * Event data holding a single diagram id, set once in the constructor and read-only afterwards.
 */
using System;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public class DiagramEventArgs : EventArgs
    {
        public DiagramEventArgs(int diagramId)
        {
            DiagramId = diagramId;
        }
        public int DiagramId { get; }
    }
}

/*
 * Extends the context item event data with a settable boolean Result, which stays false until a
 * handler assigns it.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public class ContextItemResultEventArgs : ContextItemEventArgs
    {
        public ContextItemResultEventArgs(ContextItem item) : base(item)
        {
        }

        public bool Result { get; set; }
    }
}

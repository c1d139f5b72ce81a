/*
 * Carries one OutputItem, set once in the constructor. Unlike the other event data classes, it
 * does not derive from EventArgs.
 */
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts {
    public class OutputItemEventArgs {
		public OutputItemEventArgs(OutputItem item)
		{
			Item = item;
		}

		public OutputItem Item { get; }
	}
}

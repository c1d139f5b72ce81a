/*
 * Bit flags for license types; values combine, e.g. Eval | Demo equals 6.
 */
using System;

namespace MelteBex.Components.Licensing.RLM
{
	[Flags]
	public enum Type
	{
		None = 0,
		Beta = 0b0001,
		Eval = 0b0010,
		Demo = 0b0100,
		Subscription = 0b1000,
	}
}

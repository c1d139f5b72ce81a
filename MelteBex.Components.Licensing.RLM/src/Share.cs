/*
 * Bit flags for license sharing; values combine, e.g. User | Host equals 3.
 */
using System;

namespace MelteBex.Components.Licensing.RLM
{
	[Flags]
	public enum Share
	{
		None = 0,
		User = 0b0001,
		Host = 0b0010,
		ISV = 0b0100,
	}
}

/*
 * Lists the color modes for ChartSeriesClass.SetColorMode, with implicit values from SINGLE 0 to
 * SERIES 4.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("453542E2-3A7C-4D00-99A8-23757020EC3A")]
	public enum ChartColorMode
	{
		chartColorModeSINGLE,
		chartColorModeMULTIPLE,
		chartColorModePALETTE,
		chartColorModeCUSTOM,
		chartColorModeSERIES,
	}
}

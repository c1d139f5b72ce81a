/*
 * Lists the level range modes for ChartSeriesClass.SetLevelRangeMode, with implicit values 0, 1
 * and 2 in the order declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("CD0A8A5E-54E2-4F4D-8D2A-453209B21366")]
	public enum ChartLevelRangeMode
	{
		chartLevelRangeModeMINMAX_SERIES,
		chartLevelRangeModeMINMAX_Y_AXIS,
		chartLevelRangeModeCUSTOM,
	}
}

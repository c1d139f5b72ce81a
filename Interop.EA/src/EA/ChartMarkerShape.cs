/*
 * Lists the marker shapes for ChartClass.ShowDataMarkers, valued from CIRCLE 0 to RHOMBUS 3.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("BDEC27A7-98B7-4FFB-8FD4-C7CA0D6D854C")]
	public enum ChartMarkerShape
	{
		chartMS_CIRCLE,
		chartMS_TRIANGLE,
		chartMS_RECTANGLE,
		chartMS_RHOMBUS,
	}
}

/*
 * Lists the frame styles for ChartSeriesClass.SetFrameStyle, implicitly valued from NONE 0 to
 * CONTOUR_MESH 3.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("684603F3-7CDC-47C2-8D7B-D6A7CD31D9EB")]
	public enum ChartFrameStyle
	{
		chartFrameStyleNONE,
		chartFrameStyleMESH,
		chartFrameStyleCONTOUR,
		chartFrameStyleCONTOUR_MESH,
	}
}

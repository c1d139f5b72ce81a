/*
 * Lists the outline dash patterns for ChartFormatSeriesClass.SetSeriesOutlineDashStyle, numbered
 * implicitly from SOLID 0 to CUSTOM 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("4EA4E32C-7ED7-47CA-9CE3-D9CB0C8D5C88")]
	public enum ChartDashStyle
	{
		chartDashStyleSOLID,
		chartDashStyleDASH,
		chartDashStyleDOT,
		chartDashStyleDASH_DOT,
		chartDashStyleDASH_DOT_DOT,
		chartDashStyleCUSTOM,
	}
}

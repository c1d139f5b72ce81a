/*
 * Lists the curve styles taken by SetCurveType on both ChartClass and ChartFormatSeriesClass,
 * numbered from NO_LINE 0 to REVERSED_STEP 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("5039AB97-C35F-48D4-ACD7-B88B3FB63AF2")]
	public enum ChartCurveType
	{
		chartCurveTypeNO_LINE,
		chartCurveTypeLINE,
		chartCurveTypeSPLINE,
		chartCurveTypeSPLINE_HERMITE,
		chartCurveTypeSTEP,
		chartCurveTypeREVERSED_STEP,
	}
}

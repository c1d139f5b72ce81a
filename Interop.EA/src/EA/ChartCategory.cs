/*
 * Lists the chart kinds passed to ChartClass.CreateSeriesEx and SetChartType. The members have no
 * explicit values, so each one is its position, from chartDefault 0 to chartBar3DSmart 29, and
 * that number is what crosses to the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("6DEE6423-C154-4134-A306-55CC3B75FEEF")]
	public enum ChartCategory
	{
		chartDefault,
		chartLine,
		chartPie,
		chartPie3D,
		chartPyramid,
		chartPyramid3D,
		chartFunnel,
		chartFunnel3D,
		chartColumn,
		chartBar,
		chartHistogram,
		chartArea,
		chartStock,
		chartBubble,
		chartLongData,
		chartHistoricalLine,
		chartPolar,
		chartDoughnut,
		chartDoughnut3D,
		chartTorus3D,
		chartTernary,
		chartColumn3D,
		chartBar3D,
		chartLine3D,
		chartArea3D,
		chartSurface3D,
		chartDoughnutNested,
		chartBoxPlot,
		chartBarSmart,
		chartBar3DSmart,
	}
}

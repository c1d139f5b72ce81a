/*
 * Wraps the series formatting object that ChartSeriesClass.GetSeriesFormat returns. Its three
 * dispatch calls set the outline dash from ChartDashStyle, the line width as an int, and the curve
 * type from ChartCurveType. This SetCurveType is a separate dispatch member from
 * ChartClass.SetCurveType.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B8240C94-F844-45C9-B92E-ECFEAE689874")]
	[ComImport]
	public class ChartFormatSeriesClass : ChartFormatSeries, IDualChartFormatSeries
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetSeriesOutlineDashStyle([In] ChartDashStyle dashStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void SetSeriesLineWidth([In] int Width);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void SetCurveType([In] ChartCurveType curveType);
	}
}

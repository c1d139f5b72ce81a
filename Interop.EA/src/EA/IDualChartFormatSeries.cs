/*
 * Declares a dual COM interface for formatting a chart series: outline dash style, line width and
 * curve type. SetCurveType takes the same ChartCurveType enum as IDualChart.SetCurveType, though
 * the two sit at different DispIds (3 here, 12 there).
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("CF132D5A-B397-40D3-840A-485B6EFB295C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChartFormatSeries
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void SetSeriesOutlineDashStyle(
            [In] ChartDashStyle dashStyle);
		
        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void SetSeriesLineWidth(
            [In] int Width);

        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetCurveType(
            [In] ChartCurveType curveType);
	}
}

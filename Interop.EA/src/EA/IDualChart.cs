/*
 * Declares the dual COM interface of a chart. Callers create or fetch series, add data points by
 * category or by Y, X and Z values, set chart type, curve, markers, labels and axes, and call
 * Redraw. Related objects such as ChartSeries, ChartAxis, ChartDiagram3D and ChartDataLabelOptions
 * come back as COM interface wrappers and are configured through their own interfaces. Members map
 * to vtable slots in declaration order, and late-bound callers reach them by DispIds 10 through
 * 29, which follow that same order.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("8CE7A768-988B-45EB-9BF1-39BA86F7DF68")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChart
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries CreateSeries(
            [In][MarshalAs(UnmanagedType.BStr)] string SeriesName);

        /// <summary>
        /// Extends CreateSeries with a colour passed as a plain int and the ChartType and
        /// ChartCategory to use for the new series.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries CreateSeriesEx(
            [In][MarshalAs(UnmanagedType.BStr)] string Name, 
			[In] int chColor, 
			[In] ChartType chType, 
			[In] ChartCategory chCategory);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetCurveType(
            [In] ChartCurveType curveType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SetChartType(
            [In] ChartCategory Category, 
			[In] ChartType ChartType, 
			[In] bool bRedraw, 
			[In] bool bResetAxisRange);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ShowDataMarkers(
            [In] bool bShow, 
			[In] int nSize, 
			[In] ChartMarkerShape markerShape);

        /// <summary>
        /// dblAngle is the only parameter here without [In]; for a by-value double this makes no
        /// marshaling difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void ShowDataLabels(
            [In] bool bShow, 
			[In] bool bDrawBorder, 
			[In] bool bDropLineToMarker, 
			double dblAngle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void SetThemeOpacity(
            [In] int opacity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void Redraw();

        /// <summary>
        /// nSeries picks the target series by index; the int returned comes straight from the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        int AddChartDataYY1(
            [In][MarshalAs(UnmanagedType.BStr)] string CategoryName, 
			[In] double Y, 
			[In] double Y1,
            [In] int nSeries);
			
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
         int AddChartDataYXZ(
            [In] double Y, 
			[In] double X, 
			[In] double Z,
            [In] int nSeries);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartDiagram3D GetDiagram3D();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartAxis GetChartAxis(
            [In] ChartAxisType axis);

        /// <summary>
        /// GetSeriesCount and GetSeries together let a caller walk the existing series by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        int GetSeriesCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartSeries GetSeries(
            [In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void ShowAxisIntervalInterlacing(
            [In] int axis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void SetSeriesShadow(
            [In] bool bShadow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void ShowAxis(
            [In] int AxisIndex, 
			[In] bool bShow, 
			[In] bool bForceShow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void EnableResizeAxes(
            [In] bool bCanResize);
			
		/// <summary>
		/// nSeries is optional and defaults to 0, so a call that gives only a category and a Y
		/// value adds the point to series index 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void AddChartData(
            [In][MarshalAs(UnmanagedType.BStr)] string CategoryName, 
			[In] double Y, 
			[In] [Optional][DefaultParameterValue(0)] int nSeries);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartDataLabelOptions GetDataLabelOptions();
    }
}

/*
 * Exposes a native chart object to .NET through COM. Each member is an extern declaration, and the
 * runtime dispatches the call by its DispId, so no managed logic runs here. Series are made with
 * CreateSeries or CreateSeriesEx, or fetched with GetSeries. Values go in through AddChartData,
 * AddChartDataYY1 or AddChartDataYXZ, each of which names a target series by an int. Axes, the 3D
 * diagram and the data label options come back as further wrapper interfaces from this namespace.
 * SetChartType takes its own redraw flag, and Redraw is a separate call.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("95C5424F-B712-4C04-BB20-7E2235275838")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ChartClass : Chart, IDualChart
	{
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartSeries CreateSeries([In][MarshalAs(UnmanagedType.BStr)] string SeriesName);

		/// <summary>
		/// chColor is a plain int, not a color type. The two enum arguments reach the native side
		/// as their integer values, for example chartBar is sent as 9.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartSeries CreateSeriesEx([In][MarshalAs(UnmanagedType.BStr)] string Name, [In] int chColor, [In] ChartType chType, [In] ChartCategory chCategory);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void SetCurveType([In] ChartCurveType curveType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void SetChartType([In] ChartCategory Category, [In] ChartType ChartType, [In] bool bRedraw, [In] bool bResetAxisRange);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void ShowDataMarkers([In] bool bShow, [In] int nSize, [In] ChartMarkerShape markerShape);

		/// <summary>
		/// dblAngle has no [In] attribute, but a double passed by value only travels inward anyway.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowDataLabels([In] bool bShow, [In] bool bDrawBorder, [In] bool bDropLineToMarker, double dblAngle);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetThemeOpacity([In] int opacity);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Redraw();

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddChartDataYY1([In] [MarshalAs(UnmanagedType.BStr)] string CategoryName, [In] double Y, [In] double Y1, [In] int nSeries);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddChartDataYXZ([In] double Y, [In] double X, [In] double Z, [In] int nSeries);

		/// <summary>
		/// The 3D diagram, the axes and the series come back as interface references that wrap
		/// native objects. They are not managed copies.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartDiagram3D GetDiagram3D();

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartAxis GetChartAxis([In] ChartAxisType axis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern int GetSeriesCount();

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartSeries GetSeries([In] int index);

		/// <summary>
		/// ShowAxisIntervalInterlacing and ShowAxis take a raw int for the axis, while GetChartAxis
		/// takes the ChartAxisType enum. Passing an enum value to the first two needs an explicit
		/// cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void ShowAxisIntervalInterlacing([In] int axis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void SetSeriesShadow([In] bool bShadow);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void ShowAxis([In] int AxisIndex, [In] bool bShow, [In] bool bForceShow);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableResizeAxes([In] bool bCanResize);

		/// <summary>
		/// The default of 0 for nSeries lets C# callers leave it out. AddChartData("A", 5.0) then
		/// sends series index 0.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddChartData([In] [MarshalAs(UnmanagedType.BStr)] string CategoryName, [In] double Y, [In] int nSeries = 0);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(29)]
		public virtual extern ChartDataLabelOptions GetDataLabelOptions();
	}
}

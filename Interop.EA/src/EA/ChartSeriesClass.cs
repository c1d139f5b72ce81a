/*
 * Wraps one native chart series, which comes from ChartClass.CreateSeries, CreateSeriesEx or
 * GetSeries. Every member is forwarded to the native object by its DispId. Data can enter in
 * several ways: AddDataPoint takes Y, AddDataPoint2 takes Y and X, AddDataPoint3 takes a category
 * and Y, AddStockData takes open, high, low and close rows, and AddBoxPlotData takes box plot
 * statistics. GetDataPointCount and GetDataPointValue read points back as ChartDataValue wrappers.
 * The remaining setters change appearance, and GetSeriesFormat returns a ChartFormatSeries for
 * line styling.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("3B1BB28E-1E78-461E-8ACB-DDBD52F0D51F")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ChartSeriesClass : ChartSeries, IDualChartSeries
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern int AddDataPoint([In] double dblY);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddDataPoint2([In] double dblY, [In] double dblX);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFrameStyle([In] ChartFrameStyle frameStyle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void SetWireFrame([In] bool bWireFrame);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SetLevelRangeMode([In] ChartLevelRangeMode mode);

		/// <summary>
		/// SetColorMapCount, SetColorMode and SetSurfaceType have no [In] attribute, but arguments
		/// passed by value still only travel inward.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void SetColorMapCount(int Count);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void SetColorMode(ChartColorMode mode);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSurfaceType(ChartSurfaceType surfaceType);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. The managed value,
		/// an array for example, is converted to a VARIANT before the native call receives it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void AddSurfaceColours([In] [MarshalAs(UnmanagedType.Struct)] object colors);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFrameColor([In] int frameColor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void SetDrawFlat([In] bool bDrawFlat);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ChartFormatSeries GetSeriesFormat();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern void CloseShape([In] bool __MIDL__IDualChartSeries0001, [In] bool __MIDL__IDualChartSeries0002);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void SetGroupID([In] int __MIDL__IDualChartSeries0003);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetGradientType([In] int __MIDL__IDualChartSeries0004);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetBarShape([In] int __MIDL__IDualChartSeries0005);

		/// <summary>
		/// Takes a point index and a component index, and returns a ChartDataValue wrapper. Read
		/// that wrapper with IsEmpty and GetValue. GetDataPointCount gives the number of points to
		/// step through.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(26)]
		public virtual extern ChartDataValue GetDataPointValue([In] int pointIndex, [In] int componentIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern int GetDataPointCount();

		/// <summary>
		/// All four prices are doubles, so the compiler cannot catch swapped arguments. Keep the
		/// order open, high, low, close. dateTime travels as a VARIANT, so a .NET DateTime becomes
		/// a VARIANT date.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void AddStockData([In] double dblOpen, [In] double dblHigh, [In] double dblLow, [In] double dblClose, [In] [MarshalAs(UnmanagedType.Struct)] object dateTime);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetStockSeriesType([In] int seriesType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern void SetRelatedAxis([In] [MarshalAs(UnmanagedType.BStr)] string axisName, [In] int nIndex);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddDataPoint3([In] [MarshalAs(UnmanagedType.BStr)] string Category, [In] double dblY);

		/// <summary>
		/// All seven statistics are doubles in the order average, min, Q1, Q2, Q3, max, notch.
		/// Average comes first, ahead of the ascending min-to-max run, so misplaced arguments still
		/// compile.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddBoxPlotData([In] double dblAverage, [In] double dblMin, [In] double dblQ1, [In] double dblQ2, [In] double dblQ3, [In] double dblMax, [In] double dblNotch);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLegendLabelContent([In] int labelMask);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDefaultFillGradientType([In] int gradientType);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnableFitDiagramArea([In] bool bFitToDiagram);
	}
}

/*
 * Wraps one native chart data value, such as the one ChartSeriesClass.GetDataPointValue returns,
 * through four dispatch calls. IsEmpty reads an empty flag and SetEmpty writes it. GetValue reads
 * a double and SetValue writes it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DECB1749-C586-4636-B98C-CF6BAD0DCF73")]
	[ComImport]
	public class ChartDataValueClass : ChartDataValue, IDualChartDataValue
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsEmpty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void SetEmpty([In] bool bEmpty);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetValue([In] double dValue);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetValue();
	}
}

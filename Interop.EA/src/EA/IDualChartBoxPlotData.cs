/*
 * Declares a dual COM interface for one box-plot value set: minimum, maximum, three quartiles,
 * average and notch, each with a getter and a setter, plus an empty flag. Every get and set goes
 * to the COM object, so values written through SetQ1 and the other setters are read back from
 * there rather than cached on the .NET side.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("2CE992A4-8336-4D28-BFD6-1DE0B4711A35")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChartBoxPlotData
    {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		bool IsEmpty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		double GetMin();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		double GetMax();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		double GetQ1();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		double GetQ2();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		double GetQ3();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		double GetAverage();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		double GetNotch();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void SetEmpty(
			[In] bool empty);

		/// <summary>
		/// Setters use DispIds 9 to 16 in the same order as IsEmpty and the getters use 1 to 8, so
		/// each setter is its getter plus 8 (GetMin is 2, SetMin is 10).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetMin(
			[In] double min);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void SetMax(
			[In] double max);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void SetQ1(
			[In] double q1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void SetQ2(
			[In] double q2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void SetQ3(
			[In] double q3);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		void SetAverage(
			[In] double average);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		void SetNotch(
			[In] double notch);
		
    }
}

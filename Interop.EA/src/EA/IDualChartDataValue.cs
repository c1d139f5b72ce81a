/*
 * Declares a dual COM interface wrapping one numeric chart value with an empty flag. This lets a
 * point be marked as having no value, separately from SetValue and GetValue.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("6925409B-8B0D-4770-B071-1E7859F7619D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChartDataValue
    {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		bool IsEmpty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void SetEmpty(
			[In] bool bEmpty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void SetValue(
			[In] double dValue);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		double GetValue();
		
    }
}

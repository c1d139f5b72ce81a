/*
 * Declares the dual COM interface for a chart axis. Calls set the fixed display range, grid lines,
 * interlacing, axis name, number or date format, display units, crossing, tick marks and label
 * type. Other calls read back the label and the identifier as strings. Split hands back another
 * ChartAxis wrapper.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("A30F7CA7-A8D4-479E-AF66-5B90FD78FB81")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChartAxis
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetFixedDisplayRange(
            [In] double X, 
			[In] double Z);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ShowMajorGridLines(
            [In] bool bShow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void EnableMajorUnitIntervalInterlacing(
            [In] bool bEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetAxisName(
            [In][MarshalAs(UnmanagedType.BStr)] string Name, 
			[In] bool bShowNameOnAxis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetDataFormat(
            [In][MarshalAs(UnmanagedType.BStr)] string fmtString, 
			[In] bool bFmtAsDate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void SetDisplayUnits(
            [In] double funits);

        /// <summary>
        /// crossType, tickMark and labelType are plain ints rather than enums, so nothing on the
        /// .NET side restricts them to valid values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SetCrossType(
            [In] int crossType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SetTickMark(
            [In] int tickMark);

        /// <summary>
        /// dblPercent, the pixel gap, bAxisAtTop and nflags pass unchanged to the COM object, which
        /// performs the split and returns the resulting axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ChartAxis Split(
            [In] double dblPercent, 
			[In] int nGapInPixels, 
			[In] bool bAxisAtTop, 
			[In] int nflags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetLabelType(
            int labelType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLabel();

        /// <summary>
        /// The identifier comes back as a BSTR string, not a System.Guid, so callers must parse it
        /// if they need a Guid value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGuid();
    }
}

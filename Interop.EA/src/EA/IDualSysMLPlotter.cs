/*
 * Declares COM calls that create plots with titles and axis ranges, feed data to a plot by its int
 * ID, remove plots, and show, hide or export them as CSV. CreatePlot returns an int, and the other
 * calls take an int PlotID. Data arrays go in as VARIANTs passed by reference.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("22F628A8-6D3A-4357-9CF3-58F26C2AEC9F")]
    public interface IDualSysMLPlotter
    {
        /// <summary>
        /// data is declared as ref object with [In], so a pointer to a VARIANT is sent to the
        /// native method.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool AddDataSet([In] int PlotID, [In, MarshalAs(UnmanagedType.Struct)] ref object data, [In, MarshalAs(UnmanagedType.BStr)] string Title, [In] double Color);
        /// <summary>
        /// The void methods report nothing on success, so a failing HRESULT reaches the caller only
        /// as a thrown exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void ShowModal();
        /// <summary>
        /// The four axis bounds go by value as doubles, in the order XMin, XMax, YMin, YMax.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        int CreatePlot([In, MarshalAs(UnmanagedType.BStr)] string PlotTitle, [In, MarshalAs(UnmanagedType.BStr)] string XTitle, [In, MarshalAs(UnmanagedType.BStr)] string YTitle, [In] double XMin, [In] double XMax, [In] double YMin, [In] double YMax);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetXData([In] int PlotID, [In, MarshalAs(UnmanagedType.Struct)] ref object data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void Hide();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool AddData([In] int PlotID, [In, MarshalAs(UnmanagedType.Struct)] ref object data, [In, MarshalAs(UnmanagedType.BStr)] string Title);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        bool RemovePlot([In] int PlotID);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void WriteCSV([In] int PlotID, [In, MarshalAs(UnmanagedType.BStr)] string Filename);
    }
}

/*
 * Declares the dispatch-only COM interface for a search window, called late-bound through
 * IDispatch by DispId. Two bool properties toggle visibility, and Selection travels as a VARIANT.
 * Methods set up layouts, columns, grouping and sorting, add rows, and read or write cells
 * addressed by row and column integers. String arguments pass as BSTRs, and each method's bool,
 * int or VARIANT result is whatever the server returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    /// <summary>
    /// ComImport and this Guid let the runtime wrap a COM object exposing this IID, and
    /// FDispatchable marks the interface as callable through IDispatch.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [Guid("8649766B-096A-48AC-8355-D77577062DA5")]
    [ComImport]
    public interface ISearchWindow
    {
        [DispId(1)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        /// <summary>
        /// As a dispatch property, a bool crosses as a VARIANT_BOOL, so the server receives the COM
        /// boolean form rather than a .NET bool.
        /// </summary>
        [DispId(2)]
        bool FiltersVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        [DispId(3)]
        bool FieldChooserVisible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        [DispId(4)]
        object Selection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(4)]
            set;
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool EnsureVisible();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool LoadLayout([In][MarshalAs(UnmanagedType.BStr)] string LayoutGUID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool NewLayout([In][MarshalAs(UnmanagedType.BStr)] string LayoutGUID);
        /// <summary>
        /// String parameters marked BStr are copied into BSTRs for the call, and the In marking
        /// means those values flow only to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        int AddColumn([In][MarshalAs(UnmanagedType.BStr)] string ColumnName, [In] int Width);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        bool GroupByColumn([In] int Column);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool SortByColumn([In] int Column);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        bool ClearGrouping();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool ClearSorting();
        /// <summary>
        /// Values is marshaled as a VARIANT, so it accepts any object the interop layer can
        /// convert, including arrays, which become SAFEARRAYs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        int AddRow([In] ObjectType ot, [In][MarshalAs(UnmanagedType.BStr)] string ElementGUID, [In] int ElementID, [In][MarshalAs(UnmanagedType.BStr)] string ClassType, [In][MarshalAs(UnmanagedType.Struct)] object Values);
        /// <summary>
        /// SetCellVariant and SetCellString address a cell by the same row and column pair. The
        /// first sends a VARIANT and the second a BSTR, so callers choose by whether the value is
        /// already a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        int SetCellVariant([In] int Row, [In] int Column, [MarshalAs(UnmanagedType.Struct)] object Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        int SetCellString([In] int Row, [In] int Column, [MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(16)]
        object GetCell([In] int Row, [In] int Column);
    }
}

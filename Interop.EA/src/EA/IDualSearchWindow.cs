/*
 * Declares COM calls for a grid that is filled and read by index. Columns are added by name and
 * width. Rows are added with an ObjectType value, an element GUID and ID, a class type and a
 * VARIANT of values. Cells are read or written by row and column. The layout, sort and group calls
 * take no row data.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("1D5D7B0F-07C2-4B94-8F7A-72BA25D8FA7C"), ComImport]
    public interface IDualSearchWindow
    {
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        bool GroupByColumn([In] int Column);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        bool LoadLayout([In, MarshalAs(UnmanagedType.BStr)] string LayoutGUID);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool SortByColumn([In] int Column);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        int SetCellString([In] int Row, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        bool ClearSorting();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool EnsureVisible();
        /// <summary>
        /// Values is marshaled as a VARIANT, so a managed string, number or array can be passed;
        /// AddRow and AddColumn return int, the same type the Row and Column parameters of the cell
        /// calls take.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        int AddRow([In] ObjectType ot, [In, MarshalAs(UnmanagedType.BStr)] string ElementGUID, [In] int ElementID, [In, MarshalAs(UnmanagedType.BStr)] string ClassType, [In, MarshalAs(UnmanagedType.Struct)] object Values);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        int AddColumn([In, MarshalAs(UnmanagedType.BStr)] string ColumnName, [In] int Width);
        /// <summary>
        /// The returned VARIANT becomes a managed object, for example a string, a boxed number, or
        /// null for an empty VARIANT, so callers must test or cast its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetCell([In] int Row, [In] int Column);
        /// <summary>
        /// SetCellVariant accepts any object that converts to a VARIANT, while SetCellString
        /// accepts only a BSTR; both return int rather than bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        int SetCellVariant([In] int Row, [In] int Column, [In, MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool ClearGrouping();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool NewLayout([In, MarshalAs(UnmanagedType.BStr)] string LayoutGUID);
    }
}

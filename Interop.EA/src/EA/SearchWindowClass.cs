/*
 * Wraps a COM grid window. Columns are added with a name and width, rows with an object type,
 * GUID, ID, class type and a VARIANT of values. Cells are read or written by row and column index.
 * Grouping, sorting and saved layouts keyed by a GUID string are further calls. All bodies forward
 * to the COM object through the runtime, and a failing HRESULT becomes an exception.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("2BCA9BAB-1842-448B-82CC-B4688192CDAA"), ComImport]
    public class SearchWindowClass : IDualSearchWindow, SearchWindow
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool EnsureVisible();

        /// <summary>
        /// DispId 0x10 is 16. The cell comes back as a VARIANT (UnmanagedType.Struct), so the
        /// managed object's runtime type follows the variant's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetCell([In] int Row, [In] int Column);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool ClearGrouping();

        /// <summary>
        /// ot passes as its underlying integer. Values crosses as a VARIANT, so a managed array
        /// inside it would marshal as a SAFEARRAY. The int result comes from COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern int AddRow([In] ObjectType ot, [In, MarshalAs(UnmanagedType.BStr)] string ElementGUID, [In] int ElementID, [In, MarshalAs(UnmanagedType.BStr)] string ClassType, [In, MarshalAs(UnmanagedType.Struct)] object Values);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GroupByColumn([In] int Column);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool NewLayout([In, MarshalAs(UnmanagedType.BStr)] string LayoutGUID);

        /// <summary>
        /// This writes one cell from any VARIANT value. SetCellString is the BSTR-only counterpart,
        /// and both return int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern int SetCellVariant([In] int Row, [In] int Column, [In, MarshalAs(UnmanagedType.Struct)] object Value);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SortByColumn([In] int Column);

        /// <summary>
        /// The name goes out as a BSTR and Width as a plain int. The int result comes straight from
        /// COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int AddColumn([In, MarshalAs(UnmanagedType.BStr)] string ColumnName, [In] int Width);

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ClearSorting();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern bool LoadLayout([In, MarshalAs(UnmanagedType.BStr)] string LayoutGUID);

        /// <summary>
        /// This takes the same row and column indices as GetCell, with the value marshalled as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern int SetCellString([In] int Row, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string Value);
    }
}

/*
 * Declares the late-bound COM dispinterface for a connector tag: its ids, text fields, and methods
 * named Update, GetLastError, GetAttribute, SetAttribute and HasAttributes. As in the other
 * interfaces here, the runtime implements each member and invokes it through IDispatch by DispId.
 * TagID and ConnectorID cross as plain ints, while Name, Value, Notes, TagGUID and FQName are
 * VARIANTs returned as object.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("005865DC-0674-442B-BFA4-6EFECD47A7CB")]
    public interface IConnectorTag
    {
        [DispId(1)]
        int TagID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        int ConnectorID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        /// <summary>
        /// PropName is sent as a VARIANT and the reply as a BSTR. The marshaller turns that BSTR
        /// into a .NET string and frees it, and a null BSTR arrives as a null string.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName);
        /// <summary>
        /// Both arguments are VARIANTs, so either may be a string, a number or null (sent as
        /// VT_EMPTY). The bool result is passed back as the server returns it.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName, [MarshalAs(UnmanagedType.Struct)] object PropValue);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool HasAttributes();
        [DispId(3)]
        object Name { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(4)]
        object Value { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(5)]
        object Notes { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(6)]
        object TagGUID { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(9)]
        ObjectType ObjectType { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// FQName uses DispId 10, after ObjectType at 9. The ids follow the server's numbering, not
        /// the order the members appear in.
        /// </summary>
        [DispId(10)]
        object FQName { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}

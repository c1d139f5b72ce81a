/*
 * Declares a late-bound COM dispinterface through which .NET code reads and writes a connector
 * constraint's fields and calls its two methods. The runtime supplies every member (ComImport with
 * InternalCall) and routes each call through IDispatch by its DispId, so callers work with an
 * object obtained from the COM server, never one created in .NET.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("FC1F3B22-4CC3-4D84-864D-E170F604389F")]
    public interface IConnectorConstraint
    {
        [DispId(1)]
        int ConnectorID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        /// <summary>
        /// Name, Type and Notes travel as VARIANTs. A .NET string set here goes across as a BSTR
        /// and null as VT_EMPTY, and the getter hands back a boxed value the caller has to cast.
        /// </summary>
        [DispId(2)]
        object Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(3)]
        object Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(4)]
        object Notes { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(7)]
        ObjectType ObjectType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}

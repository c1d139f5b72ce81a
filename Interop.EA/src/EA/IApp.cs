/*
 * Exposes a COM object to managed code through late binding: two object-valued properties, a
 * Boolean flag and two methods are all reached via IDispatch by dispatch ID, so the DispId values,
 * rather than member order, must match the COM side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA {
    [ComImport]
    [Guid("725264E9-F59D-474B-9AF8-E571C0631B71")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IApp {
        /// <summary>
        /// Getter and setter share ID 1; the property-get or property-put flag on the dispatch call
        /// tells them apart.
        /// </summary>
        [DispId(1)]
        object Repository {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(2)]
        object Project {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(3)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }

        /// <summary>
        /// Each argument is marshaled as a VARIANT that carries its own runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(4)]
        void SetLocalPath([In] [MarshalAs(UnmanagedType.Struct)] object ID, [In] [MarshalAs(UnmanagedType.Struct)] object Language, [In] [MarshalAs(UnmanagedType.Struct)] object Path);

        /// <summary>
        /// Parameters and the result travel as VARIANTs, so callers must cast the returned object
        /// themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [PreserveSig]
        [DispId(5)]
        object RunCommand(int Command, [MarshalAs(UnmanagedType.Struct)] object Parameters);
    }
}

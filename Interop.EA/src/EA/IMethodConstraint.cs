/*
 * Declares a late-bound view of a COM object with an integer MethodID, VARIANT-typed Name, Type
 * and Notes, an ObjectType, and Update and GetLastError calls. Because the interface is
 * IDispatch-only, every member is reached through IDispatch::Invoke by its DispId, so the COM
 * server must use the same numbers; declaration order does not matter.
 */
namespace EA {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid means .NET never constructs instances; a runtime-callable wrapper
    /// comes from the COM side and is cast to this interface.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("60BB64E8-BE9F-4DBC-92A3-0CDFADF59FCE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMethodConstraint {
        
        [DispId(1)]
        int MethodID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Typed as object and marshalled as VARIANT, so the getter returns whatever variant type
        /// the server supplies, and callers should convert it rather than cast blindly.
        /// </summary>
        [DispId(2)]
        object Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(3)]
        object Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(4)]
        object Notes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DispId 7 comes before Update (5) and GetLastError (6) in source, which is harmless under
        /// dispatch binding.
        /// </summary>
        [DispId(7)]
        ObjectType ObjectType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool Update();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
    }
}

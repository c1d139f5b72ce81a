/*
 * Exposes a COM tag tied to a method through late binding: integer TagID and MethodID,
 * VARIANT-typed Name, Value, Notes, TagGUID and FQName, an ObjectType, and calls to update, read
 * the last error, and get or set named attributes. Each property's getter and setter share one
 * DispId, and dispatch goes by that id, so ids 9 and 10 can sit before 7 and 8 in source without
 * effect.
 */
namespace EA {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Hidden from type-library browsers but still dispatchable; the Guid must equal the server's
    /// interface id, because a cast to this interface queries the COM object for it.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("82CD9727-5CED-4D4A-B3A0-6974ABB322D1")]
    public interface IMethodTag {
        
        /// <summary>
        /// TagID and MethodID are declared as int rather than object, so callers get a number
        /// directly with no conversion.
        /// </summary>
        [DispId(1)]
        int TagID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        [DispId(2)]
        int MethodID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            set;
        }
        
        [DispId(3)]
        object Name {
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
        object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(5)]
        object Notes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// TagGUID is an object marshalled as VARIANT, not a System.Guid, so callers receive
        /// whatever variant the server returns and must convert it themselves.
        /// </summary>
        [DispId(6)]
        object TagGUID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(9)]
        ObjectType ObjectType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }
        
        [DispId(10)]
        object FQName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool Update();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        
        /// <summary>
        /// The property name goes in as a VARIANT, but the result comes back as a BSTR, which the
        /// marshaller turns into a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName);
        
        /// <summary>
        /// Both name and value are passed as VARIANTs, so any type the marshaller can wrap may be
        /// supplied; success is reported through the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool SetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName, [MarshalAs(UnmanagedType.Struct)] object PropValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool HasAttributes();
    }
}

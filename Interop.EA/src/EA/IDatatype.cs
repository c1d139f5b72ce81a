/*
 * Declares a managed view of a COM object that is reached only through IDispatch, so each property
 * access and method call is resolved at run time by its DispId rather than by a vtable slot. The
 * object-typed properties travel as VARIANTs, DatatypeID travels as an int and ObjectType as the
 * ObjectType enum. Property values and the Update and GetLastError calls each reach the object as
 * separate dispatch calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    /// <summary>
    /// ComImport with this Guid means the runtime supplies no managed implementation: instances
    /// come from COM objects cast to this interface, and the Guid must match the interface
    /// identifier the COM side exposes.
    /// </summary>
    [Guid("2F72803F-143D-41B1-AB57-4D2911BC43A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IDatatype
    {
        /// <summary>
        /// Getter and setter share DispId 1 because a dispatch interface tells reads from writes by
        /// the invoke flags, not by the id. Changing a DispId breaks the binding, while reordering
        /// members in this source does not.
        /// </summary>
        [DispId(1)]
        object Name
        {
            // UnmanagedType.Struct marshals the value as a VARIANT, so the getter returns a boxed
            // value whose runtime type depends on what the COM object puts in the VARIANT.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter sends whatever boxed value is assigned as a VARIANT, so the COM object,
            // not this declaration, decides which types it accepts.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(2)]
        object Type
        {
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
        object Product
        {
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
        object Size
        {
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
        object MaxLen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(6)]
        object MaxPrec
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(7)]
        object MaxScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(8)]
        object DefaultLen
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(9)]
        object DefaultPrec
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(10)]
        object DefaultScale
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(11)]
        object UserDefined
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(12)]
        object HasLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(13)]
        object GenericType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Unlike the object-typed properties, DatatypeID carries no MarshalAs and is declared as
        /// int, so callers get a plain integer without unboxing.
        /// </summary>
        [DispId(14)]
        int DatatypeID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            set;
        }
        /// <summary>
        /// DispId 17 follows 14 here because 15 and 16 belong to the methods below, which shows
        /// that dispatch binding uses these numbers and not declaration order.
        /// </summary>
        [DispId(17)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            set;
        }
        /// <summary>
        /// PreserveSig is set on the two methods but not on the property accessors, so the methods
        /// and the property accessors differ in how the runtime handles the dispatch call's result.
        /// Update returns its outcome as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        bool Update();
        /// <summary>
        /// GetLastError returns a VARIANT as object, so callers should check its runtime type
        /// before casting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
    }
}

/*
 * Exposes one end of a connector to .NET as a late-bound COM dispinterface: the end's descriptive
 * properties, its tagged-value collection and two methods. The runtime implements every member and
 * dispatches it through IDispatch::Invoke using its DispId, so each getter or setter is one call
 * across the COM boundary every time it runs. Most properties carry VARIANTs and surface as
 * object. The exceptions are TaggedValues, passed as an IDispatch pointer, and ObjectType, a typed
 * enum.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    /// <summary>
    /// The Guid is the interface id COM uses to find this interface on the server object, so it
    /// must match the server's type library. TypeLibType keeps the flags marking the interface
    /// hidden and dispatchable.
    /// </summary>
    [ComImport, Guid("5FE295C2-CE9A-4ED0-994D-166945BE9524"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IConnectorEnd
    {
        /// <summary>
        /// DispIds here are out of declaration order (16 and 17 come before 1). Only the number
        /// decides which server member is invoked, so moving declarations around is harmless but
        /// changing a number is not.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();
        /// <summary>
        /// The result is marshalled from a VARIANT into a boxed object, so its .NET type depends on
        /// what the server puts in it.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        /// <summary>
        /// Each accessor repeats the property's DispId. The getter and setter of one property share
        /// it because IDispatch tells a read from a write by the invoke flags, not by a separate
        /// id.
        /// </summary>
        [DispId(1)]
        object End { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// On set, a VARIANT property accepts any value the marshaller can convert: a string
        /// becomes a BSTR, an int a VT_I4, and a null reference VT_EMPTY.
        /// </summary>
        [DispId(2)]
        object Cardinality { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(3)]
        object Visibility { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(4)]
        object Role { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(5)]
        object RoleType { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(6)]
        object RoleNote { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(7)]
        object Containment { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(8)]
        object Aggregation { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(9)]
        object Ordering { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(10)]
        object Qualifier { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(11)]
        object Constraint { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(12)]
        object IsNavigable { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(13)]
        object IsChangeable { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Unlike its neighbours, TaggedValues is marshalled as a bare IDispatch pointer. The
        /// getter yields a COM object wrapper that callers cast to a matching interface or use
        /// late-bound, and the setter only accepts an object that can expose IDispatch.
        /// </summary>
        [DispId(14)]
        object TaggedValues { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(15)]
        object Stereotype { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Because it is typed as the ObjectType enum, this property crosses as its integer value
        /// and comes back already converted, with no cast needed.
        /// </summary>
        [DispId(18)]
        ObjectType ObjectType { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// StereotypeEx (19) and Stereotype (15) are distinct dispatch members, and each access
        /// invokes only its own DispId.
        /// </summary>
        [DispId(19)]
        object StereotypeEx { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(20)]
        object Navigable { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(21)]
        object OwnedByClassifier { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(22)]
        object Derived { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(23)]
        object DerivedUnion { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(24)]
        object AllowDuplicates { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Alias at DispId 25 is the highest id declared here. A new member needs the id the
        /// server's type library assigns, not just the next free number.
        /// </summary>
        [DispId(25)]
        object Alias { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}

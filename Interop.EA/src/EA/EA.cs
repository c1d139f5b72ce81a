/*
 * Declares late-bound COM views of an external object model: schema types and their enumeration, a
 * selection, and an effort record. Each interface is bound to a server-side interface by its Guid
 * and reached through IDispatch, so every property accessor and method is invoked by its DispId
 * rather than by vtable slot. Strings cross as BSTR, and object-typed members cross either as
 * IDispatch pointers or as VARIANTs, which callers cast or convert afterwards. The interfaces hold
 * no managed state; each member call goes straight to the COM object.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid must equal the server's interface identifier, or casting a COM object to this
    /// interface fails. FHidden keeps the interface out of type browsers, and FDispatchable marks
    /// it as callable through IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("411E68BC-3C45-452C-B031-44C71225503E")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEASchemaType
    {
        /// <summary>
        /// The property and both of its accessors carry the same DispId 1. Get and set are told
        /// apart by the dispatch invoke flags, so changing one of these numbers without the others
        /// splits the property.
        /// </summary>
        [DispId(1)]
        int PropertyCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Marshalled as an interface pointer typed to IEASchemaPropEnum, unlike Parent, which
        /// comes back as plain IDispatch and must be cast by the caller.
        /// </summary>
        [DispId(2)]
        IEASchemaPropEnum Properties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(3)]
        int TypeID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        /// <summary>
        /// BStr marshalling copies the text into a managed string on get and allocates a BSTR on
        /// set; a null argument is passed as a null BSTR rather than an empty one.
        /// </summary>
        [DispId(4)]
        string GUID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(5)]
        string TypeName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(6)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// Both lookups take the name as a BSTR and return the server's text; what comes back for
        /// an unknown name is decided by the server, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFacet([MarshalAs(UnmanagedType.BStr)] string facet);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRestriction([MarshalAs(UnmanagedType.BStr)] string restriction);
        
        /// <summary>
        /// DispIds jump from 6 to 10 here; the numbers only have to match the server's, not be
        /// consecutive.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        bool IsRoot();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool IsEnumeration();
    }
    
    [ComImport()]
    [Guid("E4C0082F-44EA-46F7-BE7F-35632963BCAC")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEASchemaTypeEnum
    {
        /// <summary>
        /// GetFirst and GetNext take no index, so the enumeration position must live in the COM
        /// object, and two callers sharing one enumerator move the same position. Results arrive as
        /// IDispatch, so the caller casts each to the element interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        int GetCount();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetFirst();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetNext();
    }
    
    [ComImport()]
    [Guid("A1FB24D6-2F66-41FF-AFB8-EA7F973DEBDA")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEASelection
    {
        /// <summary>
        /// An enum crosses IDispatch as its underlying integer, so the members of ObjectType must
        /// keep the server's numeric values.
        /// </summary>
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
        
        [DispId(2)]
        string Location
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Context, List and ElementSet are all untyped IDispatch objects; the caller must cast
        /// them or use late binding to reach their members.
        /// </summary>
        [DispId(3)]
        object Context
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(4)]
        object List
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(5)]
        object ElementSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }
    
    [ComImport()]
    [Guid("7CF10C7E-19BE-4190-8318-0BEF9F8BDB68")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEffort
    {
        /// <summary>
        /// UnmanagedType.Struct on an object means a VARIANT. Name, Type and Notes therefore come
        /// back boxed with whatever variant type the server chose, so callers convert them rather
        /// than cast straight to string.
        /// </summary>
        [DispId(1)]
        object Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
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
        int Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        
        [DispId(4)]
        object Notes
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
        
        /// <summary>
        /// Update reports its outcome only as a bool in this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool Update();
        
        /// <summary>
        /// The error comes back as a VARIANT rather than a typed string, so it needs the same
        /// conversion as Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        
        [DispId(7)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }
        
        /// <summary>
        /// Time is a single-precision float, so fractional values keep about seven significant
        /// digits across the call.
        /// </summary>
        [DispId(8)]
        float Time
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }
    }
}

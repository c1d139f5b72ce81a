/*
 * Declares managed views of dispatch-only COM interfaces for grid, event-property collection,
 * event property, feature link, file and issue objects that an external COM server implements.
 * Every interface carries ComImport and its members are InternalCall, so no managed body runs.
 * Each call becomes an IDispatch invocation looked up by its DispId, which must keep matching the
 * server's numbering. Most values cross as VARIANTs and surface as object, so callers convert
 * them. Strings cross as BSTR, and object links cross as IDispatch or IUnknown pointers.
 */
namespace EA
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FHidden keeps this interface out of type-library browsers' listings. FDispatchable plus
    /// InterfaceIsIDispatch means member order here is irrelevant and only the DispId values count.
    /// </summary>
    [ComImport, Guid("F891F166-C8E1-46D0-B022-855CE55F5DD8"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IElementGrid
    {
        /// <summary>
        /// The error value arrives as a VARIANT unwrapped to object, so its runtime type decides
        /// how it can be read: a BSTR becomes a string, for example.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        /// <summary>
        /// Row and column are passed to the server unchanged. The managed side does no range
        /// checking, so what an out-of-range pair returns or throws is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetCell(int nRow, int nCol);

        /// <summary>
        /// The data argument is marshalled as a VARIANT, so a boxed int is sent as VT_I4 and a
        /// string as VT_BSTR. The server's answer comes back only as this bool.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetCell(int nRow, int nCol, [MarshalAs(UnmanagedType.Struct)] object data);

        /// <summary>
        /// The count comes straight from the server on each call, so it is read again after any
        /// change made through SetGridSize.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetRowCount();

        /// <summary>
        /// Paired with GetRowCount, this gives the bounds a caller needs before looping over
        /// GetCell.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetColumnCount();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        bool Update();

        /// <summary>
        /// Takes two ints in the same order as GetCell and SetCell, and reports its outcome only as
        /// a bool.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool SetGridSize(int nRow, int nCol);
    }

    /// <summary>
    /// DefaultMember("Get") together with DispId 0 on Get marks Get as the default member, so
    /// late-bound callers that invoke or index the collection object itself reach Get.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("08F0DEAC-EF02-4841-877D-7ED7A15175D0"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("Get")]
    public interface IEventProperties
    {
        /// <summary>
        /// DispId -4 is the standard COM enumerator identifier. Late-bound enumeration of the
        /// collection asks for this property.
        /// </summary>
        [DispId(-4)]
        object _NewEnum
        {
            // The enumerator is handed back as a raw IUnknown, so the caller must query it for an
            // enumeration interface before it can walk the items.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// The property is declared read-write, and reading it issues a fresh dispatch call each
        /// time rather than returning a cached value.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }

        /// <summary>
        /// ObjectType crosses the boundary as its underlying integer and is cast back to the enum.
        /// A value the enum does not name still arrives, unnamed.
        /// </summary>
        [DispId(2)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            set;
        }

        /// <summary>
        /// The index is sent as a VARIANT, so how a given index value is matched is up to the
        /// server. The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// EventProperty.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EventProperty Get([MarshalAs(UnmanagedType.Struct)] object index);
    }

    /// <summary>
    /// Value is the default member (DispId 0), so a late-bound read of the property object itself
    /// yields Value.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("Value"), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("0A52B3F5-FEF6-4605-9228-1DA910C10456")]
    public interface IEventProperty
    {
        /// <summary>
        /// Both directions use VARIANT, so reading and writing do not need to use the same .NET
        /// type. Unboxing with a cast to the wrong type throws InvalidCastException, so convert
        /// rather than cast.
        /// </summary>
        [DispId(0)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Name is declared as object rather than string because it travels as a VARIANT. Callers
        /// must not assume a string is returned.
        /// </summary>
        [DispId(1)]
        object Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(2)]
        object Description
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Here ObjectType uses DispId 3, whereas IEventProperties uses 2 and IFeatureLink uses 1.
        /// Each interface's DispIds are looked up separately, so identical member names do not
        /// imply identical identifiers.
        /// </summary>
        [DispId(3)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            set;
        }
    }

    /// <summary>
    /// Unlike the other interfaces, this one exposes its error text through a LastError property
    /// (DispId 9) instead of a GetLastError method.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("8B30DE0F-05FF-436B-94B3-F4921A542B54"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IFeatureLink
    {
        [DispId(1)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            set;
        }

        /// <summary>
        /// The value is typed object but marshalled as IDispatch, so callers either cast it to a
        /// matching imported interface or use late binding. A value assigned to it must expose
        /// IDispatch.
        /// </summary>
        [DispId(2)]
        object Connector
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// ElementStart and ElementEnd are both marshalled as IDispatch, so a caller needs the same
        /// cast or late binding on each end.
        /// </summary>
        [DispId(3)]
        object ElementStart
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(4)]
        object ElementEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// LinkTypeStart and LinkTypeEnd both use EnumFeatureLinkType, which crosses as its integer
        /// value just as ObjectType does.
        /// </summary>
        [DispId(5)]
        EnumFeatureLinkType LinkTypeStart
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            set;
        }

        [DispId(6)]
        EnumFeatureLinkType LinkTypeEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            set;
        }

        /// <summary>
        /// BStr marshalling converts between a .NET string and a COM BSTR in both directions, so
        /// this property needs no manual conversion, unlike the object-typed ones.
        /// </summary>
        [DispId(7)]
        string LinkGuidStart
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(8)]
        string LinkGuidEnd
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared with a setter, so the error text can be written as well as read.
        /// </summary>
        [DispId(9)]
        string LastError
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// The DispIds do not follow declaration order (Update 6, GetLastError 7, ObjectType 8). That
    /// is harmless, because dispatch resolves members by DispId rather than by position.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("6EFEF462-CCAD-49ED-9A9F-D12F765D7F87"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface IFile
    {
        [DispId(1)]
        object Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(2)]
        object Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(3)]
        object Notes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Size may carry any numeric VARIANT type. If the server sends VT_I4 it arrives as a boxed
        /// int, and (long)value would throw, while Convert.ToInt64(value) succeeds.
        /// </summary>
        [DispId(4)]
        object Size
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The runtime type follows the VARIANT type: a VT_DATE arrives as a boxed DateTime, and a
        /// VT_BSTR arrives as a string.
        /// </summary>
        [DispId(5)]
        object FileDate
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(8)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            set;
        }

        /// <summary>
        /// Only a bool comes back from this call. Any detail beyond true or false has to be read
        /// through GetLastError.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();

        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
    }

    /// <summary>
    /// FHidden and IDispatch-only, like IElementGrid and IFile. Every descriptive field here is
    /// VARIANT-typed except ElementID and ObjectType.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("93876056-8873-4B9B-9076-B4AEB6E34CF9")]
    public interface IIssue
    {
        [DispId(1)]
        object Name
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(2)]
        object Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(3)]
        object DateReported
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(4)]
        object Status
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(5)]
        object Notes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(6)]
        object Reporter
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(7)]
        object Resolver
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(8)]
        object DateResolved
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(9)]
        object Version
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(10)]
        object ResolverNotes
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// ElementID is a plain int rather than a VARIANT, so it needs no conversion or type
        /// checks.
        /// </summary>
        [DispId(11)]
        int ElementID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            set;
        }

        [DispId(12)]
        object Priority
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(13)]
        object Severity
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// DispId 16 comes after the two methods' 14 and 15, so any member added to this interface
        /// must use an identifier the server actually defines, not the next number in source order.
        /// </summary>
        [DispId(16)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            set;
        }

        /// <summary>
        /// Only a bool comes back, and GetLastError (DispId 15) is the interface's own accessor for
        /// further information.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();

        /// <summary>
        /// As in the other interfaces, the result is a VARIANT unwrapped to object, so check its
        /// runtime type before using it.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
    }
}

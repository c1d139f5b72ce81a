/*
 * Describes a model type as seen through late-bound COM: identity values (TypeID, GUID), naming
 * and classification text, a property list with its count, and two calls that return super- and
 * sub-class enumerators. Because the interface is IDispatch-only, every member is reached through
 * IDispatch by its DispId, so the get and set of each property must share that property's number.
 * GetSuperclassEnum and GetSubclassEnum use DispIds 10 and 11, as IEADualModelType does, but
 * return an untyped object marshalled as IDispatch that the caller must cast or query before use.
 */
namespace EA
{
    /// ModelType COM Interface.
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("107E4D06-AF8D-451C-BB1D-71EDF3D3CF8A")]
    public interface IEAModelType
    {
        /// The count of the number of properties in the Properties list.
        [System.Runtime.InteropServices.DispId(1)]
        int PropertyCount
        {
            // Reads the count as a plain int through DispId 1; this side of the call checks no
            // range.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 1, and nothing in this interface keeps the value in step
            // with the Properties list.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// Returns a list of model properties.
        [System.Runtime.InteropServices.DispId(2)]
        EA.IEASchemaPropEnum Properties
        {
            // Marshalled as an interface pointer, so the caller receives a wrapper around the COM
            // object's enumerator rather than a managed collection, and walks it with that
            // enumerator's own calls.
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting hands an interface pointer back to the COM object under the same DispId 2.
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// Internal identifier used by the customization to indentify this object in the model.
        [System.Runtime.InteropServices.DispId(3)]
        int TypeID
        {
            // TypeID is the int key that IEADualSchemaComposer.FindInSchema, FindInModel and
            // GetNamespacePrefixForType take, so reading it here is the way to look this type up
            // there.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 3; a mismatched number would send writes to a different
            // member of the dispatch interface.
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// GUID value identifying this object in the model.
        [System.Runtime.InteropServices.DispId(4)]
        string GUID
        {
            // Comes back as a BSTR, which the interop layer turns into a managed string.
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // On set, the managed string is marshalled to a BSTR for the duration of the call.
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Name of the type represented by this model.
        [System.Runtime.InteropServices.DispId(5)]
        string TypeName
        {
            // TypeName is the readable text for the type, while TypeID is the numeric key used by
            // the schema composer lookups.
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Written as a BSTR under DispId 5, the same number the getter uses.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Locator describing the classifier/type to export as.
        [System.Runtime.InteropServices.DispId(6)]
        string ClassifierPath
        {
            // ClassifierPath and ClassifierPathID are separate BSTR properties under DispIds 6 and
            // 7: the first describes what to export as, the second identifies the represented
            // type.
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Each string setter here carries a MarshalAs BStr on its parameter, matching the BStr
            // on the getter's return.
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Identification of the type this model represents.
        [System.Runtime.InteropServices.DispId(7)]
        string ClassifierPathID
        {
            // Read through DispId 7; a caller must not take this value and ClassifierPath as
            // interchangeable, since each has its own slot.
            [System.Runtime.InteropServices.DispId(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 7 with the getter.
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Stereotype associated with the classifier this model represents.  Not all stereotypes are legally exportable.
        [System.Runtime.InteropServices.DispId(8)]
        string Stereotype
        {
            // A value read here may name a stereotype that is not exportable, so callers that
            // export should check it before relying on it.
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Written as a BSTR under DispId 8.
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Anotation for this type.
        [System.Runtime.InteropServices.DispId(9)]
        string Annotation
        {
            // Annotation text is carried as a BSTR through DispId 9, the last property before the
            // enumerator calls at 10 and 11.
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter shares DispId 9; DispIds 10 and 11 belong to the two enumerator methods.
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// Returns an enumerator of the super-classes of this model type object.
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        object GetSuperclassEnum(EA.SearchType st);

        /// Returns an enumerator of the sub-classes of this model type object.
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        object GetSubclassEnum(EA.SearchType st);
    }
}

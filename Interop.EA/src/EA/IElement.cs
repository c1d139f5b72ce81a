/*
 * Declares a late-bound COM interface through which .NET code reads and writes values on a COM
 * object and calls its operations. The interface holds no state of its own. Each property access
 * or method call becomes an IDispatch::Invoke on the object behind the runtime callable wrapper,
 * identified by the member's DispId, so the DispIds rather than the declaration order bind these
 * names to the object's members. Plain values travel as VARIANTs exposed as object. Values
 * marshaled as IDispatch come back as wrappers around further COM objects that callers cast to a
 * concrete interface. Text results arrive as BSTRs converted to string.
 */
namespace EA {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    

    /// <summary>
    /// The Guid is the interface id the runtime asks for with QueryInterface when a COM object is
    /// cast to IElement; altering it makes such casts throw InvalidCastException.
    /// InterfaceIsIDispatch routes every call through IDispatch::Invoke instead of a vtable slot,
    /// while the TypeLibType flags record, as type-library metadata, that the interface is hidden
    /// and dispatch-based.
    /// </summary>
    [Guid("4537A8D2-3F84-48DD-BF5C-6A31EA1D0238")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IElement {
        
        /// <summary>
        /// Name is typed object because UnmanagedType.Struct marshals it as a VARIANT. Writing
        /// sends the runtime type of the assigned value: assigning "Order" passes VT_BSTR and
        /// assigning 42 passes VT_I4. Whether a non-string is accepted or coerced is up to the COM
        /// object.
        /// </summary>
        [DispId(1)]
        object Name {
            // The returned VARIANT is unpacked into a boxed .NET value: VT_EMPTY becomes null and
            // VT_BSTR becomes string. Callers that need text should test for null or use
            // Convert.ToString, which turns null into an empty string.
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // Getter and setter share DispId 1; the runtime issues a property-get Invoke for one
            // and a property-put for the other, so both stay bound to the same member. A null
            // assigned here reaches the object as VT_EMPTY.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Requirements is marshaled as IDispatch, so the getter yields a runtime callable wrapper
        /// (a System.__ComObject) rather than a typed value. Callers cast it to the interface they
        /// need, and that cast runs QueryInterface and throws InvalidCastException when the object
        /// lacks that interface. Using dynamic instead resolves member names through IDispatch at
        /// call time.
        /// </summary>
        [DispId(2)]
        object Requirements {
            // Each wrapper returned here keeps a COM reference alive until it is garbage collected
            // or passed to Marshal.ReleaseComObject. A loop that reads this property on many
            // objects therefore holds all those references until then.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // The setter passes an interface pointer: a COM object goes through as its IDispatch,
            // a managed object is exposed through a COM callable wrapper, and null is sent as a
            // null pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Constraints, Scenarios, Files, Efforts, Risks, Metrics, Issues and Tests follow the same
        /// IDispatch pattern as Requirements, and only their DispIds, 3 through 10, tell the object
        /// which member is meant. Renaming one here does not change what the object receives, but
        /// changing its DispId reads whichever member owns the new id.
        /// </summary>
        [DispId(3)]
        object Constraints {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(4)]
        object Scenarios {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(5)]
        object Files {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(6)]
        object Efforts {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(7)]
        object Risks {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(8)]
        object Metrics {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(9)]
        object Issues {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(10)]
        object Tests {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// TaggedValues (DispId 11) and TaggedValuesEx (DispId 72) are separate dispatch members
        /// with identical marshaling, so any difference in what they return lies with the COM
        /// object.
        /// </summary>
        [DispId(11)]
        object TaggedValues {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Reading Connectors twice makes two Invoke calls, because this interface caches nothing;
        /// hold the result in a local when it is used repeatedly within one operation.
        /// </summary>
        [DispId(12)]
        object Connectors {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Notes is VARIANT-typed. Convert.ToString(element.Notes) returns "" when the object sends
        /// VT_EMPTY and the text otherwise, whereas a direct (string) cast throws on any boxed
        /// value that is not a string.
        /// </summary>
        [DispId(13)]
        object Notes {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Locked arrives as object, so a (bool) unbox throws InvalidCastException if the VARIANT
        /// carried a number instead of VT_BOOL. Convert.ToBoolean accepts both, mapping boxed 0 to
        /// false and boxed -1 or 1 to true.
        /// </summary>
        [DispId(14)]
        object Locked {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Version takes whatever VARIANT the assigned value produces: assigning 1.5 sends VT_R8
        /// and assigning "1.5" sends VT_BSTR. The .NET type the caller picks therefore decides what
        /// the object is handed.
        /// </summary>
        [DispId(15)]
        object Version {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(16)]
        object Multiplicity {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// ElementGUID is not typed as System.Guid. When the VARIANT carries text,
        /// Guid.Parse(Convert.ToString(value)) converts it, accepting both the braced form and the
        /// bare 36-character form.
        /// </summary>
        [DispId(17)]
        object ElementGUID {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(18)]
        object ExtensionPoints {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(19)]
        object Tablespace {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Because both accessors of Tag are typed object, the compiler cannot reject an assignment
        /// of the wrong kind, and such a mistake only shows up in how the COM object handles the
        /// VARIANT it receives.
        /// </summary>
        [DispId(20)]
        object Tag {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Stereotype (21), StereotypeEx (80) and FQStereotype (111) are three independent dispatch
        /// members with identical VARIANT marshaling. HasStereotype is a separate method Invoke,
        /// not a read of any of them.
        /// </summary>
        [DispId(21)]
        object Stereotype {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(22)]
        object Genlinks {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Abstract and the Is* flags below (IsActive, IsLeaf, IsNew, IsSpec, IsComposite, IsRoot)
        /// are VARIANT-typed. Assigning the C# literal true sends VT_BOOL carrying -1, the
        /// VARIANT_BOOL encoding of true, and false sends 0.
        /// </summary>
        [DispId(23)]
        object Abstract {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(24)]
        object Alias {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(25)]
        object Author {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Complexity, Priority and Difficulty impose no numeric type. Convert.ToInt32 turns a
        /// boxed int, short or numeric string into an int, returns 0 for null, and throws
        /// FormatException for non-numeric text.
        /// </summary>
        [DispId(26)]
        object Complexity {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(27)]
        object Visibility {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(28)]
        object Priority {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(29)]
        object Phase {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(30)]
        object Persistence {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(31)]
        object IsActive {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(32)]
        object IsLeaf {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(33)]
        object IsNew {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(34)]
        object IsSpec {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(35)]
        object Subtype {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Type yields a VARIANT-backed object, not a System.Type. Writing element.Type == "X"
        /// compares references because the left side is object, so it is false even when the text
        /// matches; use Equals or Convert.ToString first.
        /// </summary>
        [DispId(36)]
        object Type {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// ClassfierID (DispId 37) and ClassifierID (DispId 55) are two distinct int members, and
        /// the runtime never consults the names, so code reaches whichever id it names. Both are
        /// plain ints: no unboxing is needed and a write sends VT_I4.
        /// </summary>
        [DispId(37)]
        int ClassfierID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            set;
        }
        [DispId(38)]
        object ClassifierName {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(39)]
        object ClassifierType {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// When the object returns VT_DATE, Created unboxes as DateTime. Assigning a DateTime sends
        /// VT_DATE, whose OLE date encoding has no time-zone field, so DateTimeKind is lost across
        /// the call; Modified behaves the same way.
        /// </summary>
        [DispId(40)]
        object Created {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(41)]
        object Modified {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(42)]
        object Difficulty {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(43)]
        object Genfile {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(44)]
        object Gentype {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(45)]
        object Header1 {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(46)]
        object Header2 {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// ElementID is declared int, so the runtime hands back the returned VARIANT as a plain
        /// 32-bit value. Unlike the object-typed members, there is no boxing, null or cast to deal
        /// with.
        /// </summary>
        [DispId(47)]
        int ElementID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            set;
        }
        /// <summary>
        /// PackageID, ParentID and TreePos use the same int marshaling. A write sends VT_I4, so the
        /// value is limited to the range -2147483648 to 2147483647 before it ever reaches the
        /// object.
        /// </summary>
        [DispId(48)]
        int PackageID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            set;
        }
        /// <summary>
        /// Methods (49) and MethodsEx (74), like Attributes (50) and AttributesEx (73), are
        /// separate IDispatch members; each read returns its own wrapper that needs its own cast.
        /// </summary>
        [DispId(49)]
        object Methods {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(50)]
        object Attributes {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(51)]
        object Resources {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(52)]
        object StyleEx {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(53)]
        object EventFlags {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(54)]
        object ActionFlags {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(55)]
        int ClassifierID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            set;
        }
        [DispId(56)]
        object Status {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(57)]
        int TreePos {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            set;
        }
        /// <summary>
        /// DispIds jump from 57 to 62 because 58 through 61 belong to Update, GetLastError, Refresh
        /// and SetAppearance declared below. A new member must take the id the COM object actually
        /// assigns to it, not the next free number in this list.
        /// </summary>
        [DispId(62)]
        object Elements {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(63)]
        object Diagrams {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(64)]
        int ParentID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            set;
        }
        /// <summary>
        /// ObjectType is an enum, marshaled as its underlying integer. A returned value matching no
        /// named member still arrives unchanged, so a switch over it needs a default branch, and
        /// Enum.IsDefined can vet a value before it is assigned.
        /// </summary>
        [DispId(65)]
        ObjectType ObjectType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            set;
        }
        [DispId(66)]
        object Partitions {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(67)]
        object CustomProperties {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(68)]
        object StateTransitions {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(69)]
        object EmbeddedElements {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(70)]
        object BaseClasses {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(71)]
        object Realizes {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(72)]
        object TaggedValuesEx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(73)]
        object AttributesEx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(74)]
        object MethodsEx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(75)]
        object ConstraintsEx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(76)]
        object RequirementsEx {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(80)]
        object StereotypeEx {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// PropertyType is an int (DispId 81) while PropertyTypeName is a VARIANT (DispId 106).
        /// They are written through separate Invoke calls, and this interface does nothing to keep
        /// them consistent.
        /// </summary>
        [DispId(81)]
        int PropertyType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            set;
        }
        [DispId(82)]
        object Properties {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(83)]
        object MetaType {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(87)]
        object RunState {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// CompositeDiagram is IDispatch-marshaled; if the object returns a null pointer or an
        /// empty VARIANT it reads as null, so test for null before casting.
        /// </summary>
        [DispId(91)]
        object CompositeDiagram {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(95)]
        object IsComposite {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(95)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(96)]
        int AssociationClassConnectorID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(96)]
            set;
        }
        [DispId(105)]
        object TemplateParameters {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(106)]
        object PropertyTypeName {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// IsInternalDocArtifact is a real bool, unlike the VARIANT-typed flags, so COM marshals it
        /// as VARIANT_BOOL. A returned 0 reads as false, any nonzero value including -1 reads as
        /// true, and writing true sends -1.
        /// </summary>
        [DispId(108)]
        bool IsInternalDocArtifact {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            set;
        }
        [DispId(111)]
        object FQStereotype {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(112)]
        object IsRoot {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(113)]
        object FQName {
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(117)]
        object TypeInfoProperties {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [DispId(125)]
        object FeatureLinks {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// PreserveSig together with InternalCall and MethodCodeType.Runtime marks the body as
        /// supplied by the runtime's COM interop layer. The bool is the object's VARIANT_BOOL
        /// result, and what makes it false is decided inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(58)]
        bool Update();
        
        /// <summary>
        /// GetLastError returns a VARIANT; Convert.ToString yields text for any carried type and ""
        /// for an empty result, so the value can be logged without knowing its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(59)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        
        /// <summary>
        /// Refresh returns void, so completing the call is the only signal it gives back to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(60)]
        void Refresh();
        
        /// <summary>
        /// Scope, Item and Value go as three by-value 32-bit ints marked [In], so nothing is copied
        /// back. Their meaning is defined by the COM object, and their order is the only contract
        /// visible here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61)]
        void SetAppearance([In] int Scope, [In] int Item, [In] int Value);
        
        /// <summary>
        /// The enum argument is sent as its underlying integer and the result is a VARIANT. Check
        /// its runtime type, for example result is string s, before using it, since a mistaken cast
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetRelationSet(EnumRelationSetType Type);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetStereotypeList();
        
        /// <summary>
        /// index is sent as VT_I4 and the VARIANT result is handed back boxed. Nothing on the .NET
        /// side checks whether the index is one the object supports.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object MiscData(int index);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLinkedDocument();
        
        /// <summary>
        /// Filename is a VARIANT, so a string sends VT_BSTR. Passing a FileInfo or another managed
        /// object sends a wrapped object rather than a path, so pass the text, such as
        /// info.FullName.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(85)]
        bool LoadLinkedDocument([MarshalAs(UnmanagedType.Struct)] [In] object Filename);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(86)]
        bool SaveLinkedDocument([MarshalAs(UnmanagedType.Struct)] [In] object Filename);
        
        /// <summary>
        /// ApplyUserLock, ReleaseUserLock and ApplyGroupLock are independent Invoke calls. This
        /// interface imposes no pairing or order between them; any rule that a lock be applied
        /// before it is released is up to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(92)]
        bool ApplyUserLock();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(93)]
        bool ReleaseUserLock();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(94)]
        bool ApplyGroupLock([MarshalAs(UnmanagedType.Struct)] [In] object aGroupName);
        
        /// <summary>
        /// ConnectorID is a plain [In] int sent as VT_I4, and the outcome comes back only through
        /// the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(97)]
        bool CreateAssociationClass([In] int ConnectorID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(98)]
        bool UnlinkFromAssociation();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(99)]
        bool IsAssociationClass();
        
        /// <summary>
        /// Both parameters are object, so swapping sProfile and sStereotype compiles and is sent as
        /// written. Dispatch matches arguments by position, so the order here is the order the
        /// object receives; SynchConstraints has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        bool SynchTaggedValues([MarshalAs(UnmanagedType.Struct)] [In] object sProfile, [MarshalAs(UnmanagedType.Struct)] [In] object sStereotype);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        bool SynchConstraints([MarshalAs(UnmanagedType.Struct)] [In] object sProfile, [MarshalAs(UnmanagedType.Struct)] [In] object sStereotype);
        
        /// <summary>
        /// The BSTR result is converted to string and freed by the marshaler. A null BSTR arrives
        /// as null rather than "", so test with string.IsNullOrEmpty; GetDecisionTable behaves the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBusinessRules();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        bool DeleteLinkedDocument();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(104)]
        bool SetCompositeDiagram([MarshalAs(UnmanagedType.Struct)] [In] object sGUID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(107)]
        bool HasStereotype([MarshalAs(UnmanagedType.Struct)] [In] object stereo);
        
        /// <summary>
        /// The parameter name plays no part in dispatch; only its position and VARIANT content
        /// reach the object, for both the import and export call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(109)]
        bool ImportInternalDocumentArtifact([MarshalAs(UnmanagedType.Struct)] [In] object filenamne);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(110)]
        bool ExportInternalDocumentArtifact([MarshalAs(UnmanagedType.Struct)] [In] object filenamne);
        
        /// <summary>
        /// Clone returns an IDispatch-marshaled object that must be cast before typed use. Its
        /// wrapper holds its own COM reference, independent of the wrapper it was called on.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDecisionTable();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetElementGrid();
        
        /// <summary>
        /// txCode goes as a VARIANT, nFlag as VT_I4, and the text returns as a BSTR string.
        /// GetTXAlias and GetTXNote share this exact shape, so only the DispId (118, 119 or 120)
        /// decides which value comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(118)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXName([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(119)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXAlias([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXNote([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);
        
        /// <summary>
        /// SetTXName, SetTXAlias and SetTXNote take txCode and translation positionally, both as
        /// object. A swapped pair compiles and is sent unchanged, and the void result reports
        /// nothing back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(121)]
        void SetTXName([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(122)]
        void SetTXAlias([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(123)]
        void SetTXNote([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);
        
        /// <summary>
        /// GetChart is marshaled as UnmanagedType.Interface and declared as Chart, so the result
        /// comes back already typed and needs no cast, unlike the IDispatch-marshaled results that
        /// return plain object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Chart GetChart();
    }
}

/*
 * Declares managed wrappers through which .NET code calls a COM automation library: ComImport
 * classes whose extern members the runtime forwards to a COM object, dispatch-only interfaces for
 * walking linked items and their attributes, and integer enums passed across the COM boundary.
 * None of these members has a managed body, so every call goes through the runtime's COM interop.
 * Strings cross as BSTRs and object parameters as VARIANTs. Each DispId must match the id the COM
 * object publishes, because any call made through IDispatch finds its member by that number, not
 * by name. Members that return an interface, such as the element grid, a chart or a cloned
 * element, hand back a new runtime-callable wrapper, and the caller continues by calling methods
 * on that wrapper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

// ReSharper disable once CheckNamespace
namespace EA
{
    [ComImport]
    // ReSharper disable once InconsistentNaming
    [Guid("72BF2E28-5DF4-4BD8-80D0-80C62BD9A026")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ElementClass : IDualElement, Element
    {
        /// <summary>
        /// Like each extern member of this ComImport class, Update has no managed body: the runtime
        /// forwards the call to the COM object and returns the COM method's retval as the bool. If
        /// the call's HRESULT reports failure, the runtime raises a COMException instead of
        /// returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern bool Update();

        /// <summary>
        /// BStr return marshaling makes the runtime copy the COM string into a managed string and
        /// free the BSTR, so callers never release it themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(59)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLastError();

        /// <summary>
        /// Returns nothing, but a failing HRESULT from the COM side still reaches the caller as a
        /// COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern void Refresh();

        /// <summary>
        /// The three ints are passed by value and unchanged. Nothing on the managed side limits
        /// their range, so the COM object decides which values it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void SetAppearance([In] int Scope, [In] int Item, [In] int Value);

        /// <summary>
        /// The enum is marshaled as its underlying int, so the numbering of EnumRelationSetType is
        /// exactly what the COM object receives; for example, rsParents goes across as 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetRelationSet([In] EnumRelationSetType Type);

        /// <summary>
        /// The result comes back as one string rather than a collection, so any splitting into
        /// entries is left to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetStereotypeList();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(84)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLinkedDocument();

        /// <summary>
        /// Filename crosses as a BSTR copied from the managed string, and because it is marked In,
        /// nothing is copied back after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(85)]
        public virtual extern bool LoadLinkedDocument([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern bool SaveLinkedDocument([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern bool ApplyUserLock();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern bool ReleaseUserLock();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern bool ApplyGroupLock([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aGroupName);

        /// <summary>
        /// ConnectorID is a plain int passed by value and is not checked on the managed side, so a
        /// wrong id is first noticed by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(97)]
        public virtual extern bool CreateAssociationClass([In] int ConnectorID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern bool UnlinkFromAssociation();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern bool IsAssociationClass();

        /// <summary>
        /// Both strings are in-only BSTRs, and passing null for either one marshals as a null BSTR
        /// rather than an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern bool SynchTaggedValues([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProfile, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sStereotype);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern bool SynchConstraints([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sProfile, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sStereotype);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBusinessRules();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern bool DeleteLinkedDocument();

        /// <summary>
        /// The identifier travels as text, not as a System.Guid, so its format is whatever the COM
        /// object parses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern bool SetCompositeDiagram([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sGUID);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern bool HasStereotype([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string stereo);

        /// <summary>
        /// The parameter is named filenamne here, so a C# caller using a named argument must spell
        /// it exactly that way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern bool ImportInternalDocumentArtifact([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filenamne);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern bool ExportInternalDocumentArtifact([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string filenamne);

        /// <summary>
        /// Interface return marshaling wraps the returned COM pointer in a runtime-callable wrapper
        /// typed as Element, and casting it to IDualElement goes through QueryInterface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Element Clone();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDecisionTable();

        /// <summary>
        /// The returned ElementGrid is a separate wrapper whose members are declared on
        /// ElementGridClass below, so its cells are reached through that wrapper, not through this
        /// element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ElementGrid GetElementGrid();

        /// <summary>
        /// nFlag has no In attribute, unlike txCode, but for a by-value int this makes no
        /// difference to marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(118)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTXName([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(119)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTXAlias([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(120)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTXNote([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        /// <summary>
        /// The TX setters return void, so unlike Update there is no bool to check; a failing
        /// HRESULT still surfaces as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void SetTXName([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern void SetTXAlias([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern void SetTXNote([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);

        /// <summary>
        /// Chart comes back through interface marshaling, in the same way as GetElementGrid and
        /// Clone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(124)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Chart GetChart();
    }

    /// <summary>
    /// Constructing this class with new asks COM to create the class registered under this Guid,
    /// whereas grids obtained from GetElementGrid arrive already wrapped.
    /// </summary>
    [ComImport]
    // ReSharper disable once InconsistentNaming
    [Guid("A32B0AD9-0B26-4957-8066-498C01B3B2C5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ElementGridClass : IDualElementGrid, ElementGrid
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLastError();

        /// <summary>
        /// Each cell is a VARIANT, so the returned object's runtime type depends on what the COM
        /// side stored: a VARIANT holding a BSTR arrives as a string, and one holding a 4-byte
        /// integer arrives as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetCell(int nRow, int nCol);

        /// <summary>
        /// data is converted to a VARIANT from its runtime type: a managed string becomes a BSTR,
        /// an int becomes a 4-byte integer, and null becomes an empty VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool SetCell(int nRow, int nCol, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object data);

        /// <summary>
        /// The counts come back as plain ints, and nothing on the managed side checks the indexes
        /// passed to GetCell or SetCell against them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern int GetRowCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int GetColumnCount();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool Update();

        /// <summary>
        /// Takes the size in the same order as GetCell's indexes, row first and then column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern bool SetGridSize(int nRow, int nCol);
    }

    /// <summary>
    /// Every value is explicit and they run consecutively from 0. Because enums cross COM as their
    /// int, changing any number changes what the COM object receives.
    /// </summary>
    [Guid("15826573-3356-43A6-B89F-E0C980095FEB")]
    public enum EnumFeatureLinkType
    {
        /// <summary>
        /// featureNone is 0, the value of default(EnumFeatureLinkType), so an unset field of this
        /// type reads as featureNone.
        /// </summary>
        featureNone = 0,
        featureOperation = 1,
        featureAttribute = 2,
        featureChange = 3,
        featureDefect = 4,
        featureIssue = 5,
        featureTask = 6,
        featureTest = 7,
    }

    // ReSharper disable once InconsistentNaming
    [Guid("05AE1D6D-BF0D-4174-88D6-C563CBE79316")]
    public enum EnumScenarioDiagramType
    {
        sdActivity = 0,
        sdActivityWithActivityParameter = 1,
        sdActivityWithAction = 2,
        /// <summary>
        /// The member name is sdActivityhWithActionPin exactly, and code that refers to it must use
        /// that spelling; the value sent to COM is 3.
        /// </summary>
        sdActivityhWithActionPin = 3,
        sdRuleFlow = 4,
        sdState = 5,
        sdSequence = 6,
        sdRobustness = 7,
    }

    [Guid("453C19AD-546A-4D85-80C7-CA1567447AA4")]
    public enum EnumScenarioTestType
    {
        stInternal = 0,
        stExternal = 1,
        stHorizontalTestSuite = 2,
        stVerticalTestSuite = 3,
    }

    /// <summary>
    /// Each value is written out, from 0 through 26 with no gaps, so the order of the lines does
    /// not fix the numbers, and a new member needs an unused number of its own.
    /// </summary>
    [Guid("0054F30A-8D5B-44DA-AE6D-BD5D34896440")]
    public enum EnumXMIType
    {
        xmiEADefault = 0,
        xmiRoseDefault = 1,
        xmiEA10 = 2,
        xmiEA11 = 3,
        xmiEA12 = 4,
        xmiRose10 = 5,
        xmiRose11 = 6,
        xmiRose12 = 7,
        xmiMOF13 = 8,
        xmiMOF14 = 9,
        xmiEA20 = 10,
        xmiEA21 = 11,
        xmiEA211 = 12,
        xmiEA212 = 13,
        xmiEA22 = 14,
        xmiEA23 = 15,
        xmiEA24 = 16,
        xmiEA241 = 17,
        xmiEA242 = 18,
        xmiEcore = 19,
        xmiBPMN20 = 20,
        xmiXPDL22 = 21,
        xmiEA251 = 22,
        xmiARCGIS = 23,
        xmiNative = 24,
        xmiEA2511 = 25,
        xmiNativeXEA = 26,
    }

    /// <summary>
    /// DefaultMember("Get") makes Get the default member for late-bound and VB-style callers.
    /// Implementing IEnumerable lets C# foreach walk the collection through GetEnumerator.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Get")]
    [Guid("44F06B02-9FBC-4808-8F77-5CCCF374008E")]
    public class EventPropertiesClass : _EventProperties, EventProperties, System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a collection's enumerator. The custom marshaler
        /// wraps the IEnumVARIANT that the COM object returns into an IEnumerator, so each item
        /// arrives as an object that the caller must cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is the COM default-value id, which matches the DefaultMember attribute on the
        /// class. The index is passed as a VARIANT, so any boxed value can be supplied, and the COM
        /// object decides which kinds it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern EventProperty Get([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
    }

    /// <summary>
    /// The members are separate bits, so they combine with bitwise OR: epSaveToStub |
    /// epExcludeEAExtensions gives 3, meaning both. Without a Flags attribute, ToString on 3 prints
    /// "3" rather than the two names.
    /// </summary>
    [Guid("089F4B7A-90B9-48D5-9C44-AF47A1A48C05")]
    // ReSharper disable once InconsistentNaming
    public enum ExportPackageXMIFlag
    {
        epSaveToStub = 0x1,
        epExcludeEAExtensions = 0x2,
    }

    /// <summary>
    /// Although written in hex, these are single choices, not bits: TruncateFeature is 3, the same
    /// number as ResizeObject | WrapFeature, so compare them for equality rather than testing with
    /// bitwise AND. No member is 0, so default(FeatureDisplayMode) matches none of them.
    /// </summary>
    [Guid("336F495C-9B1F-4469-BA2A-1CA1665678DD")]
    public enum FeatureDisplayMode
    {
        ResizeObject = 0x1,
        WrapFeature = 0x2,
        TruncateFeature = 0x3,
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    // ReSharper disable once InconsistentNaming
    [Guid("3CB16D21-6F33-4751-9125-C5384E562CC4")]
    public class FeatureLinkClass : IDualFeatureLink, FeatureLink
    {
        /// <summary>
        /// GetLastError uses DispId 9 here, a different id from the GetLastError members of the
        /// other wrappers (59, 1 and 7), because each class keeps its own numbering.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLastError();
    }

    [ComImport]
    // ReSharper disable once InconsistentNaming
    [Guid("41A09304-8AD5-4AEF-80A5-CAEBAEE06332")]
    [ClassInterface(ClassInterfaceType.None)]
    public class FileClass : IDualFile, File
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool Update();

        /// <summary>
        /// Id 7 names GetLastError here but SetGridSize on ElementGridClass, which works because
        /// each COM object resolves its ids only against its own members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLastError();
    }

    /// <summary>
    /// A dispatch-only interface: every call goes through IDispatch::Invoke using the DispIds, so
    /// the ids, not the member order, decide which COM member runs. FHidden keeps the type out of
    /// type-library browsers.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("733E7359-2D32-4D4A-B411-26449C81EFA8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IASTAttribute
    {
        /// <summary>
        /// Name is a VARIANT property, so reading it returns an object whose runtime type the COM
        /// side chooses, and assigning a string sends a BSTR.
        /// </summary>
        [DispId(1)]
        object Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The getter and setter share DispId 2, and Invoke tells them apart by the property-get or
        /// property-put flag, not by the id.
        /// </summary>
        [DispId(2)]
        object Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The result is typed as IDispatch, so the caller receives a plain object and must cast it
        /// to the interface it expects before calling anything on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetNext();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetPrevious();
    }

    /// <summary>
    /// Each item exposes a first attribute plus child, parent, next and previous items, all
    /// returned as IDispatch objects, so walking the structure means calling one of these and
    /// casting the result before the next step.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("48767E21-BCF0-4720-9DE6-3F3234D661B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IASTItem
    {
        [DispId(1)]
        object Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The method name is GetFristAttribute exactly; C# calls must use that spelling, while
        /// late-bound calls find it by DispId 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(2)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetFristAttribute();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(3)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetChild();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(4)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetParent();

        /// <summary>
        /// IASTAttribute also has GetNext and GetPrevious, but there they use DispIds 3 and 4, so
        /// the two interfaces cannot share ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(5)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetNext();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [DispId(6)]
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetPrevious();
    }
}

/*
 * Declares managed bindings for a COM object model: an integer enumeration of object kinds and
 * three COM-imported classes whose members have no managed body. Each method is extern with
 * InternalCall, so the runtime hands every call to the COM object behind the instance. Strings are
 * marshaled as BSTR, and object results come back as COM interface or IDispatch pointers. The
 * DispId on every member is the dispatch number that late-bound callers use, so it has to stay in
 * step with the type library. The warnings turned off here are for missing XML documentation and
 * for members that hide inherited members of the same name.
 */
#pragma warning disable CS1591
#pragma warning disable CS0108
#pragma warning disable CS0114

namespace EA
{
    /// <summary>
    /// Every value is written out explicitly, and they run without gaps from 0 to 68. They cross
    /// the COM boundary as plain integers, so renumbering a member or inserting one in the middle
    /// would make existing numbers mean different kinds. The Guid gives the enumeration a fixed
    /// identity in the type library.
    /// </summary>
    [System.Runtime.InteropServices.Guid("5E1E504C-95C7-4B14-A0F6-70329F70084A")]
    public enum ObjectType : int
    {
        /// <summary>
        /// Zero is what default(ObjectType) and any unassigned field of this type hold, so code
        /// that never sets a kind sees otNone rather than an unnamed value.
        /// </summary>
        otNone = 0,
        otProject = 1,
        otRepository = 2,
        otCollection = 3,
        otElement = 4,
        otPackage = 5,
        otModel = 6,
        otConnector = 7,
        otDiagram = 8,
        otRequirement = 9,
        otScenario = 10,
        otConstraint = 11,
        otTaggedValue = 12,
        otFile = 13,
        otEffort = 14,
        otMetric = 15,
        otIssue = 16,
        otRisk = 17,
        otTest = 18,
        otDiagramObject = 19,
        otDiagramLink = 20,
        otResource = 21,
        otConnectorEnd = 22,
        otAttribute = 23,
        otMethod = 24,
        otParameter = 25,
        otClient = 26,
        otAuthor = 27,
        otDatatype = 28,
        otStereotype = 29,
        otTask = 30,
        otTerm = 31,
        otProjectIssues = 32,
        otAttributeConstraint = 33,
        otAttributeTag = 34,
        otMethodConstraint = 35,
        otMethodTag = 36,
        otConnectorConstraint = 37,
        otConnectorTag = 38,
        otProjectResource = 39,
        otReference = 40,
        otRoleTag = 41,
        otCustomProperty = 42,
        otPartition = 43,
        otTransition = 44,
        otEventProperty = 45,
        otEventProperties = 46,
        otPropertyType = 47,
        otProperties = 48,
        otProperty = 49,
        otSwimlaneDef = 50,
        otSwimlanes = 51,
        otSwimlane = 52,
        otModelWatcher = 53,
        otScenarioStep = 54,
        otScenarioExtension = 55,
        otParamTag = 56,
        otProjectRole = 57,
        otDocumentGenerator = 58,
        otMailInterface = 59,
        otSimulation = 60,
        otTemplateBinding = 61,
        otTemplateParameter = 62,
        otSearchWindow = 63,
        otSelection = 64,
        otContext = 65,
        otTypeInfoProperties = 66,
        otTypeInfoProperty = 67,
        /// <summary>
        /// Adding a value after the highest one, 68, leaves every existing number unchanged.
        /// Integers that are not listed can still be cast to ObjectType; they simply have no name.
        /// </summary>
        otFeatureLink = 68,
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("EDCA5CBA-71BF-43E3-B48D-CDAFB12DBDF6")]
    public partial class PackageClass : IDualPackage, Package
    {
        /// <summary>
        /// PackageClass is created from its class Guid and exposes only the interfaces it lists,
        /// because ClassInterfaceType.None stops a class interface from being generated.
        /// GetLastError's BSTR result is converted to a managed string by the marshaler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern string GetLastError();

        /// <summary>
        /// The bool is the COM return value. A false result arrives as plain false, while a failing
        /// HRESULT from the COM side surfaces as a COMException, so callers have to handle both
        /// outcomes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern bool Update();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
#pragma warning disable CS1066
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern CodeObject GetCodeObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CodeID);

        /// <summary>
        /// SetCodeProject takes two BSTR inputs and returns nothing, so a rejection from the COM
        /// side can only show up as an exception. GetCodeProject has the matching pair of string
        /// out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void SetCodeProject(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GUID,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProjectType);

        /// <summary>
        /// Although its name is plural, CodeIDs crosses as one BSTR. The result is a single
        /// CodeObject interface, not a managed array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern CodeObject GetClassCodeObjects([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CodeIDs);

        /// <summary>
        /// No arguments and no result, so the only failure a managed caller can see is an exception
        /// raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern void GenerateSourceCode();

        /// <summary>
        /// The marshaler fills both out strings from BSTRs returned by the COM side. Their values
        /// can only be relied on once the call has returned without throwing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern void GetCodeProject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string GUID,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ProjectType);

        /// <summary>
        /// The signature and marshaling are identical to GetClassCodeObjects at DispId 37. Only the
        /// dispatch number differs, so which behaviour runs is decided entirely on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern CodeObject ShallowGetClassCodeObjects([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CodeIDs);

        /// <summary>
        /// The result is marshaled as IDispatch and typed as object, so its concrete interface is
        /// unknown at compile time. Callers must test or cast it, for example with is or as against
        /// this namespace's interfaces. A null pointer from the COM side arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern object FindObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DottedID);

        /// <summary>
        /// All four arguments are in-only: the three strings become BSTRs and KeepCheckedOut
        /// crosses as a COM boolean. Nothing is written back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern void VersionControlAdd(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ConfigGuid,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string XMLFile,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comment,
            [System.Runtime.InteropServices.In] bool KeepCheckedOut);

        /// <summary>
        /// No arguments and no result, so a caller learns of a failure only through a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern void VersionControlRemove();

        /// <summary>
        /// The default for Comment is the literal string "0", not an empty string or null, so
        /// leaving the argument out still sends a one-character BSTR. VersionControlCheckin and
        /// VersionControlPutLatest use the same default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern void VersionControlCheckout([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comment = @"0");

        /// <summary>
        /// Uses the same "0" default for Comment. VersionControlCheckinEx, at DispId 55, takes the
        /// comment without a default plus a bool for PreserveCrossPkgRefs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern void VersionControlCheckin([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comment = @"0");

        /// <summary>
        /// The status comes back as a raw int rather than an ObjectType or another enumeration, so
        /// its meaning depends on the encoding used by the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern int VersionControlGetStatus();

        /// <summary>
        /// The copy is returned through the Package interface rather than as PackageClass, so its
        /// members are reached through that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern Package Clone();

        /// <summary>
        /// ApplyUserLock, ReleaseUserLock and the group and recursive variants all return bool. A
        /// false result arrives without an exception, so the caller has to check it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern bool ApplyUserLock();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern bool ReleaseUserLock();

        /// <summary>
        /// aGroupName crosses as a BSTR. The recursive variant at DispId 59 takes the same name
        /// first, followed by three inclusion flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern bool ApplyGroupLock([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aGroupName);

        /// <summary>
        /// ForceImport is an in-only flag and nothing is returned, so the effect can only be seen
        /// through later reads or through a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern void VersionControlGetLatest([System.Runtime.InteropServices.In] bool ForceImport);

        /// <summary>
        /// ClearSettings crosses in one direction only, and the method returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern void VersionControlResynchPkgStatus([System.Runtime.InteropServices.In] bool ClearSettings);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern void VersionControlPutLatest([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comment = @"0");

        /// <summary>
        /// Unlike VersionControlCheckin, Comment has no default here, so both arguments must always
        /// be supplied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern void VersionControlCheckinEx(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Comment,
            [System.Runtime.InteropServices.In] bool PreserveCrossPkgRefs);

        /// <summary>
        /// Both flags are in-only and the method returns nothing, so confirming the effect means
        /// reading the state again afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern void SetReadOnly(
            [System.Runtime.InteropServices.In] bool ReadOnly,
            [System.Runtime.InteropServices.In] bool IncludeSubPkgs);

        /// <summary>
        /// The three flags are positional bools of the same type, so swapping IncludeElements,
        /// IncludeDiagrams and IncludeSubPackages still compiles. Named arguments at the call site
        /// guard against that mistake. ReleaseUserLockRecursive takes the flags in the same order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern bool ApplyUserLockRecursive(
            [System.Runtime.InteropServices.In] bool IncludeElements,
            [System.Runtime.InteropServices.In] bool IncludeDiagrams,
            [System.Runtime.InteropServices.In] bool IncludeSubPackages);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern bool ReleaseUserLockRecursive(
            [System.Runtime.InteropServices.In] bool IncludeElements,
            [System.Runtime.InteropServices.In] bool IncludeDiagrams,
            [System.Runtime.InteropServices.In] bool IncludeSubPackages);

        /// <summary>
        /// aGroupName comes first, followed by the same three flags in the same order as in
        /// ApplyUserLockRecursive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern bool ApplyGroupLockRecursive(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string aGroupName,
            [System.Runtime.InteropServices.In] bool IncludeElements,
            [System.Runtime.InteropServices.In] bool IncludeDiagrams,
            [System.Runtime.InteropServices.In] bool IncludeSubPackages);

        /// <summary>
        /// GetTXName, GetTXAlias and GetTXNote share one shape: a txCode string and an int nFlag go
        /// in, and a BSTR comes out. nFlag has no MarshalAs and crosses as a plain 32-bit integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern string GetTXName([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern string GetTXAlias([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern string GetTXNote([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode, int nFlag);

        /// <summary>
        /// SetTXName, SetTXAlias and SetTXNote take the same txCode as the getters and a
        /// translation string where the getters take the flag. They return nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern void SetTXName(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern void SetTXAlias(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern void SetTXNote(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string txCode,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string translation);
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("AB39ACD7-B68E-4C5A-BDDA-9479EB4280B5")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class ParamTagClass : IDualParamTag, ParamTag
    {
        /// <summary>
        /// ParamTagClass follows the same COM-import pattern with its own class Guid, but its
        /// dispatch numbers start over. Update is 6 here and 32 on PackageClass, and Update and
        /// GetLastError appear in the opposite order. A DispId only has meaning together with the
        /// interface it belongs to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern bool Update();

        /// <summary>
        /// As on PackageClass, the marshaler turns the BSTR result into a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern string GetLastError();

        /// <summary>
        /// The property name goes in as one BSTR, and the value comes back as a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string GetAttribute([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropName);

        /// <summary>
        /// Name and value cross as two BSTRs and the outcome is a bool, so a false result has to be
        /// checked by the caller. A failing HRESULT throws instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern bool SetAttribute(
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropName,
            [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string PropValue);

        /// <summary>
        /// Takes no input and returns its answer as a COM boolean converted to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern bool HasAttributes();
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("DB73D186-A728-43B4-96DF-71223CD513CD")]
    public partial class ParameterClass : IDualParameter, Parameter
    {

        /// <summary>
        /// ParameterClass uses the same COM-import pattern; in this class Update and GetLastError
        /// sit at DispIds 13 and 14. A false Update result comes back without an exception, as in
        /// the other two classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern bool Update();

        /// <summary>
        /// Returns its BSTR as a managed string, like GetLastError on PackageClass and
        /// ParamTagClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern string GetLastError();
    }
}

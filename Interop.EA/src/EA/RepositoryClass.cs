/*
 * Declares a COM-imported class for an unmanaged COM object that is created through the class ID
 * in its Guid attribute. Constructing it with new asks COM to create that object and returns a
 * runtime-callable wrapper around it. Every method here is a virtual extern stub marked
 * InternalCall, so none has a managed body; the runtime forwards each call to the COM object,
 * tagged with its DispId. ClassInterfaceType.None means no class interface is generated, so
 * callers use the class itself or the interfaces it lists. The MarshalAs attributes set how each
 * argument and result is converted, and a failing HRESULT from the COM side surfaces as an
 * exception rather than as a return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("67F4E0FA-46A7-4255-B084-69A9433D08C3")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class RepositoryClass : IDualRepository, Repository
    {
        /// <summary>
        /// FilePath is sent as a BSTR built for the call. The bool result comes back as a
        /// VARIANT_BOOL that the runtime maps to true or false, so a false result is a normal
        /// return and not an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern bool OpenFile([In][MarshalAs(UnmanagedType.BStr)] string FilePath);

        /// <summary>
        /// Takes no arguments and returns nothing, so the only feedback a caller can get is an
        /// exception raised from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void Exit();

        /// <summary>
        /// The result comes back as an interface pointer that the runtime wraps in an object typed
        /// as Element. A null pointer becomes a null reference, so callers must check it before
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Element GetElementByID([In] int ElementID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Package GetPackageByID([In] int PackageID);

        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the marshaler, so
        /// the caller has nothing to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLastError();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Diagram GetDiagramByID([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Reference GetReferenceList([In][MarshalAs(UnmanagedType.BStr)] string ListName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Project GetProjectInterface();

        /// <summary>
        /// All three strings go over as separate BSTRs in the declared order, FilePath, Username,
        /// Password. Because they share one type, the compiler cannot catch arguments passed in the
        /// wrong order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool OpenFile2([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In][MarshalAs(UnmanagedType.BStr)] string Username, [In][MarshalAs(UnmanagedType.BStr)] string Password);

        /// <summary>
        /// Show is passed as a plain 32-bit integer with no conversion, so any flag meaning comes
        /// entirely from the value the caller chooses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void ShowWindow([In] int Show);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Diagram GetCurrentDiagram();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Connector GetConnectorByID([In] int ConnectorID);

        /// <summary>
        /// One call yields two results: the ObjectType return value and an IDispatch pointer in
        /// Item. The runtime wraps Item as a plain object, so callers cast it to the interface they
        /// expect. That cast runs QueryInterface and throws InvalidCastException if the object does
        /// not support it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern ObjectType GetTreeSelectedItem([MarshalAs(UnmanagedType.IDispatch)] out object Item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Package GetTreeSelectedPackage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void CloseAddins();

        /// <summary>
        /// GUID is sent as text in a BSTR, not as a System.Guid, so the string reaches the COM side
        /// exactly as written, braces and letter case included.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Package GetPackageByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void AdviseElementChange([In] int ElementID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void AdviseConnectorChange([In] int ConnectorID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void OpenDiagram([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void CloseDiagram([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void ActivateDiagram([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void SaveDiagram([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void ReloadDiagram([In] int DiagramID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void CloseFile();

        /// <summary>
        /// FHidden only hides this member from type-library browsers; it can still be called.
        /// DateTime is marshaled as an OLE Automation DATE, and pNo3 is an out integer that the
        /// callee writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(36)]
        public virtual extern int __TempDebug([In] int No, [In] DateTime No2, out int pNo3);

        /// <summary>
        /// Returns only the ObjectType value with no object, unlike the DispId 22 method, which
        /// also hands back the item through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern ObjectType GetTreeSelectedItemType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTechnologyVersion([In][MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern bool IsTechnologyLoaded([In][MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern bool ImportTechnology([In][MarshalAs(UnmanagedType.BStr)] string Technology);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCounts();

        /// <summary>
        /// IDList travels as one BSTR. The second integer must still be supplied because the
        /// dispatch signature has two parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Collection GetElementSet([In][MarshalAs(UnmanagedType.BStr)] string IDList, [In] int Unused);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern bool DeleteTechnology([In][MarshalAs(UnmanagedType.BStr)] string ID);

        /// <summary>
        /// The result is marshaled as a raw IUnknown and typed as object. Callers must cast it to a
        /// concrete interface, which triggers QueryInterface, before they can use it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object AddTab([In][MarshalAs(UnmanagedType.BStr)] string TabName, [In][MarshalAs(UnmanagedType.BStr)] string ControlID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern void CreateOutputTab([In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern void RemoveOutputTab([In][MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Name, String and ID are passed in that order as BSTR, BSTR and a 32-bit integer. All are
        /// inputs only, so nothing is copied back into the caller's variables.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void WriteOutput([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string String, [In] int ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void ClearOutput([In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        public virtual extern void EnsureOutputVisible([In][MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Element GetElementByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Connector GetConnectorByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern void ShowDynamicHelp([In][MarshalAs(UnmanagedType.BStr)] string Topic);

        /// <summary>
        /// Follows the same two-result pattern as the DispId 22 method: an ObjectType return value
        /// plus an IDispatch object in the out parameter, which the caller casts before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern ObjectType GetContextItem([MarshalAs(UnmanagedType.IDispatch)] out object Item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern ObjectType GetContextItemType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void RefreshModelView([In] int PackageID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void ActivateTab([In][MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// The argument is marshaled as an IDispatch pointer. It must therefore be a COM object, or
        /// a managed object the runtime can expose through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void ShowInProjectView([In][MarshalAs(UnmanagedType.IDispatch)] object Object);

        /// <summary>
        /// Unlike the ID-based lookup at DispId 15, which returns a typed Diagram, this returns a
        /// bare IDispatch object. Callers must cast it, and a null pointer comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDiagramByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        /// <summary>
        /// The C# default of false is compiled into call sites that omit the argument. The bool
        /// itself is sent to the COM side as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentLoginUser([In] bool GetGuid = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern bool ChangeLoginUser([In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string Password);

        /// <summary>
        /// Returns only an IDispatch object with no accompanying ObjectType code, so callers must
        /// test the object's type themselves, for example with the is operator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetTreeSelectedObject();

        /// <summary>
        /// Hidden from type-library browsers but still callable. It returns nothing, so only a
        /// failing HRESULT, raised as an exception, reports a problem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void Execute([In][MarshalAs(UnmanagedType.BStr)] string SQL);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowProfileToolbox([In][MarshalAs(UnmanagedType.BStr)] string Technology, [In][MarshalAs(UnmanagedType.BStr)] string Profile, [In] bool Show);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(72)]
        public virtual extern void SetUIPerspective([In][MarshalAs(UnmanagedType.BStr)] string Perspective);

        /// <summary>
        /// options is forwarded as a raw 32-bit integer. The bool result is converted from
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern bool ActivatePerspective([In][MarshalAs(UnmanagedType.BStr)] string Perspective, [In] int options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        public virtual extern bool AddPerspective([In][MarshalAs(UnmanagedType.BStr)] string Perspective, [In] int options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern bool DeletePerspective([In][MarshalAs(UnmanagedType.BStr)] string Perspective, [In] int options);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetActivePerspective();

        /// <summary>
        /// Returns a BSTR rather than a bool, so callers get text back and must interpret it
        /// themselves rather than testing a flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string HasPerspective([In][MarshalAs(UnmanagedType.BStr)] string Perspective);

        /// <summary>
        /// CreateType is an enum, so it is passed as its underlying integer. ParentWnd is likewise
        /// a plain 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(79)]
        public virtual extern bool CreateModel([In] CreateModelType CreateType, [In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] int ParentWnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Attribute GetAttributeByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Method GetMethodByGuid([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        public virtual extern void RemoveTab([In][MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Hidden from type-library browsers. Three BSTR inputs produce one BSTR result, which is
        /// copied into a managed string and freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(85)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CustomCommand([In][MarshalAs(UnmanagedType.BStr)] string ClassName, [In][MarshalAs(UnmanagedType.BStr)] string MethodName, [In][MarshalAs(UnmanagedType.BStr)] string Parameters);

        /// <summary>
        /// Returns a raw int rather than a bool, so the integer passes through unchanged and the
        /// caller decides how to read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(86)]
        public virtual extern int IsTabOpen([In][MarshalAs(UnmanagedType.BStr)] string TabName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern bool AddDefinedSearches([In][MarshalAs(UnmanagedType.BStr)] string sXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern void ShowBrowser([In][MarshalAs(UnmanagedType.BStr)] string TabName, [In][MarshalAs(UnmanagedType.BStr)] string URL);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Collection GetElementsByQuery([In][MarshalAs(UnmanagedType.BStr)] string QueryName, [In][MarshalAs(UnmanagedType.BStr)] string SearchTerm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void RunModelSearch([In][MarshalAs(UnmanagedType.BStr)] string QueryName, [In][MarshalAs(UnmanagedType.BStr)] string SearchTerm, [In][MarshalAs(UnmanagedType.BStr)] string SearchOptions, [In][MarshalAs(UnmanagedType.BStr)] string SearchData);

        /// <summary>
        /// The SQL text goes over as a BSTR, and the whole result comes back as one managed string
        /// copied from the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SQLQuery([In][MarshalAs(UnmanagedType.BStr)] string SQL);

        /// <summary>
        /// Hidden from type-library browsers. It takes a 32-bit integer ID and returns its result
        /// as a single BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTreeXML([In] int RootPackageID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTreeXMLByGUID([In][MarshalAs(UnmanagedType.BStr)] string GUID);

        /// <summary>
        /// FullReload is passed as a VARIANT_BOOL; by-value bool parameters on these COM methods
        /// are marshaled that way by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern void RefreshOpenDiagrams([In] bool FullReload);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTreeXMLForElement([In] int ElementID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern void ImportPackageBuildScripts([In][MarshalAs(UnmanagedType.BStr)] string PackageGUID, [In][MarshalAs(UnmanagedType.BStr)] string BuildScriptXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void ExecutePackageBuildScript([In] int ScriptOptions, [In][MarshalAs(UnmanagedType.BStr)] string PackageGUID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern bool ActivateToolbox([In][MarshalAs(UnmanagedType.BStr)] string Toolbox, [In] int options);

        /// <summary>
        /// Both date arguments are marshaled as VARIANTs. A boxed DateTime becomes VT_DATE, a
        /// string becomes VT_BSTR and null becomes VT_EMPTY, so the callee sees the type tag the
        /// caller chose.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern bool SaveAuditLogs([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In][MarshalAs(UnmanagedType.Struct)] object StateDateTime, [In][MarshalAs(UnmanagedType.Struct)] object EndDateTime);

        /// <summary>
        /// Uses the same VARIANT pattern as SaveAuditLogs. The caller picks the type of each bound
        /// when boxing it, since the parameters are typed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern bool ClearAuditLogs([In][MarshalAs(UnmanagedType.Struct)] object StateDateTime, [In][MarshalAs(UnmanagedType.Struct)] object EndDateTime);

        /// <summary>
        /// The returned wrapper holds a COM reference that is released when it is
        /// garbage-collected, or earlier with Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ModelWatcher CreateModelWatcher();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern bool ActivateTechnology([In][MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void SaveAllDiagrams();

        /// <summary>
        /// Both parameters are BSTR strings with the same shape as in the DispId 108 method, so
        /// swapping Format and Text compiles without any warning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFormatFromField([In][MarshalAs(UnmanagedType.BStr)] string Format, [In][MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFieldFromFormat([In][MarshalAs(UnmanagedType.BStr)] string Format, [In][MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern bool IsTechnologyEnabled([In][MarshalAs(UnmanagedType.BStr)] string ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Attribute GetAttributeByID([In] int AttributeID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Method GetMethodByID([In] int MethodID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetContextObject();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Collection GetTreeSelectedElements();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void VersionControlResynchPkgStatuses([In] bool ClearSettings);

        /// <summary>
        /// Has the same signature as AddTab: two BSTR inputs and a raw IUnknown result that must be
        /// cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object AddWindow([In][MarshalAs(UnmanagedType.BStr)] string TabName, [In][MarshalAs(UnmanagedType.BStr)] string ControlID);

        /// <summary>
        /// Both arguments are VARIANTs, so a string, a number or a COM object can be passed, each
        /// converted according to its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern bool SynchProfile([In][MarshalAs(UnmanagedType.Struct)] object Profile, [In][MarshalAs(UnmanagedType.Struct)] object Stereotype);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Collection ProjectRoles();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DocumentGenerator CreateDocumentGenerator();

        /// <summary>
        /// Returns the IDualMailInterface type directly; the pointer is wrapped in a
        /// runtime-callable wrapper, and a null pointer becomes null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDualMailInterface GetMailInterface();

        /// <summary>
        /// ConstructType is marshaled as a VARIANT from whatever the caller boxes, and the result
        /// is a plain 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern int InvokeConstructPicker([In][MarshalAs(UnmanagedType.Struct)] object ConstructType);

        /// <summary>
        /// FilterString is a VARIANT while the index and flags are raw integers. The chosen result
        /// comes back as a BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InvokeFileDialog([In][MarshalAs(UnmanagedType.Struct)] object FilterString, [In] int DefaultFilterIndex, [In] int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern bool ScanXMIAndReconcile();

        /// <summary>
        /// Takes TabName as a VARIANT, whereas RemoveTab at DispId 83 takes a BSTR, so a string
        /// passed here travels as VT_BSTR inside a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern bool RemoveWindow([In][MarshalAs(UnmanagedType.Struct)] object TabName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RepositoryType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetGapAnalysisMatrix();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRelationshipMatrix();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        public virtual extern bool ShowAddinWindow([In][MarshalAs(UnmanagedType.Struct)] object TabName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern void HideAddinWindow();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void LoadAddins();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        public virtual extern bool AddDocumentationPath([In][MarshalAs(UnmanagedType.Struct)] object Name, [In][MarshalAs(UnmanagedType.Struct)] object Path, [In] int Type);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(134)]
        public virtual extern bool OpenFileInEditor([In][MarshalAs(UnmanagedType.Struct)] object Name);

        /// <summary>
        /// Three VARIANT arguments precede one integer option. Each object is converted by its
        /// runtime type, so passing a string yields VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ExtractImagesFromNote([In][MarshalAs(UnmanagedType.Struct)] object Notes, [In][MarshalAs(UnmanagedType.Struct)] object absPath, [In][MarshalAs(UnmanagedType.Struct)] object imagePath, [In] int applyMapOption);

        /// <summary>
        /// GUID and Separator are VARIANTs while the two flag arguments are raw integers. The
        /// formatted result is copied out of the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFormattedName([In][MarshalAs(UnmanagedType.Struct)] object GUID, [In] int FlagInclude, [In][MarshalAs(UnmanagedType.Struct)] object Separator, [In] int FlagFormat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        public virtual extern bool SaveImageToPath([In][MarshalAs(UnmanagedType.Struct)] object imagename, [In][MarshalAs(UnmanagedType.Struct)] object Path);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MarkupText([In][MarshalAs(UnmanagedType.Struct)] object Text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        public virtual extern void SetMarkupTerms([In][MarshalAs(UnmanagedType.Struct)] object Terms);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(141)]
        public virtual extern void SetReplacementTerms([In][MarshalAs(UnmanagedType.Struct)] object Terms);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalPath([In][MarshalAs(UnmanagedType.BStr)] string sType, [In][MarshalAs(UnmanagedType.BStr)] string sPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        public virtual extern void ReloadPackage([In] int PackageID);

        /// <summary>
        /// All eight parameters are BSTR strings passed by position, so argument order is the only
        /// thing tying each value to its meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        public virtual extern bool ImportRASAsset([In][MarshalAs(UnmanagedType.BStr)] string pkgGUID, [In][MarshalAs(UnmanagedType.BStr)] string protocol, [In][MarshalAs(UnmanagedType.BStr)] string servername, [In][MarshalAs(UnmanagedType.BStr)] string model, [In][MarshalAs(UnmanagedType.BStr)] string storage, [In][MarshalAs(UnmanagedType.BStr)] string rasGUID, [In][MarshalAs(UnmanagedType.BStr)] string Version, [In][MarshalAs(UnmanagedType.BStr)] string Password);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        public virtual extern bool GenerateMDGTechnology([In][MarshalAs(UnmanagedType.BStr)] string mtsFilename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        public virtual extern bool SavePackageAsUMLProfile([In][MarshalAs(UnmanagedType.BStr)] string pkgGUID, [In][MarshalAs(UnmanagedType.BStr)] string Filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        public virtual extern bool SaveDiagramAsUMLProfile([In][MarshalAs(UnmanagedType.BStr)] string dgmGUID, [In][MarshalAs(UnmanagedType.BStr)] string Filename);

        /// <summary>
        /// Returns a raw 32-bit integer; flagSet is a BSTR and the other two arguments are plain
        /// integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        public virtual extern int SetObjectFlags([In][MarshalAs(UnmanagedType.BStr)] string flagSet, [In] int objectID, [In] int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        public virtual extern int ClearObjectFlags([In][MarshalAs(UnmanagedType.BStr)] string flagSet, [In] int objectID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        public virtual extern bool DefineOverlay([In][MarshalAs(UnmanagedType.BStr)] string flagSet, [In][MarshalAs(UnmanagedType.BStr)] string image);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DiagramEditor GetDiagramEditor([In][MarshalAs(UnmanagedType.BStr)] string dgmGUID);

        /// <summary>
        /// Hidden from type-library browsers. The result is a VARIANT converted by its type tag,
        /// for example VT_BSTR to string, VT_I4 to int and VT_EMPTY to null, so callers must
        /// inspect the type they get.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(154)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CustomCommandEx([In][MarshalAs(UnmanagedType.BStr)] string ClassName, [In][MarshalAs(UnmanagedType.BStr)] string MethodName, [In][MarshalAs(UnmanagedType.BStr)] string Parameters);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropertiesTab AddPropertiesTab([In][MarshalAs(UnmanagedType.BStr)] string TabName, [In][MarshalAs(UnmanagedType.BStr)] string PropXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PropertiesTab GetPropertiesTab([In][MarshalAs(UnmanagedType.BStr)] string TabName);

        /// <summary>
        /// Value is a VARIANT, and the updated packed string is the return value. Managed strings
        /// are immutable and packedParameters is input only, so callers must keep the returned
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(159)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string InsertSBPIParameter([In][MarshalAs(UnmanagedType.BStr)] string packedParameters, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// Returns a VARIANT converted to object according to its type tag, so the caller checks
        /// the runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ExtractSBPIParameter([In][MarshalAs(UnmanagedType.BStr)] string packedParameters, [In][MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Three BSTR inputs, sbpiPrefix, Method and packedParameters in that order, give one BSTR
        /// result converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string CallSBPI([In][MarshalAs(UnmanagedType.BStr)] string sbpiPrefix, [In][MarshalAs(UnmanagedType.BStr)] string Method, [In][MarshalAs(UnmanagedType.BStr)] string packedParameters);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string MarkupNotes([In][MarshalAs(UnmanagedType.BStr)] string Notes, [In][MarshalAs(UnmanagedType.BStr)] string GlossaryType, [In][MarshalAs(UnmanagedType.BStr)] string replacement);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        public virtual extern bool OpenFileInEditorAtLine([In][MarshalAs(UnmanagedType.Struct)] object Name, [In] int nLine);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(166)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SysMLPlotter GetSysMLPlotter();

        /// <summary>
        /// Flags is forwarded as a raw integer and nothing is returned, so a failure shows only as
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(167)]
        public virtual extern void ShutdownEA([In] int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(169)]
        public virtual extern bool ImportPackageAsMDGTechnology([In][MarshalAs(UnmanagedType.BStr)] string str);

        /// <summary>
        /// The two enum parameters carry no In attribute, but by-value enums are inputs anyway and
        /// are passed as their underlying integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        public virtual extern bool SetContext(ObjectType ObjectType, ContextLocation contLocation, [In][MarshalAs(UnmanagedType.BStr)] string GUID);

        /// <summary>
        /// to_local is sent as a VARIANT_BOOL, and the converted text is returned as a BSTR copied
        /// into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string TranslateString([In][MarshalAs(UnmanagedType.BStr)] string Value, [In] bool to_local);
    }
}

/*
 * Declares the late-bound automation interface of a repository COM object, so managed code can
 * reach collections, lookups, windows, output tabs, queries and technology management through one
 * typed surface. No member has a managed body: each is marked InternalCall and carries a DispId,
 * so the runtime's COM wrapper turns every property access or method call into an IDispatch
 * invocation keyed by that number. Getters and setters of one property share a DispId and differ
 * only in the invoke kind. Most object-valued results come back as dispatch pointers typed object,
 * and most loosely typed arguments travel as VARIANTs. The interface holds no fields, so all state
 * lives in the COM object behind it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EA
{
	/// <summary>
	/// ComImport together with the Guid makes a cast of a COM object to IRepository issue
	/// QueryInterface for this interface identifier, so altering the Guid makes such casts fail
	/// with InvalidCastException. InterfaceIsIDispatch routes every member through IDispatch rather
	/// than a vtable, which is why only DispIds, not member order, decide which server member runs.
	/// </summary>
	[ComImport]
	[Guid("F2DC9B8B-3ACE-4AD1-A863-2321C60220AB")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IRepository
	{
		/// <summary>
		/// Typed object because the server hands back a dispatch pointer rather than a typed
		/// collection; callers cast it to the interface they need or use dynamic, and a cast to an
		/// interface the object does not support throws InvalidCastException. Every other
		/// object-typed collection property below follows the same pattern.
		/// </summary>
		[DispId(1)]
		object Models
		{
			// MarshalAs IDispatch on the getter's result means the runtime expects a dispatch
			// pointer and wraps it in a runtime-callable wrapper; a null pointer arrives as null.
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The setter reuses DispId 1, so reading Models sends DispId 1 as a property-get and
			// assigning Models sends the same DispId 1 as a property-put; giving the two accessors
			// different numbers would split one server property into two.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(2)]
		object Terms
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(3)]
		object Issues
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(4)]
		object Authors
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(5)]
		object Clients
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(6)]
		object Tasks
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(7)]
		object Datatypes
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(8)]
		object Resources
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(9)]
		object Stereotypes
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// An enum-typed property crosses the boundary as its integer value, so a value the server
		/// returns that no ObjectType member names still arrives as that raw number cast to the
		/// enum.
		/// </summary>
		[DispId(25)]
		ObjectType ObjectType
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Plain int, so no VARIANT conversion is involved on the managed side; the getter returns
		/// whatever 32-bit value the server reports.
		/// </summary>
		[DispId(34)]
		int LibraryVersion
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// MarshalAs Struct means a VARIANT: the getter yields whatever boxed type the server puts
		/// in it, so callers must test or convert the runtime type rather than assume one.
		/// LastUpdate, FlagUpdate, InstanceGUID, EnableUIUpdates and ProjectGUID all share this
		/// treatment.
		/// </summary>
		[DispId(42)]
		object LastUpdate
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(43)]
		object FlagUpdate
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Although the name suggests an identifier, the type is a VARIANT, so the value may arrive
		/// as a string or another boxed type; compare or parse it only after checking what the
		/// object actually holds.
		/// </summary>
		[DispId(44)]
		object InstanceGUID
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// BStr marshaling converts between a managed string and a COM BSTR in both directions; a
		/// managed null setter argument becomes a null BSTR pointer.
		/// </summary>
		[DispId(45)]
		string ConnectionString
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(45)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(48)]
		object PropertyTypes
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(48)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(48)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// Unlike BatchAppend and EnableCache, which are bool, this flag is a VARIANT, so assigning
		/// true passes a boxed Boolean and the getter returns an object that must be unboxed or
		/// converted before use as a bool.
		/// </summary>
		[DispId(60)]
		object EnableUIUpdates
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// A bool member of a COM interface is marshaled as VARIANT_BOOL by default, so true
		/// travels as -1 and false as 0; the runtime maps any nonzero value read back to true.
		/// </summary>
		[DispId(64)]
		bool BatchAppend
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(68)]
		bool IsSecurityEnabled
		{
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(78)]
		object App
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(78)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(78)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// EAEdition and EAEditionEx below share the EAEditionTypes enum type but have separate
		/// DispIds (80 and 114), so they reach two distinct server properties and may report
		/// different values.
		/// </summary>
		[DispId(80)]
		EAEditionTypes EAEdition
		{
			[DispId(80)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(80)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(84)]
		bool SuppressEADialogs
		{
			[DispId(84)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(84)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(89)]
		bool EnableCache
		{
			[DispId(89)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(89)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// A raw int, not an enum, so the meaning of individual values or bits is defined entirely
		/// by the server.
		/// </summary>
		[DispId(93)]
		int EnableEventFlags
		{
			[DispId(93)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(93)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Another VARIANT-typed identifier; see InstanceGUID for how callers must treat the boxed
		/// value.
		/// </summary>
		[DispId(98)]
		object ProjectGUID
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(98)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(98)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(113)]
		bool SuppressSecurityDialog
		{
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(114)]
		EAEditionTypes EAEditionEx
		{
			[DispId(114)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(114)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(125)]
		object Simulation
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(125)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(125)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(135)]
		object SchemaComposer
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(135)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(135)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(157)]
		object SearchWindow
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(157)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(157)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(158)]
		object CurrentSelection
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(158)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(158)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(162)]
		object SecurityUser
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(162)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(162)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(163)]
		object DataMinerManager
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(163)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(163)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(168)]
		object CodeMinerService
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(168)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(168)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The Filename argument is boxed into a VARIANT, so a managed string becomes a BSTR inside
		/// it and null becomes an empty VARIANT. The bool result comes back as VARIANT_BOOL, so
		/// false is the only failure signal on this call itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		bool OpenFile([MarshalAs(UnmanagedType.Struct)] object Filename);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Exit();

		/// <summary>
		/// The integer ID is passed by value; the result is a dispatch pointer typed object, so the
		/// caller casts it to the element interface it expects. GetPackageByID, GetDiagramByID,
		/// GetConnectorByID, GetAttributeByID and GetMethodByID follow the same shape with their
		/// own DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetElementByID(int ElementID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetPackageByID(int PackageID);

		/// <summary>
		/// Returns a VARIANT, so the caller gets a boxed value of whatever type the server supplies
		/// and should convert it, for example with ToString, before display.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(14)]
		object GetLastError();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(15)]
		object GetDiagramByID(int DiagramID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(16)]
		object GetReferenceList([MarshalAs(UnmanagedType.Struct)] object ListName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(17)]
		object GetProjectInterface();

		/// <summary>
		/// Same return handling as OpenFile, with three VARIANT arguments; each managed string is
		/// boxed into its own VARIANT before the dispatch call.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(18)]
		bool OpenFile2([MarshalAs(UnmanagedType.Struct)] object Filename, [MarshalAs(UnmanagedType.Struct)] object Username, [MarshalAs(UnmanagedType.Struct)] object Password);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		void ShowWindow(int Show);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetCurrentDiagram();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(21)]
		object GetConnectorByID(int ConnectorID);

		/// <summary>
		/// Item is a by-reference VARIANT holding a dispatch pointer, so the server can replace the
		/// caller's variable; the ObjectType result is returned alongside it, letting the caller
		/// pick a cast for Item from the returned value instead of probing its type. GetContextItem
		/// uses the same shape with DispId 58.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ObjectType GetTreeSelectedItem([MarshalAs(UnmanagedType.IDispatch)] ref object Item);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(23)]
		object GetTreeSelectedPackage();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		void CloseAddins();

		/// <summary>
		/// The GUID is passed as a VARIANT, not a System.Guid, so callers normally pass its text
		/// form; a boxed System.Guid would be marshaled as a record VARIANT, not a string.
		/// GetElementByGuid, GetConnectorByGuid, GetDiagramByGuid, GetAttributeByGuid and
		/// GetMethodByGuid take their GUID the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(26)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetPackageByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		void AdviseElementChange(int ElementID);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AdviseConnectorChange(int ConnectorID);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OpenDiagram(int DiagramID);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CloseDiagram(int DiagramID);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ActivateDiagram(int DiagramID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(32)]
		void SaveDiagram(int DiagramID);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ReloadDiagram(int DiagramID);

		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CloseFile();

		/// <summary>
		/// TypeLibFunc FHidden marks this member as hidden in type-library browsers; the runtime
		/// still dispatches it normally. The DateTime argument is marshaled as an OLE Automation
		/// DATE, and No3 is passed by reference so the server can write back into the caller's int.
		/// </summary>
		[DispId(36)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int __TempDebug(int No1, DateTime No2, ref int No3);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ObjectType GetTreeSelectedItemType();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(38)]
		object GetTechnologyVersion([MarshalAs(UnmanagedType.Struct)] object ID);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool IsTechnologyLoaded([MarshalAs(UnmanagedType.Struct)] object ID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		bool ImportTechnology([MarshalAs(UnmanagedType.Struct)] object Technology);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCounts();

		/// <summary>
		/// IDList is a VARIANT, so its content, whether a string or an array, is boxed as given;
		/// the second argument is an int passed as it stands.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetElementSet([MarshalAs(UnmanagedType.Struct)] object IDList, int Unused);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(47)]
		bool DeleteTechnology([MarshalAs(UnmanagedType.Struct)] object ID);

		/// <summary>
		/// Unlike most lookups this returns an IUnknown pointer rather than IDispatch, so the
		/// object may lack automation support and the caller must cast it to the control's own
		/// interface; AddWindow at DispId 117 has the same shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(49)]
		object AddTab([MarshalAs(UnmanagedType.Struct)] object TabName, [MarshalAs(UnmanagedType.Struct)] object ControlID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(50)]
		void CreateOutputTab([MarshalAs(UnmanagedType.Struct)] object Name);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(51)]
		void RemoveOutputTab([MarshalAs(UnmanagedType.Struct)] object Name);

		/// <summary>
		/// Name selects the output tab and String the text, both as VARIANTs; the int ID is passed
		/// by value alongside them.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(52)]
		void WriteOutput([MarshalAs(UnmanagedType.Struct)] object Name, [MarshalAs(UnmanagedType.Struct)] object String, int ID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(53)]
		void ClearOutput([MarshalAs(UnmanagedType.Struct)] object Name);

		[DispId(54)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void EnsureOutputVisible([MarshalAs(UnmanagedType.Struct)] object Name);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetElementByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(56)]
		object GetConnectorByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(57)]
		void ShowDynamicHelp([MarshalAs(UnmanagedType.Struct)] object Topic);

		/// <summary>
		/// See GetTreeSelectedItem: same by-reference Item and ObjectType result, but keyed to
		/// DispId 58, so it reports a different selection source than DispId 22.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(58)]
		ObjectType GetContextItem([MarshalAs(UnmanagedType.IDispatch)] ref object Item);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		ObjectType GetContextItemType();

		[DispId(61)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RefreshModelView(int PackageID);

		/// <summary>
		/// The explicit In attribute on a VARIANT makes the argument one-way, so nothing the server
		/// writes to it is copied back to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(62)]
		void ActivateTab([In][MarshalAs(UnmanagedType.Struct)] object Name);

		/// <summary>
		/// The argument is a dispatch pointer rather than a VARIANT, so the caller passes an object
		/// already obtained from this interface, such as the result of GetElementByID; a plain
		/// managed object without COM support cannot be marshaled as IDispatch.
		/// </summary>
		[DispId(63)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ShowInProjectView([MarshalAs(UnmanagedType.IDispatch)] object Object);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDiagramByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		/// <summary>
		/// The bool argument travels as VARIANT_BOOL and the result as a BSTR converted to a
		/// managed string; the flag chooses what the server puts in that string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(66)]
		string GetCurrentLoginUser(bool GetGuid);

		[DispId(67)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool ChangeLoginUser([MarshalAs(UnmanagedType.Struct)] object Name, [MarshalAs(UnmanagedType.Struct)] object Password);

		[DispId(69)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetTreeSelectedObject();

		/// <summary>
		/// The SQL text is boxed into a VARIANT and the call returns nothing, so success or failure
		/// is not visible from the return value; compare SQLQuery at DispId 92, which hands back a
		/// string.
		/// </summary>
		[DispId(70)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Execute([MarshalAs(UnmanagedType.Struct)] object SQL);

		[DispId(71)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ShowProfileToolbox([MarshalAs(UnmanagedType.Struct)] object Technology, [MarshalAs(UnmanagedType.Struct)] object Profile, bool Show);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(72)]
		void SetUIPerspective([MarshalAs(UnmanagedType.Struct)] object Perspective);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(73)]
		bool ActivatePerspective([MarshalAs(UnmanagedType.Struct)] object Perspective, int options);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(74)]
		bool AddPerspective([MarshalAs(UnmanagedType.Struct)] object Perspective, int options);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(75)]
		bool DeletePerspective([MarshalAs(UnmanagedType.Struct)] object Perspective, int options);

		[DispId(76)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetActivePerspective();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(77)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string HasPerspective([MarshalAs(UnmanagedType.Struct)] object Perspective);

		/// <summary>
		/// CreateType is an enum passed as its integer value and ParentHandle is a plain int, so a
		/// window handle must fit in 32 bits before it is passed here.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(79)]
		bool CreateModel(CreateModelType CreateType, [MarshalAs(UnmanagedType.Struct)] object FilePath, int ParentHandle);

		[DispId(81)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAttributeByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		[DispId(82)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetMethodByGuid([MarshalAs(UnmanagedType.Struct)] object GUID);

		/// <summary>
		/// The only tab-related call here that declares its name as a BStr string instead of a
		/// VARIANT, so the runtime converts the managed string directly with no boxing; a
		/// non-string value cannot be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(83)]
		void RemoveTab([In][MarshalAs(UnmanagedType.BStr)] string Name);

		/// <summary>
		/// Takes three VARIANT arguments and returns a BSTR string, whereas CustomCommandEx at
		/// DispId 154 takes the same arguments but returns a VARIANT, so that version can yield
		/// non-string results.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(85)]
		string CustomCommand([MarshalAs(UnmanagedType.Struct)] object ClassName, [MarshalAs(UnmanagedType.Struct)] object MethodName, [MarshalAs(UnmanagedType.Struct)] object Parameters);

		/// <summary>
		/// Returns an int rather than a bool, so callers must compare against the server's numeric
		/// codes instead of treating the result as a truth value.
		/// </summary>
		[DispId(86)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int IsTabOpen([MarshalAs(UnmanagedType.Struct)] object TabName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(87)]
		bool AddDefinedSearches([MarshalAs(UnmanagedType.Struct)] object sXML);

		[DispId(88)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ShowBrowser([MarshalAs(UnmanagedType.Struct)] object TabName, [MarshalAs(UnmanagedType.Struct)] object URL);

		[DispId(90)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetElementsByQuery([MarshalAs(UnmanagedType.Struct)] object QueryName, [MarshalAs(UnmanagedType.Struct)] object SearchTerm);

		[DispId(91)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RunModelSearch([MarshalAs(UnmanagedType.Struct)] object QueryName, [MarshalAs(UnmanagedType.Struct)] object SearchTerm, [MarshalAs(UnmanagedType.Struct)] object SearchOptions, [MarshalAs(UnmanagedType.Struct)] object SearchData);

		/// <summary>
		/// The SQL text goes in as a VARIANT and the whole result comes back as one BSTR string, so
		/// the caller parses that string itself; Execute is the variant that returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(92)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SQLQuery([MarshalAs(UnmanagedType.Struct)] object SQL);

		/// <summary>
		/// Takes an int package ID and returns a string; GetTreeXMLByGUID takes the GUID as a
		/// VARIANT and GetTreeXMLForElement takes an element ID, so the three differ only in how
		/// the starting point is named.
		/// </summary>
		[DispId(94)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTreeXML(int RootPackageID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(95)]
		string GetTreeXMLByGUID([MarshalAs(UnmanagedType.Struct)] object GUID);

		[DispId(96)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RefreshOpenDiagrams(bool FullReload);

		[DispId(97)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTreeXMLForElement(int ElementID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(99)]
		void ImportPackageBuildScripts([MarshalAs(UnmanagedType.Struct)] object PackageGUID, [MarshalAs(UnmanagedType.Struct)] object BuildScriptXML);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(100)]
		void ExecutePackageBuildScript(int ScriptOptions, [MarshalAs(UnmanagedType.Struct)] object PackageGUID);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool ActivateToolbox([MarshalAs(UnmanagedType.Struct)] object Toolbox, int options);

		/// <summary>
		/// Both time bounds are VARIANTs, so a boxed DateTime travels as a VARIANT date and a
		/// string is passed as text; which form the server accepts is decided on the server side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(102)]
		bool SaveAuditLogs([MarshalAs(UnmanagedType.Struct)] object FilePath, [MarshalAs(UnmanagedType.Struct)] object StateDateTime, [MarshalAs(UnmanagedType.Struct)] object EndDateTime);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(103)]
		bool ClearAuditLogs([MarshalAs(UnmanagedType.Struct)] object StateDateTime, [MarshalAs(UnmanagedType.Struct)] object EndDateTime);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(104)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateModelWatcher();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(105)]
		bool ActivateTechnology([MarshalAs(UnmanagedType.Struct)] object ID);

		[DispId(106)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SaveAllDiagrams();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFormatFromField([MarshalAs(UnmanagedType.Struct)] object Format, [MarshalAs(UnmanagedType.Struct)] object Text);

		[DispId(108)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFieldFromFormat([MarshalAs(UnmanagedType.Struct)] object Format, [MarshalAs(UnmanagedType.Struct)] object Text);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool IsTechnologyEnabled([MarshalAs(UnmanagedType.Struct)] object ID);

		[DispId(110)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAttributeByID(int AttributeID);

		[DispId(111)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetMethodByID(int MethodID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(112)]
		object GetContextObject();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(115)]
		object GetTreeSelectedElements();

		[DispId(116)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void VersionControlResynchPkgStatuses(bool ClearSettings);

		/// <summary>
		/// See AddTab: the result is an IUnknown pointer for the hosted control, which the caller
		/// casts to that control's own interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(117)]
		object AddWindow([MarshalAs(UnmanagedType.Struct)] object TabName, [MarshalAs(UnmanagedType.Struct)] object ControlID);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(118)]
		bool SynchProfile([MarshalAs(UnmanagedType.Struct)] object Profile, [MarshalAs(UnmanagedType.Struct)] object Stereotype);

		/// <summary>
		/// Declared as a method, not a property, so callers write ProjectRoles() and each call is a
		/// separate dispatch method invocation.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(119)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object ProjectRoles();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(120)]
		object CreateDocumentGenerator();

		[DispId(121)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetMailInterface();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(122)]
		int InvokeConstructPicker([MarshalAs(UnmanagedType.Struct)] object ConstructType);

		/// <summary>
		/// FilterString is a VARIANT while DefaultFilterIndex and Flags are plain ints; the chosen
		/// path, or whatever the server returns instead, arrives as a managed string.
		/// </summary>
		[DispId(123)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string InvokeFileDialog([MarshalAs(UnmanagedType.Struct)] object FilterString, int DefaultFilterIndex, int Flags);

		[DispId(124)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ScanXMIAndReconcile();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(126)]
		bool RemoveWindow([MarshalAs(UnmanagedType.Struct)] object TabName);

		[DispId(127)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string RepositoryType();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(128)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGapAnalysisMatrix();

		[DispId(129)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetRelationshipMatrix();

		[DispId(130)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool ShowAddinWindow([MarshalAs(UnmanagedType.Struct)] object TabName);

		[DispId(131)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void HideAddinWindow();

		[DispId(132)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void LoadAddins();

		[DispId(133)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool AddDocumentationPath([MarshalAs(UnmanagedType.Struct)] object Name, [MarshalAs(UnmanagedType.Struct)] object Path, int Type);

		[DispId(134)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool OpenFileInEditor([MarshalAs(UnmanagedType.Struct)] object Filename);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(136)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string ExtractImagesFromNote([MarshalAs(UnmanagedType.Struct)] object Notes, [MarshalAs(UnmanagedType.Struct)] object absPath, [MarshalAs(UnmanagedType.Struct)] object imagePath, int applyMapOption);

		[DispId(137)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFormattedName([MarshalAs(UnmanagedType.Struct)] object GUID, int FlagInclude, [MarshalAs(UnmanagedType.Struct)] object Separator, int FlagFormat);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(138)]
		bool SaveImageToPath([MarshalAs(UnmanagedType.Struct)] object imagename, [MarshalAs(UnmanagedType.Struct)] object Path);

		[DispId(139)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string MarkupText([MarshalAs(UnmanagedType.Struct)] object Text);

		[DispId(140)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SetMarkupTerms([MarshalAs(UnmanagedType.Struct)] object Terms);

		[DispId(141)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SetReplacementTerms([MarshalAs(UnmanagedType.Struct)] object Terms);

		[DispId(142)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalPath([MarshalAs(UnmanagedType.Struct)] object sType, [MarshalAs(UnmanagedType.Struct)] object sPath);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(143)]
		void ReloadPackage(int PackageID);

		[DispId(144)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool ImportRASAsset([MarshalAs(UnmanagedType.Struct)] object pkgGUID, [MarshalAs(UnmanagedType.Struct)] object protocol, [MarshalAs(UnmanagedType.Struct)] object servername, [MarshalAs(UnmanagedType.Struct)] object model, [MarshalAs(UnmanagedType.Struct)] object storage, [MarshalAs(UnmanagedType.Struct)] object rasGUID, [MarshalAs(UnmanagedType.Struct)] object Version, [MarshalAs(UnmanagedType.Struct)] object Password);

		[DispId(145)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool GenerateMDGTechnology([MarshalAs(UnmanagedType.Struct)] object mtsFilename);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(146)]
		bool SavePackageAsUMLProfile([MarshalAs(UnmanagedType.Struct)] object pkgGUID, [MarshalAs(UnmanagedType.Struct)] object Filename);

		[DispId(147)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool SaveDiagramAsUMLProfile([MarshalAs(UnmanagedType.Struct)] object dgmGUID, [MarshalAs(UnmanagedType.Struct)] object Filename);

		/// <summary>
		/// flagSet is a VARIANT while objectID and Flags are ints; both this and ClearObjectFlags
		/// return an int that callers read as the server reports it, with no conversion to bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(150)]
		int SetObjectFlags([MarshalAs(UnmanagedType.Struct)] object flagSet, int objectID, int Flags);

		[DispId(151)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int ClearObjectFlags([MarshalAs(UnmanagedType.Struct)] object flagSet, int objectID);

		[DispId(152)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool DefineOverlay([MarshalAs(UnmanagedType.Struct)] object flagSet, [MarshalAs(UnmanagedType.Struct)] object image);

		[DispId(153)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDiagramEditor([MarshalAs(UnmanagedType.Struct)] object dgmGUID);

		/// <summary>
		/// The VARIANT result lets the server return any boxed type; callers must inspect it before
		/// casting, unlike CustomCommand, whose result is already a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(154)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object CustomCommandEx([MarshalAs(UnmanagedType.Struct)] object ClassName, [MarshalAs(UnmanagedType.Struct)] object MethodName, [MarshalAs(UnmanagedType.Struct)] object Parameters);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(155)]
		object AddPropertiesTab([MarshalAs(UnmanagedType.Struct)] object TabName, [MarshalAs(UnmanagedType.Struct)] object PropXML);

		[DispId(156)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetPropertiesTab([MarshalAs(UnmanagedType.Struct)] object TabName);

		/// <summary>
		/// Returns a string, and because packedParameters on ExtractSBPIParameter and CallSBPI is a
		/// VARIANT that accepts any string, that string can be passed straight back as their
		/// argument. ExtractSBPIParameter returns a VARIANT, so its value must be converted before
		/// use.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(159)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string InsertSBPIParameter([MarshalAs(UnmanagedType.Struct)] object packedParameters, [MarshalAs(UnmanagedType.Struct)] object Name, [MarshalAs(UnmanagedType.Struct)] object Value);

		[DispId(160)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ExtractSBPIParameter([MarshalAs(UnmanagedType.Struct)] object packedParameters, [MarshalAs(UnmanagedType.Struct)] object Name);

		[DispId(161)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string CallSBPI([MarshalAs(UnmanagedType.Struct)] object sbpiPrefix, [MarshalAs(UnmanagedType.Struct)] object Method, [MarshalAs(UnmanagedType.Struct)] object packedParameters);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(164)]
		string MarkupNotes([MarshalAs(UnmanagedType.Struct)] object Notes, [MarshalAs(UnmanagedType.Struct)] object GlossaryType, [MarshalAs(UnmanagedType.Struct)] object replacement);

		[DispId(165)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool OpenFileInEditorAtLine([MarshalAs(UnmanagedType.Struct)] object Filename, int nLine);

		[DispId(166)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetSysMLPlotter();

		/// <summary>
		/// The int is passed by value; once the call returns, later calls through this interface
		/// depend on whether the COM object is still reachable.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(167)]
		void ShutdownEA(int Flags);

		[DispId(169)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool ImportPackageAsMDGTechnology([MarshalAs(UnmanagedType.Struct)] object str);

		/// <summary>
		/// Both enum arguments travel as their integer values and the GUID as a VARIANT, so a
		/// mismatched enum value is not caught on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(170)]
		bool SetContext(ObjectType ObjectType, ContextLocation contLocation, [MarshalAs(UnmanagedType.Struct)] object GUID);

		/// <summary>
		/// Both the input and the result are BSTR strings converted directly, with no VARIANT
		/// boxing, and the bool travels as VARIANT_BOOL to choose the direction of the translation.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(171)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string TranslateString([MarshalAs(UnmanagedType.BStr)] string Value, bool to_local);
	}
}

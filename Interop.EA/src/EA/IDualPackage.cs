/*
 * Declares a dual COM interface, bound by its Guid, whose members take and return BSTR strings,
 * interface pointers, an IDispatch object, bools and ints. ComImport ties each declared method to
 * the next vtable slot after IDispatch, so adding, removing or reordering members here shifts
 * every later slot. Late-bound callers go by the DispId values instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("9D2852E9-0EB2-44A7-BFC7-7762464D4666")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IDualPackage
	{
		[DispId(31)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLastError();

		[DispId(32)]
		bool Update();

		/// <summary>
		/// FHidden only hides this and the other flagged members from type-library browsers; they
		/// stay callable by vtable and DispId.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CodeObject GetCodeObject([In][MarshalAs(UnmanagedType.BStr)] string CodeID);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(36)]
		void SetCodeProject([In][MarshalAs(UnmanagedType.BStr)] string GUID, [In][MarshalAs(UnmanagedType.BStr)] string ProjectType);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(37)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CodeObject GetClassCodeObjects([In][MarshalAs(UnmanagedType.BStr)] string CodeIDs);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(38)]
		void GenerateSourceCode();

		/// <summary>
		/// Both results come back through out BSTR parameters converted to .NET strings rather than
		/// through a return value.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(39)]
		void GetCodeProject([MarshalAs(UnmanagedType.BStr)] out string GUID, [MarshalAs(UnmanagedType.BStr)] out string ProjectType);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(40)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CodeObject ShallowGetClassCodeObjects([In][MarshalAs(UnmanagedType.BStr)] string CodeIDs);

		/// <summary>
		/// Returns a late-bound IDispatch object rather than a typed interface, so the caller must
		/// cast or test the result to use it.
		/// </summary>
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object FindObject([In][MarshalAs(UnmanagedType.BStr)] string DottedID);

		[DispId(43)]
		void VersionControlAdd([In][MarshalAs(UnmanagedType.BStr)] string ConfigGuid, [In][MarshalAs(UnmanagedType.BStr)] string XMLFile, [In][MarshalAs(UnmanagedType.BStr)] string Comment, [In] bool KeepCheckedOut);

		[DispId(44)]
		void VersionControlRemove();

		/// <summary>
		/// Omitting Comment passes the literal string "0" from the C# default, not null or empty;
		/// the check-in and put-latest calls below do the same.
		/// </summary>
		[DispId(45)]
		void VersionControlCheckout([In][MarshalAs(UnmanagedType.BStr)] string Comment = "0");

		[DispId(46)]
		void VersionControlCheckin([In][MarshalAs(UnmanagedType.BStr)] string Comment = "0");

		[DispId(47)]
		int VersionControlGetStatus();

		/// <summary>
		/// The copy is returned as the Package interface, marshaled as an interface pointer.
		/// </summary>
		[DispId(48)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Package Clone();

		[DispId(49)]
		bool ApplyUserLock();

		[DispId(50)]
		bool ReleaseUserLock();

		[DispId(51)]
		bool ApplyGroupLock([In][MarshalAs(UnmanagedType.BStr)] string aGroupName);

		[DispId(52)]
		void VersionControlGetLatest([In] bool ForceImport);

		[DispId(53)]
		void VersionControlResynchPkgStatus([In] bool ClearSettings);

		[DispId(54)]
		void VersionControlPutLatest([In][MarshalAs(UnmanagedType.BStr)] string Comment = "0");

		[DispId(55)]
		void VersionControlCheckinEx([In][MarshalAs(UnmanagedType.BStr)] string Comment, [In] bool PreserveCrossPkgRefs);

		[DispId(56)]
		void SetReadOnly([In] bool ReadOnly, [In] bool IncludeSubPkgs);

		/// <summary>
		/// Each flag is passed separately, so elements, diagrams and sub-packages can each be
		/// included or skipped in one call.
		/// </summary>
		[DispId(57)]
		bool ApplyUserLockRecursive([In] bool IncludeElements, [In] bool IncludeDiagrams, [In] bool IncludeSubPackages);

		[DispId(58)]
		bool ReleaseUserLockRecursive([In] bool IncludeElements, [In] bool IncludeDiagrams, [In] bool IncludeSubPackages);

		[DispId(59)]
		bool ApplyGroupLockRecursive([In][MarshalAs(UnmanagedType.BStr)] string aGroupName, [In] bool IncludeElements, [In] bool IncludeDiagrams, [In] bool IncludeSubPackages);

		/// <summary>
		/// nFlag crosses as a plain int by value; txCode and the returned text cross as BSTRs.
		/// </summary>
		[DispId(61)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTXName([In][MarshalAs(UnmanagedType.BStr)] string txCode, int nFlag);

		[DispId(62)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTXAlias([In][MarshalAs(UnmanagedType.BStr)] string txCode, int nFlag);

		[DispId(63)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTXNote([In][MarshalAs(UnmanagedType.BStr)] string txCode, int nFlag);

		[DispId(64)]
		void SetTXName([In][MarshalAs(UnmanagedType.BStr)] string txCode, [In][MarshalAs(UnmanagedType.BStr)] string translation);

		[DispId(65)]
		void SetTXAlias([In][MarshalAs(UnmanagedType.BStr)] string txCode, [In][MarshalAs(UnmanagedType.BStr)] string translation);

		[DispId(66)]
		void SetTXNote([In][MarshalAs(UnmanagedType.BStr)] string txCode, [In][MarshalAs(UnmanagedType.BStr)] string translation);
	}
}

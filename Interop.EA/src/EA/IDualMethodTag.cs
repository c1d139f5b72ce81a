/*
 * Declares a dual COM interface bound by its Guid, so callers reach it through vtable slots in
 * declared order or late-bound by DispId. Strings cross as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("DE16F301-9084-4D28-B032-CB7151E39BCB")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IDualMethodTag
	{
		/// <summary>
		/// Keep this member order: ComImport maps each declaration to the next vtable slot.
		/// </summary>
		[DispId(7)]
		bool Update();

		[DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLastError();

		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttribute([In][MarshalAs(UnmanagedType.BStr)] string PropName);

		[DispId(12)]
		bool SetAttribute([In][MarshalAs(UnmanagedType.BStr)] string PropName, [In][MarshalAs(UnmanagedType.BStr)] string PropValue);

		[DispId(13)]
		bool HasAttributes();
	}
}

/*
 * Declares a dual COM interface bound by its Guid; members map to vtable slots in declared order
 * and to their DispId values for late binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("CC96ECE3-6AD9-4852-AAF7-7C4629D2D428")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IDualParamTag
	{
		[DispId(6)]
		bool Update();

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLastError();

		[DispId(10)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttribute([In][MarshalAs(UnmanagedType.BStr)] string PropName);

		/// <summary>
		/// Both name and value cross as BSTRs; the result comes back as a plain bool.
		/// </summary>
		[DispId(11)]
		bool SetAttribute([In][MarshalAs(UnmanagedType.BStr)] string PropName, [In][MarshalAs(UnmanagedType.BStr)] string PropValue);

		[DispId(12)]
		bool HasAttributes();
	}
}

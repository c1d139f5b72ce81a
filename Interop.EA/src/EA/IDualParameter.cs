/*
 * A dual COM interface with two members, reached by vtable slot in declared order or by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("3D585C9F-23A6-4086-BE84-F14F86BFCD85")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IDualParameter
	{
		[DispId(13)]
		bool Update();

		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLastError();
	}
}

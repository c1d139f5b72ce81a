/*
 * A dual COM interface with two members, reached by vtable slot in declared order or by DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("FDF3E6D6-5D05-4CFC-A5DA-8801F55558D9")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IDualMetric
	{
		[DispId(5)]
		bool Update();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLastError();
	}
}

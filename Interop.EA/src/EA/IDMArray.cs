/*
 * Gives dispatch-based access to a two-dimensional grid: RowCount and ColumnCount report its size,
 * and GetData fetches one cell as a VARIANT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("3C421E27-E4E4-4BA4-99F8-5D449A35D407")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDMArray
	{
		[DispId(1)]
		int RowCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		int ColumnCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// Row and Column are passed as plain ints with no range check on this side. Out-of-range
		/// handling is left to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		[PreserveSig]
		object GetData(int Row, int Column);
	}
}

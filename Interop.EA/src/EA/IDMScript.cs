/*
 * Describes a dispatch object with a Name and a GUID, both held as VARIANTs, and an Actions member
 * passed as IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("A2BC5DF6-EE3F-4A21-9FA7-487DE7264CB9")]
	public interface IDMScript
	{
		[DispId(1)]
		object Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// GUID is an object, not System.Guid. Its value is whatever VARIANT form the COM side
		/// uses, the same form FindDataMinerScript takes as its key, so a direct cast to Guid
		/// cannot be relied on.
		/// </summary>
		[DispId(2)]
		object GUID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(3)]
		object Actions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(3)]
			set;
		}
	}
}

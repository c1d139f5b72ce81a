/*
 * Wraps a COM dispatch object with Name and Code held as VARIANTs, a DataMiners member passed as a
 * raw IDispatch, and a Run method. Every getter, setter and Run call goes straight to the COM
 * object by DispId; the interface holds no state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[Guid("6C46EA97-E51B-4D39-A4DB-12781B70DF9F")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDMAction
	{
		[DispId(1)]
		object Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		object Code
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// DataMiners is marshalled as IDispatch, not VARIANT, so any value set must be a
		/// COM-visible object. The interface that object supports is not typed here.
		/// </summary>
		[DispId(3)]
		object DataMiners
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

		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[DispId(4)]
		bool Run();
	}
}

/*
 * Exposes a late-bound COM dispatch interface with three read-write members: Name and Value,
 * marshalled as VARIANT objects, and ObjectType as a typed value. Unlike the neighbouring
 * interfaces, its type-library flags omit FHidden.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[Guid("AB85CDE9-39B5-43D4-AEB8-4DD4328E05DE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface ICustomProperty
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

		/// <summary>
		/// Value is typed as object, so callers must cast or convert whatever VARIANT the COM side
		/// returns.
		/// </summary>
		[DispId(2)]
		object Value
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

		[DispId(3)]
		ObjectType ObjectType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}
	}
}

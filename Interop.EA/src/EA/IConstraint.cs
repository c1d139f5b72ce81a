/*
 * Declares a late-bound COM dispatch interface for reading and writing Name, Type, Weight, Notes,
 * Status, ObjectType and ParentID, plus the Update and GetLastError calls. Each call is bound by
 * the DispId on its member, not by where it is declared, so changing a DispId attaches the member
 * to a different slot on the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("2D7D9581-B182-4F58-B8AA-625186393AC4")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface IConstraint
	{
		/// <summary>
		/// Name is passed as a VARIANT (UnmanagedType.Struct), so the getter returns a boxed
		/// object, and the setter accepts any object the marshaller can convert to a VARIANT.
		/// </summary>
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
		object Type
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
		/// Weight crosses as a plain int, not a VARIANT, so no boxing or type conversion happens
		/// here.
		/// </summary>
		[DispId(3)]
		int Weight
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			set;
		}

		[DispId(4)]
		object Notes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		object Status
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct)]
			[DispId(5)]
			set;
		}

		[DispId(8)]
		ObjectType ObjectType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			set;
		}

		[DispId(9)]
		int ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			set;
		}

		/// <summary>
		/// Update is declared after DispId 9 but is numbered 6, between the properties at 5 and 8.
		/// Only the number matters for dispatch, so reordering the declarations is harmless.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[DispId(6)]
		bool Update();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[PreserveSig]
		[DispId(7)]
		object GetLastError();
	}
}

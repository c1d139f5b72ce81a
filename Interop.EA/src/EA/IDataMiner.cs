/*
 * Declares a dispatch interface that combines Name, Type and Query (all VARIANTs) with Connections
 * and Scripts members passed as IDispatch. It also offers GetData, which takes a connection and
 * returns an IDispatch result. Nothing is computed on the .NET side; every member forwards to the
 * COM object by its DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("5E4DA6C3-78DD-43DA-B9A0-5AFFFD92287F")]
	public interface IDataMiner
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

		[DispId(2)]
		object Type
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
		object Query
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Connections and Scripts use IDispatch marshalling, so only COM-visible objects can be
		/// assigned to them.
		/// </summary>
		[DispId(4)]
		object Connections
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		object Scripts
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(5)]
			set;
		}

		/// <summary>
		/// The connection argument is marshalled in only, as a VARIANT, so any object the
		/// marshaller can wrap is accepted. The result comes back as IDispatch and must be cast or
		/// used late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[PreserveSig]
		[DispId(6)]
		object GetData([MarshalAs(UnmanagedType.Struct)][In] object connection);
	}
}

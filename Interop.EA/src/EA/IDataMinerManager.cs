/*
 * Exposes a dispatch interface that hands out the Connections, Scripts, DataMiners and Actions
 * objects and provides lookup methods for active miners, actions, visualizer data, scripts and
 * builder data. Every member crosses as IDispatch except the lookup keys, which are VARIANTs.
 * Properties and methods share one DispId space from 1 to 10, interleaved, so declaration order
 * here does not match dispatch numbering.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("2877FCF2-840B-4434-A8E9-419B30ACF758")]
	public interface IDataMinerManager
	{
		[DispId(1)]
		object Connections
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		object Scripts
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(2)]
			set;
		}

		/// <summary>
		/// DispIds 3 and 4 belong to methods declared below, which is why this property jumps to 5.
		/// Any new member needs a number not already used by a property or a method.
		/// </summary>
		[DispId(5)]
		object DataMiners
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

		[DispId(7)]
		object Actions
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(7)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetActiveDataMiner();

		/// <summary>
		/// The GUID key is passed in as a VARIANT, so a string or another convertible value can be
		/// supplied. What a failed lookup returns is decided by the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object FindActiveDataMiner([MarshalAs(UnmanagedType.Struct)][In] object GUID);

		[DispId(6)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetActiveAction();

		/// <summary>
		/// Name is likewise an in-only VARIANT key, and the IDispatch result is untyped here.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetActiveVisualizerData([MarshalAs(UnmanagedType.Struct)][In] object Name);

		[PreserveSig]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object FindDataMinerScript([MarshalAs(UnmanagedType.Struct)][In] object GUID);

		[PreserveSig]
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetCurrentDBBuilderData();
	}
}

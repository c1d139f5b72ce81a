/*
 * Defines a dispatch interface with an integer Type and three parameterless getters. GetAST and
 * GetDMArray return IDispatch objects, and GetString returns a VARIANT.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[ComImport]
	[Guid("33E8488E-917C-4634-97E9-6A4B8FEF3A2E")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDataSet
	{
		/// <summary>
		/// Type is a plain int rather than a VARIANT, unlike the object-typed Type members on the
		/// other interfaces here.
		/// </summary>
		[DispId(1)]
		int Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetAST();

		[DispId(3)]
		[PreserveSig]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetDMArray();

		/// <summary>
		/// GetString returns a VARIANT, so the caller receives a boxed object and must convert it
		/// itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[PreserveSig]
		object GetString();
	}
}

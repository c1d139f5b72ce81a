/*
 * Declares three COM dispatch interfaces through which managed code reads and writes objects held
 * by an external COM server. Every property accessor and method call goes through IDispatch and is
 * matched to the server member by its DispId, not by where it is declared. Most values cross the
 * boundary as VARIANTs typed as object, so callers cast on read and pass VARIANT-compatible values
 * on write. IParamTag and IParameter also declare Update and GetLastError methods, while
 * IPartition declares only properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace EA
{
	/// <summary>
	/// ComImport with this Guid lets the runtime wrap an existing COM object: casting that wrapper
	/// to IParamTag asks the server for this interface id and fails if the server does not support
	/// it.
	/// </summary>
	[ComImport, Guid("8E59960D-6855-4026-8AFB-9E48701B93EB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface IParamTag
	{
		/// <summary>
		/// MarshalAs Struct on an object property means a VARIANT, so the getter returns a boxed
		/// value whose runtime type follows the variant type the server supplies. For example, a
		/// BSTR variant arrives as a string.
		/// </summary>
		[DispId(1)]
		object PropertyGUID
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
		object ElementGUID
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
		object Tag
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

		[DispId(4)]
		object Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(5)]
		object BaseClass
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// This property is enum-typed rather than VARIANT. It carries DispId 8 yet is declared
		/// before members with DispIds 6 and 7; that is harmless because dispatch calls look
		/// members up by id rather than by position.
		/// </summary>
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
		object FQName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// The bool result is converted from the COM boolean the server returns. The method is
		/// invoked by DispId 6 through IDispatch.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		bool Update();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetLastError();

		/// <summary>
		/// The argument travels as a VARIANT and the result comes back as a BSTR, which the
		/// marshaler turns into a managed string.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName);

		/// <summary>
		/// Both the name and the value are passed as VARIANTs, so any VARIANT-compatible managed
		/// value (string, number, bool) can be supplied.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		bool SetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName, [MarshalAs(UnmanagedType.Struct)] object PropValue);

		/// <summary>
		/// Takes no arguments and returns a COM boolean converted to bool.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		bool HasAttributes();
	}

	/// <summary>
	/// Dispatch interface for parameter objects. Like IParamTag it carries the hidden type library
	/// flag, and the server must support this interface id for a cast to succeed.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("8DC18362-AE42-4B34-9113-3B1573B1712A")]
	public interface IParameter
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
		object Default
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
		/// A plain int is passed as a 32-bit integer variant rather than as a boxed object, so no
		/// cast is needed on read.
		/// </summary>
		[DispId(4)]
		int Position
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		/// <summary>
		/// Read and written as a COM boolean that the marshaler converts to and from bool.
		/// </summary>
		[DispId(5)]
		bool IsConst
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}

		[DispId(6)]
		object Style
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(7)]
		object Kind
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(8)]
		object ClassifierID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(9)]
		int OperationID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			set;
		}

		[DispId(10)]
		object Notes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(11)]
		object ParameterGUID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(12)]
		object StyleEx
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// DispIds 13 and 14 belong to Update and GetLastError, which are declared further down.
		/// This enum-typed property therefore takes 15 even though it appears earlier.
		/// </summary>
		[DispId(15)]
		ObjectType ObjectType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			set;
		}

		[DispId(16)]
		object Alias
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(17)]
		object Stereotype
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(18)]
		object StereotypeEx
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Marshaled as an IDispatch pointer rather than a VARIANT. The getter yields a COM object
		/// wrapper that the caller casts to whatever interface it expects.
		/// </summary>
		[DispId(19)]
		object TaggedValues
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// Uses the same IDispatch marshaling as TaggedValues, so reads return a COM object wrapper
		/// rather than a plain value.
		/// </summary>
		[DispId(20)]
		object TypeInfoProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		bool Update();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetLastError();
	}

	/// <summary>
	/// Dispatch interface for partition objects. Unlike the other two interfaces it is not flagged
	/// hidden, and it declares no methods.
	/// </summary>
	[ComImport, Guid("B5526876-97C4-41F0-BF31-51403B555F33"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IPartition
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
		object Note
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
		object Operator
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
		/// An int property marshaled as a 32-bit integer, readable and writable through DispId 4.
		/// </summary>
		[DispId(4)]
		int Size
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(5)]
		ObjectType ObjectType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			set;
		}
	}
}

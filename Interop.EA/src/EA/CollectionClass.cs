/*
 * Wraps a native collection whose items come back as IDispatch typed as object, so callers cast
 * each item to the wrapper they expect. GetAt has DispId 0, the COM default member, and
 * DefaultMember exposes it that way to .NET reflection. GetEnumerator has DispId -4, the standard
 * new-enum identifier. Its custom marshaler turns the native IEnumVARIANT into an IEnumerator,
 * which is what lets foreach walk the collection.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[DefaultMember("GetAt")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("93685743-3CDB-40F1-BEDF-3F9AB19A26E0")]
	[ComImport]
	public partial class CollectionClass : Collection, IDualCollection, IEnumerable
	{
		/// <summary>
		/// The index is a short, so no value above 32767 can be passed to GetAt, DeleteAt or
		/// Delete.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetAt([In] short index);

		/// <summary>
		/// DeleteAt takes a Refresh flag alongside the index, while Delete takes only the index.
		/// Refresh() is a separate call with no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void DeleteAt([In] short index, [In] bool Refresh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLastError();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetByName([In] [MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh();

		/// <summary>
		/// Name and Type both go as BSTRs. The new item comes back as an untyped IDispatch object
		/// that the caller must cast.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddNew([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] [MarshalAs(UnmanagedType.BStr)] string Type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void Delete([In] short index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}

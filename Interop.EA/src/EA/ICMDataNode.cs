/*
 * Walks a tree of nodes exposed by a COM server: each node reports a name, a line and a column,
 * counts and fetches its children by index, and counts and fetches facets by index or by name.
 * Every member is a method, so each read is a dispatch invocation rather than a property get.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [Guid("76FE8304-A35C-481F-88FF-7272FD9843B0")]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface ICMDataNode
   {
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetName();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(2)]
      int GetLine();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(3)]
      int GetColumn();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(4)]
      int GetChildCount();

      /// <summary>
      /// The child comes back as a raw IDispatch wrapper typed object; the declaration names no
      /// interface, so callers cast it to the one they expect, and the index passes through with no
      /// range check on the managed side.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      object GetChildNode(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(6)]
      int GetFacetCount();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(7)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      object GetFacet(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(8)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      object GetFacetByName([MarshalAs(UnmanagedType.Struct)] object Name);
   }
}

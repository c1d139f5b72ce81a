/*
 * Gives dispatch access to a result set held by a COM server: a Count property, per-index lookups
 * of filename, position, address and start and end offsets, and a way into child nodes. Members
 * are bound late through IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("A3EACBDD-3CD8-4A21-8CB2-AD33A476C3FB")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface ICMDataSet
   {
      /// <summary>
      /// Count has a setter as well as a getter, both on DispId 1, and nothing on the managed side
      /// stops a caller from writing it.
      /// </summary>
      [DispId(1)]
      int Count
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         set;
      }

      /// <summary>
      /// Each per-index lookup passes a plain int and converts the returned BSTR to a managed
      /// string; which indexes are valid is decided by the server.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetFilename(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(3)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetPosition(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetAddress(int index);

      /// <summary>
      /// GetPositionStart and GetPositionEnd return ints, unlike GetPosition, which returns a
      /// string, and each uses its own DispId.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(5)]
      int GetPositionStart(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(6)]
      int GetPositionEnd(int index);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(7)]
      int GetChildCount();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(8)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      object GetChildNode(int index);
   }
}

/*
 * Exposes a dispatch-only COM interface for a tag tied to an attribute: numeric identifiers,
 * VARIANT-valued text fields, and methods to persist the record and to read or set named
 * properties on it. Calls are late-bound through IDispatch, so each member's DispId is its real
 * identity and must match the server's numbering. Each property's get and set accessors share one
 * DispId, and IDispatch tells them apart by the invoke kind rather than by a separate number.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [Guid("8AB25D31-A4C3-48FE-B1ED-4B1AAF02F8BA")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   public interface IAttributeTag
   {
      /// <summary>
      /// TagID and AttributeID are plain 32-bit ints with no MarshalAs attribute, so they cross the
      /// dispatch boundary as VT_I4 values.
      /// </summary>
      [DispId(1)]
      int TagID
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         set;
      }

      [DispId(2)]
      int AttributeID
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(2)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(2)]
         set;
      }

      [DispId(3)]
      object Name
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
      object Notes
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

      [DispId(6)]
      object TagGUID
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

      /// <summary>
      /// ObjectType and FQName take DispIds 9 and 10 while Update and GetLastError hold 7 and 8, so
      /// the numbering follows the server's member table, not the order of these declarations.
      /// </summary>
      [DispId(9)]
      ObjectType ObjectType
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(9)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(9)]
         set;
      }

      [DispId(10)]
      object FQName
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

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(7)]
      bool Update();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(8)]
      [return: MarshalAs(UnmanagedType.Struct)]
      object GetLastError();

      /// <summary>
      /// The property name is sent as a VARIANT and the result comes back as a BSTR converted to a
      /// managed string; any VARIANT-compatible name can be passed, and the server decides which it
      /// accepts.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(11)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName);

      /// <summary>
      /// Both name and value go over as VARIANTs, and the outcome returns as a bool marshalled as
      /// VARIANT_BOOL.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(12)]
      bool SetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName, [MarshalAs(UnmanagedType.Struct)] object PropValue);

      /// <summary>
      /// HasAttributes takes no arguments yet is declared as a method, so it is invoked on DispId
      /// 13 as a call rather than as a property read.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(13)]
      bool HasAttributes();
   }
}

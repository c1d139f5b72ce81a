/*
 * Describes a COM dispatch interface for an author record with name, roles and notes fields, an
 * ObjectType value, and Update and GetLastError methods. Each member is invoked late-bound through
 * IDispatch by its DispId, and the text fields are exchanged as VARIANTs surfaced as object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [Guid("57AC0ED9-3C1F-4AF3-AE56-06D042B8BED5")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   public interface IAuthor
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

      /// <summary>
      /// Roles is typed object rather than string, so a caller reading it gets whatever VARIANT the
      /// server returns and must cast or convert it.
      /// </summary>
      [DispId(2)]
      object Roles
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
      object Notes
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
      /// ObjectType holds DispId 6, after Update (4) and GetLastError (5); keep these numbers when
      /// editing, since IDispatch matches members by DispId only.
      /// </summary>
      [DispId(6)]
      ObjectType ObjectType
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(6)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(6)]
         set;
      }

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(4)]
      bool Update();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.Struct)]
      object GetLastError();
   }
}

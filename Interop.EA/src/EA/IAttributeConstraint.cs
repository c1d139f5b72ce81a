/*
 * Declares a late-bound COM dispatch interface through which managed code reads and writes an
 * attribute constraint record held by an external COM object. Every call is routed through
 * IDispatch by its DispId, so the numbers, not the member names or their order, decide which
 * server member runs. Text-like fields travel as VARIANTs and come back as object, while Update
 * and GetLastError are plain method invocations.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   /// <summary>
   /// The Guid is the interface identity checked when a COM object is cast to this type, so
   /// changing it makes that cast fail.
   /// </summary>
   [ComImport]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("DD914D11-CE76-40F6-A68C-1B8CF236FEA4")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface IAttributeConstraint
   {
      [DispId(1)]
      int AttributeID
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1)]
         set;
      }

      /// <summary>
      /// UnmanagedType.Struct marshals the object as a VARIANT, so the getter can yield any
      /// VARIANT-compatible value that callers must cast, and a string assigned here is sent as a
      /// VARIANT holding a BSTR.
      /// </summary>
      [DispId(2)]
      object Name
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
      object Type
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
      object Notes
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

      /// <summary>
      /// DispId 7 comes after Update (5) and GetLastError (6), so the numbers do not follow
      /// declaration order; reordering members is harmless, but renumbering is not.
      /// </summary>
      [DispId(7)]
      ObjectType ObjectType
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(7)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(7)]
         set;
      }

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(5)]
      bool Update();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(6)]
      [return: MarshalAs(UnmanagedType.Struct)]
      object GetLastError();
   }
}

/*
 * Declares a dispatch interface for a name and value pair, both read through methods that return
 * BSTRs converted to managed strings.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("B41942E0-1C66-45EC-BFB1-4B10794D5095")]
   public interface ICMFacet
   {
      /// <summary>
      /// No setters are declared, so a facet is read-only through this interface.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetName();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      string GetValue();
   }
}

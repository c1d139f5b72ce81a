/*
 * Drives a COM service through calls that load a database from a filename, connect to a hostname,
 * port and dbid, run CMConnectAnalyzer and CMAcquire, execute an MFQL query and close the
 * database. Each of these returns a bool status, while GetLastError yields a VARIANT and
 * ExecuteMFQL yields a raw IDispatch object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
   [ComImport]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("82EA164E-C433-420D-8D0E-6A8EC7A0E76D")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface ICMService
   {
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.Struct)]
      object GetLastError();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(2)]
      bool CMLoadDatabase([MarshalAs(UnmanagedType.Struct)] object Filename);

      /// <summary>
      /// The hostname goes over as a VARIANT while port and dbid are plain 32-bit ints, and the
      /// managed side checks none of them.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(3)]
      bool CMConnectService([MarshalAs(UnmanagedType.Struct)] object hostname, int port, int dbid);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(4)]
      bool CMConnectAnalyzer();

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(5)]
      bool CMAcquire();

      /// <summary>
      /// The query result is a bare IDispatch object whose interface the declaration does not name,
      /// so callers must cast it themselves.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(6)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      object ExecuteMFQL([MarshalAs(UnmanagedType.Struct)] object Query);

      [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
      [DispId(7)]
      bool CloseCMDatabase();
   }
}

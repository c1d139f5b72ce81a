/*
 * Declares a dual COM interface for a service object that either loads a database from a file or
 * connects by host, port and database id. It then runs queries through ExecuteMFQL and closes with
 * CloseCMDatabase. Most methods report success as a bool, and GetLastError returns the text
 * describing a failure.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("64145E64-07B4-4FEB-A42F-4AECD7DF5EEE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualCMService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();

        /// <summary>
        /// Struct marshaling passes the object as a VARIANT, so a string or any other
        /// variant-compatible value can be given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool CMLoadDatabase([MarshalAs(UnmanagedType.Struct)] object Filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool CMConnectService([MarshalAs(UnmanagedType.Struct)] object hostname, int port, int dbid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool CMConnectAnalyzer();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool CMAcquire();

        /// <summary>
        /// The result arrives as a plain IDispatch object, usable only through late binding unless
        /// it is cast to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ExecuteMFQL([MarshalAs(UnmanagedType.Struct)] object Query);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool CloseCMDatabase();
    }
}

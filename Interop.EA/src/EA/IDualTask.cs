/*
 * Declares a COM dual interface with an Update call that returns bool and a GetLastError call that
 * returns a string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("76229FBC-CF98-4951-B256-C8203D1F5621"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualTask
    {
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
        /// <summary>
        /// 0x11 is 17, one more than Update's DispId of 16.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

/*
 * Declares a COM dual interface with a GetLastError call that returns a BSTR string and an Update
 * call that returns bool.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("E5E75354-2AE7-4046-AFB5-E735F98AECE8")]
    public interface IDualTest
    {
        /// <summary>
        /// GetLastError has DispId 13, one above Update's 12.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        bool Update();
    }
}

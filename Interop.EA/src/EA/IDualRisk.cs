/*
 * Declares a COM dual interface exposing an Update call that returns bool and a GetLastError call
 * that returns a BSTR string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6D669CCC-54A2-493D-9CCB-FDEB902C793C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualRisk
    {
        /// <summary>
        /// Declaration order, not DispId, sets each vtable slot, so reordering these members would
        /// send early-bound calls to the wrong native method.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool Update();
    }
}

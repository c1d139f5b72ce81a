/*
 * Declares a COM dual interface with an Update call that returns bool, a GetLastError call that
 * returns a string, and a Refresh call that returns nothing.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("035869FF-869B-4E48-868D-4ACB99889FD3"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IDualTerm
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        /// <summary>
        /// Refresh is void, so the only way a failure shows is an exception raised from its
        /// HRESULT.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }
}

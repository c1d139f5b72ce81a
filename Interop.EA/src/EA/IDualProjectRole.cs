/*
 * Declares a dual COM interface whose two methods are reached either by vtable slot or by the
 * DispId given on each.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("9271F415-7941-4621-AA3A-F7015F3AE19F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualProjectRole
    {
        /// <summary>
        /// Here GetLastError comes before Update, unlike in the sibling interfaces, so that
        /// declaration order matches the ascending DispIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool Update();
    }
}

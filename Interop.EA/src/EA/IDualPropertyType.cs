/*
 * Declares a dual COM interface with Update and GetLastError, bound to its COM type by the Guid
 * and callable early-bound or late-bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("5CB884EE-25C2-4628-835D-FE6F59E3BD38")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualPropertyType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

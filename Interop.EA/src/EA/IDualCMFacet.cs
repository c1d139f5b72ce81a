/*
 * Declares a dual COM interface with two getters, a name and a value, each returned as a BSTR that
 * is marshaled into a new .NET string on every call.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("B0624FD5-25CB-4B13-A34D-9BD4AF425329")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualCMFacet
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }
}

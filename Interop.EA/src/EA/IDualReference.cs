/*
 * Declares a dual COM interface whose GetAt is the default member, so late-bound indexing of the
 * object reaches GetAt; Refresh and GetLastError are also exposed.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("A2E9FE14-97D6-4282-8030-771728B6C1A6")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [DefaultMemberAttribute("GetAt")]
    public interface IDualReference
    {
        /// <summary>
        /// DispId 0 is DISPID_VALUE. Because index is a 16-bit short, values above 32767 cannot be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)] 
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAt([In]short index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        short Refresh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }

}

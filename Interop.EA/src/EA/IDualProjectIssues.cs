/*
 * Declares a dual COM interface exposing Update and GetLastError, callable through its vtable or
 * late-bound through IDispatch by the DispId on each method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("949BCFFC-A9CB-4A82-B64C-97A3CD37CA1B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualProjectIssues
    {
        /// <summary>
        /// The bool return is marshalled as a COM VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        bool Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

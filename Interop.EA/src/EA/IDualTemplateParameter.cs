/*
 * Declares a COM dual interface with a GetLastError call that returns a string and an Update call
 * that returns bool.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1C81CB92-E10C-40F8-99E4-7587BC300ABE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IDualTemplateParameter
    {
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        /// <summary>
        /// The bool result is marshaled by default as a VARIANT_BOOL, not as a 4-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        bool Update();
    }
}

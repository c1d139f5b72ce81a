/*
 * Declares a COM dual interface with a GetLastError call that returns a BSTR string and an Update
 * call that returns bool.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1C81CB92-E10C-40F8-99E4-7587BC300AC0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualTemplateBinding
    {
        /// <summary>
        /// Here GetLastError comes before Update, and that order, not the DispId, fixes their
        /// vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        bool Update();
    }
}

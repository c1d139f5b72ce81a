/*
 * Declares a COM dual interface with an Update call that returns bool and a GetLastError call that
 * returns a string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("99D8B2ED-B220-4E20-A466-6534A1015628"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualScenario
    {
        [DispId(0x8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        /// <summary>
        /// InternalCall together with ComImport leaves the body to the runtime's COM call path, so
        /// no managed implementation exists.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
    }
}

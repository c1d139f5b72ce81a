/*
 * Declares a COM dual interface made up of an Update call that returns bool and a GetLastError
 * call that returns a BSTR string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("49139560-A6C6-4713-ABD8-C4FCAD234A05")]
    public interface IDualScenarioExtension
    {
        /// <summary>
        /// DispId values belong to each interface on its own: GetLastError is 6 here but 8 on
        /// IDualScenario.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool Update();
    }
}

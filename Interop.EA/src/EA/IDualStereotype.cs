/*
 * Declares a COM dual interface with an Update call that returns bool and a GetLastError call that
 * returns a BSTR string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("966B4486-D793-4668-B53D-77DF429F313B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualStereotype
    {
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        /// <summary>
        /// Update has DispId 8 and GetLastError has 9; late-bound callers resolve these numbers
        /// through this interface only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        bool Update();
    }
}

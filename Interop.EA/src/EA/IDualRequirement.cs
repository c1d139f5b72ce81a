/*
 * Declares a two-method COM dual interface whose calls, a string getter and a bool Update, are
 * carried out by the COM object the runtime wraps.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("74AFC4B3-8593-4EB4-90DE-AA05DA85D4AD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualRequirement
    {
        /// <summary>
        /// The marshaler copies the returned BSTR into a managed string and then frees the native
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetLastError();
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
    }
}

/*
 * Declares a COM dual interface with an Update call that returns bool and a GetLastError call that
 * returns a string.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface IID, so casting a COM object to this type works only if its
    /// QueryInterface accepts that IID.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("678E91B0-7464-4F9F-88BA-07BB2A6178EA")]
    public interface IDualScenarioStep
    {
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        bool Update();
    }
}

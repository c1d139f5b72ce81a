/*
 * Declares a COM dual interface with one bool Update call and one string GetLastError call, both
 * sent to the wrapped COM object.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual lets callers reach these methods through the vtable or through IDispatch::Invoke using
    /// the DispId values given here.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("6CACB07D-F4FD-4898-BB44-58AEBCA22E5A")]
    public interface IDualResource
    {
        [DispId(0xb)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

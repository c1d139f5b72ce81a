/*
 * Declares COM calls that start, pause, stop and step a simulation, ask whether the simulator is
 * running, and broadcast a named signal with a parameter string. All eight return bool.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Casting a COM object to this interface queries it for this IID, and the cast fails if the
    /// object does not support it.
    /// </summary>
    [Guid("4FA6AFFD-2BD4-65A8-58C2-92DDEB4631D5"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualSimulation
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSimulatorRunning();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        bool StepIn();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        bool Start();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        bool StepOver();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool Pause();
        /// <summary>
        /// Both strings are sent as BSTRs, and a null managed string goes out as a null BSTR.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool BroadcastSignal([In, MarshalAs(UnmanagedType.BStr)] string sSignalName, [In, MarshalAs(UnmanagedType.BStr)] string sParameters);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool StepOut();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        bool Stop();
    }
}

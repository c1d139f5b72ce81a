/*
 * Wraps a COM simulation controller. It has start, stop and pause, three stepping calls, a
 * running-state query and a named signal broadcast, each returning a bool from the COM object
 * through the runtime.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("28412831-EE6A-44A3-B328-4B8B2BCDC84B"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class SimulationClass : IDualSimulation, Simulation
    {
        /// <summary>
        /// DispIds 8 to 10 are the three stepping calls, declared out of DispId order. Only the
        /// numbers bind them to COM.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StepIn();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Start();

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool StepOut();

        /// <summary>
        /// This query has DispId 2, the lowest here, which sits below Start at 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern bool IsSimulatorRunning();

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Pause();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern bool StepOver();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Stop();

        /// <summary>
        /// The signal name and parameters go out as [In] BSTRs. The parameter string is not parsed
        /// or checked on the managed side.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool BroadcastSignal([In, MarshalAs(UnmanagedType.BStr)] string sSignalName, [In, MarshalAs(UnmanagedType.BStr)] string sParameters);
    }
}

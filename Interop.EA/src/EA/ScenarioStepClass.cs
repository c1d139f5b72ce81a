/*
 * Binds a COM class by its Guid. Two extern members are forwarded by the runtime to the COM
 * object, with DispIds 11 and 10.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D9B30048-E15B-44E5-B001-18EAB5B05BC9"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ScenarioStepClass : IDualScenarioStep, ScenarioStep
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern string GetLastError();

        /// <summary>
        /// Attribute order is irrelevant. Only the DispId value binds this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern bool Update();
    }
}

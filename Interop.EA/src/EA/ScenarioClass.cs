/*
 * Binds a COM class by its Guid. Two extern members reach the COM object through the runtime, with
 * DispIds 8 and 7.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BC949DBA-1B35-4BAA-83A7-A76174525124"), ClassInterface(ClassInterfaceType.None)]
    public class ScenarioClass : IDualScenario, Scenario
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLastError();

        /// <summary>
        /// A failing COM HRESULT would surface as a managed exception rather than as a false
        /// result.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Update();
    }
}

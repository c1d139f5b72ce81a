/*
 * Binds a COM class by its Guid. It has two runtime-forwarded members, DispIds 6 and 5, the same
 * pair as the risk wrapper.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("32D727C3-2448-4703-A90C-BC37C813667C"), ClassInterface(ClassInterfaceType.None)]
    public class ScenarioExtensionClass : IDualScenarioExtension, ScenarioExtension
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLastError();

        /// <summary>
        /// DispId 5 must stay in step with the COM library, because late-bound callers dispatch by
        /// number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern bool Update();
    }
}

/*
 * Binds a COM class by its Guid. Two extern members forward to the COM object through the runtime,
 * with DispIds 6 and 5.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("CEF1F6CF-924C-4E7A-AF6E-8E300B381E47")]
    [ClassInterface(ClassInterfaceType.None), ComImport]
    public class RiskClass : IDualRisk, Risk
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern string GetLastError();

        /// <summary>
        /// Attribute order inside the brackets is irrelevant. Only DispId 5 ties this to the COM
        /// member.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Update();
    }
}

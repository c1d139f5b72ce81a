/*
 * Binds a COM class by its Guid. Two extern members forward through the runtime, with Update at
 * DispId 8 and GetLastError at DispId 9.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("3792666A-03D2-45DF-9CFF-5E2AB17C2E67"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class StereotypeClass : IDualStereotype, Stereotype
    {
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Update();

        /// <summary>
        /// The BSTR result is copied into a managed string. Here GetLastError's DispId is one above
        /// Update's.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetLastError();
    }
}

/*
 * Binds a COM class by the Guid below. The runtime supplies bodies for the two extern members.
 * Their dispatch IDs, 12 and 11, differ from the requirement wrapper's.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("BABC88C0-44F7-40A6-BC99-CFCEB3E71170")]
    [ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ResourceClass : IDualResource, Resource
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern string GetLastError();

        /// <summary>
        /// Late-bound callers reach this member by DispId 11, not by name, so the number must match
        /// COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern bool Update();
    }
}

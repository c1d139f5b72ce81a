/*
 * Wraps a COM enumerator of schema properties. It offers a count (DispId 1) and two calls
 * returning SchemaProperty interface pointers (DispIds 2 and 3).
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("D2F31545-FCD3-4C7E-8144-C41D36BF1CEC")]
    public class SchemaPropEnumClass : IEADualSchemaPropEnum, SchemaPropEnum
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern int GetCount();

        /// <summary>
        /// GetNext has DispId 3 and GetFirst has DispId 2. Declaration order here differs from
        /// DispId order and has no effect on dispatch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern SchemaProperty GetNext();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SchemaProperty GetFirst();
    }
}

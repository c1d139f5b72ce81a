/*
 * Wraps a COM enumerator of schema types. It has a count at DispId 1, and two calls at DispIds 2
 * and 3 that return SchemaType interface pointers.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2862A8BF-CD6D-4C46-B22E-38B77BB6382B"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class SchemaTypeEnumClass : IEADualSchemaTypeEnum, SchemaTypeEnum
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern int GetCount();

        /// <summary>
        /// The result is marshalled as an interface pointer and wrapped by the runtime as
        /// SchemaType.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern SchemaType GetNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern SchemaType GetFirst();
    }
}

/*
 * Wraps a COM enumerator of schema namespaces. It has two members, DispIds 1 and 2, each returning
 * a COM interface pointer wrapped as SchemaNamespace. Unlike the property and type enumerators, it
 * has no count member.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E3EF471A-10AE-4FEF-9AD9-EA952F3AE615"), ClassInterface(ClassInterfaceType.None)]
    public class SchemaNamespaceEnumClass : IEADualSchemaNamespaceEnum, SchemaNamespaceEnum
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SchemaNamespace GetFirst();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SchemaNamespace GetNext();
    }
}

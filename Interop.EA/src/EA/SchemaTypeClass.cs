/*
 * Wraps a COM schema type. It has two bool predicates and two string lookups that each take a BSTR
 * key and return a BSTR, all forwarded by the runtime.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2199EBF3-3199-4F4E-AB5C-343260A1F17D"), ClassInterface(ClassInterfaceType.None)]
    public class SchemaTypeClass : IEADualSchemaType, SchemaType
    {
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsRoot();

        /// <summary>
        /// The facet name goes in as a BSTR, and the result is copied back from a BSTR into a
        /// managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern string GetFacet([In, MarshalAs(UnmanagedType.BStr)] string facet);

        /// <summary>
        /// This has the same shape as GetFacet but dispatches to DispId 11 instead of 10.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern string GetRestriction([In, MarshalAs(UnmanagedType.BStr)] string restriction);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEnumeration();
    }
}

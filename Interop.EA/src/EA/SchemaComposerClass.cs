/*
 * Wraps a COM schema-composer object. Lookups take an int type ID or a BSTR name and return COM
 * interface pointers wrapped as SchemaType or ModelType. It also offers a namespace-prefix lookup
 * and a built-in export. Every body is supplied by the runtime forwarding to the COM object. Any
 * failing HRESULT becomes a managed exception.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("987276CE-4533-4EF7-901D-50CD1C2A371C"), ComImport]
    public class SchemaComposerClass : IEADualSchemaComposer, SchemaComposer
    {
        /// <summary>
        /// TypeID is passed by value as a 32-bit int. The prefix comes back marshalled from a BSTR.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNamespacePrefixForType([In] int TypeID);

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern string GetNamespaceForPrefix([In, MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// The result is marshalled as a COM interface pointer, which the runtime wraps in a
        /// managed object typed as SchemaType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SchemaType FindSchemaTypeByName([In, MarshalAs(UnmanagedType.BStr)] string TypeName);

        /// <summary>
        /// Profile, Format and target all go out as [In] BSTRs. The bool is the COM call's own
        /// result.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ExportBuiltIn([In, MarshalAs(UnmanagedType.BStr)] string Profile, [In, MarshalAs(UnmanagedType.BStr)] string Format, [In, MarshalAs(UnmanagedType.BStr)] string target);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SchemaType FindInSchema([In] int TypeID);

        /// <summary>
        /// Takes the same int ID as FindInSchema but yields a ModelType interface instead of a
        /// SchemaType.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ModelType FindInModel([In] int TypeID);
    }
}

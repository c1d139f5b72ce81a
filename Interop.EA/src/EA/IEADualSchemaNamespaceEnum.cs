/*
 * Declares a dual COM interface that walks a sequence of schema namespaces. Callers begin with
 * GetFirst and advance with GetNext; the position is held by the COM object, because the interface
 * itself keeps no state.
 */
namespace EA
{
    /// <summary>
    /// Unlike the property and type enumerators, this one has no GetCount, so a caller learns the
    /// size only by walking it. DispIds 1 and 2 fix the slots that late-bound callers use.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("0B5433A7-D68B-406B-9B80-A104DA27339D")]
    public interface IEADualSchemaNamespaceEnum
    {
        /// Find the first Schema Namespace object in this Enumerator.
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaNamespace GetFirst();

        /// Find the next Schema Namespace object in this Enumerator.
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaNamespace GetNext();
    }
}

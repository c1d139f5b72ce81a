/*
 * Declares a dual COM interface that lists schema types in the same shape as the property
 * enumerator: a count from GetCount, then GetFirst followed by repeated GetNext, with the position
 * held inside the COM object.
 */
namespace EA
{
    /// <summary>
    /// ComImport means no managed code implements this interface; the runtime builds a wrapper
    /// around a COM object whose interface identifier matches the Guid. Changing the Guid breaks
    /// binding to that object, and changing a DispId breaks late-bound calls to its members.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("0DCD267F-F71A-42AF-9B41-8C037864FC78")]
    public interface IEADualSchemaTypeEnum
    {
        /// The number of enumerable entities in this enumerator object
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCount();

        /// Find the first SchemaType object in this Enumerator.
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaType GetFirst();

        /// Find the next SchemaType object in this Enumerator.
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaType GetNext();
    }
}

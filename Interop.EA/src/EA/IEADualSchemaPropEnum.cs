/*
 * Declares a dual COM interface that lists schema properties. GetCount reports how many there are,
 * GetFirst begins the walk and GetNext moves on, with the cursor kept by the COM object that
 * implements it.
 */
namespace EA
{
    /// <summary>
    /// FDual lets the runtime callable wrapper call either through the vtable or through IDispatch.
    /// Either way, DispIds 1 to 3 must stay as they are, because late-bound callers look members up
    /// by these numbers, and the Guid is the interface identifier used when the wrapper queries the
    /// COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("06AEDE32-6771-4597-BDDA-F10F450254D8")]
    public interface IEADualSchemaPropEnum
    {
        /// The number of enumerable entities in this enumerator object
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCount();

        /// Find the first Property in this Enumerator.
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaProperty GetFirst();

        /// Find the next Schema Property object in this Enumerator.
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.SchemaProperty GetNext();
    }
}

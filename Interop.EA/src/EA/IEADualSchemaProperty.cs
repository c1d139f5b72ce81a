namespace EA
{
    /// Schema type Dual Interface. The schema property model type scope is set by the inclusion in a model type representing a schema type during export.
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("778F9C75-532E-42BE-A7B0-216FA2649975")]
    public interface IEADualSchemaProperty
    {
        /// Is the type held in this property a primitive type or a bespoke proxy type.
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsPrimitive();

        /// Is this property being exported inline? If it isn't then you will need to generate the references to the removed structures from elsewhere in your name space.
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsInline();

        /// Is this property being exported as a by value or by reference instance of the type contained in the property?
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsByReference();
    }
}

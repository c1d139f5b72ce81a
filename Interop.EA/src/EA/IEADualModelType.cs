namespace EA
{
    /// ModelType Dual Interface.
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.Guid("7C20A239-D742-400E-9051-EFC8D3E2C4A8")]
    public interface IEADualModelType
    {
        /// Returns an enumerator of the super-classes of this model type object.
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.ModelTypeEnum GetSuperclassEnum([System.Runtime.InteropServices.In] EA.SearchType st);

        /// Returns an enumerator of the sub-classes of this model type object.
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        EA.ModelTypeEnum GetSubclassEnum([System.Runtime.InteropServices.In] EA.SearchType st);

        /// Checks to see if this is a ModelType or an ModelEnumType.
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsEnumeration();
    }
}

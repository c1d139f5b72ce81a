/*
 * Declares an enumerable COM collection whose items can be reached by a VARIANT index or by
 * foreach. It also has calls to test, read and write named properties as BSTR strings. Enumeration
 * runs through a custom marshaler that turns the COM enumerator into a .NET IEnumerator.
 */
namespace EA
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember("Items") and DispId 0 on Items together make Items the default member for
    /// late-bound and COM callers.
    /// </summary>
    [ComImport, Guid("A51B69FB-ED00-43EB-A81D-E280976B8E78"), DefaultMember("Items"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualTypeInfoProperties : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        bool HasProperty([In, MarshalAs(UnmanagedType.BStr)] string PropName);
        /// <summary>
        /// DispId -4 is the COM new-enum ID; the custom marshaler wraps the returned IEnumVARIANT
        /// as an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach uses this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty([In, MarshalAs(UnmanagedType.BStr)] string PropName);
        /// <summary>
        /// index is passed as a VARIANT, so either an int or a string can be given; the result
        /// comes back as an interface pointer typed as TypeInfoProperty.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        TypeInfoProperty Items([In, MarshalAs(UnmanagedType.Struct)] object index);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetProperty([In, MarshalAs(UnmanagedType.BStr)] string PropName, [In, MarshalAs(UnmanagedType.BStr)] string PropValue);
    }
}

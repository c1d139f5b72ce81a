/*
 * Declares COM calls that read and write named attributes as BSTR pairs, test whether any
 * attributes exist, and run Update and GetLastError.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("EF08950B-949E-435F-84A3-A59E3106C3BF"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public partial interface IDualTaggedValue
    {
        /// <summary>
        /// GetAttribute takes its name as a BSTR and returns a BSTR, which the marshaler copies
        /// into a managed string.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
        /// <summary>
        /// IDualRoleTag has the same three attribute calls with DispIds 10 to 12, but here they are
        /// 12 to 14, so a dispatch ID cannot be reused across the two interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        bool SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName, [In, MarshalAs(UnmanagedType.BStr)] string PropValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        bool HasAttributes();
    }
}

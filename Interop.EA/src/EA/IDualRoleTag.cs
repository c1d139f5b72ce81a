/*
 * Declares COM calls to read and write string attributes by name, to test whether any attributes
 * exist, to run Update and to fetch error text.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("8591F3CB-89D0-422C-B3F8-0AA66127CD57")]
    public interface IDualRoleTag
    {
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
        /// <summary>
        /// PropName goes out as a BSTR built from the managed string, and [In] means nothing is
        /// copied back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        bool Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        bool SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName, [In, MarshalAs(UnmanagedType.BStr)] string PropValue);
        /// <summary>
        /// A bool with no MarshalAs travels as a VARIANT_BOOL, the COM interop default for
        /// interface methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        bool HasAttributes();
    }
}

/*
 * Declares a single COM call that takes a group identifier as a BSTR and returns a bool, which is
 * marshaled by default as VARIANT_BOOL.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5DD45F27-AE6A-4CA9-A0C7-913C8018FE67"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualSecurityUser
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        bool IsMemberOf([In, MarshalAs(UnmanagedType.BStr)] string GroupID);
    }
}

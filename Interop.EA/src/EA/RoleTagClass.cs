/*
 * Wraps a COM role-tag object. It adds a name-keyed attribute read and write to the usual update
 * and error calls, all forwarded by the runtime.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3AEE08CC-7C8C-47BF-8EB1-7C7009CCA5FF"), ClassInterface(ClassInterfaceType.None)]
    public class RoleTagClass : IDualRoleTag, RoleTag
    {
        /// <summary>
        /// DispId 12 is the highest here, although the member is declared first. Declaration order
        /// has no effect on dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern bool HasAttributes();

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLastError();

        /// <summary>
        /// The property name goes out as a BSTR, and the value comes back marshalled from a BSTR
        /// into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName);

        /// <summary>
        /// Name and value are both [In] BSTRs, so nothing is copied back to the caller. The bool is
        /// the COM call's result.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string PropName, [In, MarshalAs(UnmanagedType.BStr)] string PropValue);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern bool Update();
    }
}

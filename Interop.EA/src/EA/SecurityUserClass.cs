/*
 * Wraps a COM security-user object. Its one member checks membership by a group ID string passed
 * as a BSTR.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("741CC62E-6E3A-4485-AF44-9A6DD11D2CC8"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class SecurityUserClass : IDualSecurityUser, SecurityUser
    {
        /// <summary>
        /// The bool is returned by the COM call, and GroupID is not checked on the managed side.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsMemberOf([In, MarshalAs(UnmanagedType.BStr)] string GroupID);
    }
}

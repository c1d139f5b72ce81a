/*
 * Declares a COM class whose Guid is its class ID, so `new RequirementClass()` creates the COM
 * object. The runtime forwards both extern members to that object.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DBECA942-25A0-44A1-BE5C-05A5276BD0D1")]
    [ComImport, ClassInterface(ClassInterfaceType.None)]
    public class RequirementClass : IDualRequirement, Requirement
    {
        /// <summary>
        /// The BSTR returned by COM becomes a managed string. DispId 11 must match the COM library.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern string GetLastError();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern bool Update();
    }
}

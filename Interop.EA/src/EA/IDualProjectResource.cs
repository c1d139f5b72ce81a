/*
 * Binds to a COM object's dual interface, identified by the Guid, so managed code can call Update
 * and GetLastError directly or through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("12EADEC6-AA9D-471C-99B9-337D6F7AF7EB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualProjectResource
    {
        /// <summary>
        /// Keep this declaration first, because vtable slots follow declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool Update();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

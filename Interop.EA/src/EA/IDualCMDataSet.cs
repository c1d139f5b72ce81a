/*
 * Declares a dual COM interface, callable through its vtable or through IDispatch, for reading an
 * indexed set of entries: per-index filename, position and address strings, integer start and end
 * positions, plus a child count and a child node lookup. The runtime forwards every InternalCall
 * member to the COM object, so the .NET side keeps no state of its own.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("317ED8C8-4786-4C00-B51F-8BDAB62D491C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualCMDataSet
    {
        /// <summary>
        /// Declaration order matters: for early-bound calls the runtime maps these methods to
        /// vtable slots in the order written, so reordering them breaks the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilename(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPosition(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAddress(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        int GetPositionStart(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        int GetPositionEnd(int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int GetChildCount();

        /// <summary>
        /// Marshaled as an interface pointer, so the caller gets a runtime callable wrapper around
        /// the COM object rather than a copy of the node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CMDataNode GetChildNode(int index);
    }
}

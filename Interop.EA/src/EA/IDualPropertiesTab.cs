/*
 * Declares a dual COM interface for a properties tab: adding or removing it, selecting one by
 * name, exchanging its whole definition as an XML string, and reading or writing single properties
 * by integer id. Every string crosses as a COM BSTR. Each call returns a bool status except the
 * three string getters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
    [ComImport]
    [Guid("B4A109F7-0547-4760-AEAD-D644DB74BE2F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualPropertiesTab
    {
        /// <summary>
        /// Both arguments are marshalled as BSTRs into the call, and because they are marked [In],
        /// nothing is copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)] 
        bool AddPropertiesTab([In, MarshalAs(UnmanagedType.BStr)] string TabName, [In, MarshalAs(UnmanagedType.BStr)] string PropXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool RemovePropertiesTab();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool GetPropertiesTab([In, MarshalAs(UnmanagedType.BStr)] string TabName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool SetPropertiesXML([In, MarshalAs(UnmanagedType.BStr)] string PropXML);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPropertiesXML();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool SetProperty([In]int nPropID, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// Returns the value held under nPropID as a BSTR-marshalled string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty([In]int nPropID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastError();
    }
}

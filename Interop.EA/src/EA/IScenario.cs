/*
 * Declares the dispatch-only COM interface through which .NET code reads and writes a scenario
 * object owned by a COM server. Every member call goes through IDispatch using the DispId on that
 * member, so declaration order does not matter, but each DispId must match the server's. Name,
 * Type, Notes, XMLContent, ScenarioGUID and GetLastError pass values as VARIANTs typed object.
 * Steps passes a COM object pointer, and Weight and ObjectType pass as an int and an enum.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    /// <summary>
    /// The Guid is the IID the runtime asks the COM object for. With ComImport the interface is
    /// only a description, so instances come from the server rather than from a .NET class.
    /// </summary>
    [Guid("402AD740-0B61-4FEE-BA0B-0A0B88BE84FD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [ComImport]
    public interface IScenario
    {
        /// <summary>
        /// MarshalAs Struct on get and set makes the value travel as a VARIANT, so a string, a
        /// number or an empty value may come back, and callers convert it themselves.
        /// </summary>
        [DispId(1)]
        object Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(1)]
            set;
        }
        [DispId(2)]
        object Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(2)]
            set;
        }
        [DispId(3)]
        int Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        [DispId(4)]
        object Notes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(4)]
            set;
        }
        [DispId(5)]
        object XMLContent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(5)]
            set;
        }
        [DispId(6)]
        object ScenarioGUID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(6)]
            set;
        }
        /// <summary>
        /// DispIds 7 and 8 are taken by Update and GetLastError below, so the property numbering
        /// jumps from 6 to 9.
        /// </summary>
        [DispId(9)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }
        /// <summary>
        /// Because Steps is marshaled as IDispatch, it returns a COM object wrapped for .NET and
        /// typed only as object, which the caller casts or calls late-bound.
        /// </summary>
        [DispId(10)]
        object Steps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            set;
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool Update();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
    }
}

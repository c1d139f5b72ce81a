/*
 * Declares the dispatch-only COM interface for a scenario extension object, reached through
 * IDispatch by the DispId on each member rather than by declaration order. JoiningStep and
 * Scenario pass COM object pointers, while ExtensionGUID, Join and Level pass VARIANTs. Pos and
 * ObjectType pass as an int and an enum. Update returns a bool and GetLastError returns a VARIANT,
 * the same pair IScenario declares.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    /// <summary>
    /// ComImport with this Guid lets the runtime wrap any COM object that answers to this IID, and
    /// FHidden keeps the interface out of type-library browsers.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [Guid("D9B63E8D-9C57-4600-A2E8-DD2A907F61C4")]
    [ComImport]
    public interface IScenarioExtension
    {
        [DispId(1)]
        ObjectType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        [DispId(2)]
        object ExtensionGUID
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
        object Join
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(3)]
            set;
        }
        /// <summary>
        /// JoiningStep, and Scenario at DispId 10, use IDispatch marshaling. Each getter yields a
        /// wrapped COM object typed as object, which callers cast or call late-bound.
        /// </summary>
        [DispId(4)]
        object JoiningStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            set;
        }
        /// <summary>
        /// DispIds 5 and 6 go to Update and GetLastError, so the property numbering resumes at 7.
        /// </summary>
        [DispId(7)]
        object Level
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(7)]
            set;
        }
        [DispId(9)]
        int Pos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            set;
        }
        [DispId(10)]
        object Scenario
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
        [DispId(5)]
        bool Update();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(6)]
        object GetLastError();
    }
}

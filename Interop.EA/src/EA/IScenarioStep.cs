/*
 * Declares the dispatch-only COM interface for a single step of a scenario, used from .NET by late
 * binding through IDispatch with the DispId on each member. StepGUID, Name, Uses, Results, Link,
 * State and Level travel as VARIANTs typed object. LinkedElement, Extensions and UsesElementList
 * hand over COM object pointers. Pos is a plain int, and ObjectType and StepType are enums. Update
 * and GetLastError form the same bool-and-VARIANT pair as on the other scenario interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace EA
{
    /// <summary>
    /// ComImport means no .NET class implements this interface. The Guid is the IID used when the
    /// runtime queries a COM object for it.
    /// </summary>
    [ComImport]
    [Guid("A037955B-F0EF-41F3-AF79-F42F9329E6B4")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IScenarioStep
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
        object StepGUID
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
        /// <summary>
        /// Pos is an int, so it crosses IDispatch as a 32-bit integer and needs no conversion,
        /// unlike the VARIANT-typed members around it.
        /// </summary>
        [DispId(3)]
        int Pos
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            set;
        }
        /// <summary>
        /// With MarshalAs Struct, a getter may return any VARIANT the server chooses, such as a
        /// string, or an empty VARIANT that arrives as null, so callers should check and convert
        /// the value before use.
        /// </summary>
        [DispId(4)]
        object Name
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
        object Uses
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
        object Results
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
        [DispId(7)]
        object Link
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
        /// <summary>
        /// LinkedElement, Extensions and UsesElementList are marshaled as IDispatch, so each getter
        /// returns a wrapped COM object typed as object, to be cast or called late-bound.
        /// </summary>
        [DispId(8)]
        object LinkedElement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            set;
        }
        [DispId(9)]
        object Extensions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(9)]
            set;
        }
        /// <summary>
        /// DispIds 10 and 11 are held by Update and GetLastError, so the numbering skips from 9 to
        /// 12. StepType crosses as the integer value of its enum.
        /// </summary>
        [DispId(12)]
        ScenarioStepType StepType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            set;
        }
        [DispId(13)]
        object State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(13)]
            set;
        }
        [DispId(14)]
        object Level
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [DispId(14)]
            set;
        }
        [DispId(15)]
        object UsesElementList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(15)]
            set;
        }
        /// <summary>
        /// Update's bool comes back as the direct result of the dispatch call. GetLastError below
        /// returns its VARIANT the same way and leaves the caller to interpret it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool Update();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(11)]
        object GetLastError();
    }
}

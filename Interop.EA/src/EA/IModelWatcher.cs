/*
 * Declares a late-bound COM interface whose calls report an item through by-reference arguments:
 * as a dispatch object, as a pair of ints, or as a string. Four calls return a ReloadType and one
 * returns an int.
 */
namespace EA {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Unlike the other interfaces here, it is not flagged hidden, so it stays visible in
    /// type-library browsers.
    /// </summary>
    [ComImport()]
    [Guid("E28DFECD-1073-4B66-B5E1-0E1B6F88578E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IModelWatcher {
        
        [DispId(1)]
        ObjectType ObjectType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// Item is passed by reference and marshalled as IDispatch, so the server can overwrite it
        /// with a COM object that the caller then receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        ReloadType GetReloadItem([MarshalAs(UnmanagedType.IDispatch)] ref object Item);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        ReloadType PeekReloadItem([MarshalAs(UnmanagedType.IDispatch)] ref object Item);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        ReloadType SSGetReloadItem(ref int NodeType, ref int NodeID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        ReloadType SSPeekReloadItem(ref int NodeType, ref int NodeID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        int GetRefreshXMI([MarshalAs(UnmanagedType.BStr)] ref string Item);
    }
}

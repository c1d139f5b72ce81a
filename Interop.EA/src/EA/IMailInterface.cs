/*
 * Declares a dispatch-only COM interface for a messaging object, with two properties and methods
 * named for recipient lookup, link building for several kinds of target, and sending or composing
 * messages. The runtime supplies every member's body and routes each call through IDispatch by its
 * DispId. The order of members here therefore carries no meaning, but each DispId must match what
 * the COM object expects. Most arguments and results travel as VARIANTs, so callers pass plain
 * objects and must check and cast each result themselves.
 */
namespace EA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid identifies the interface when the runtime queries the COM object. With
    /// InterfaceIsIDispatch no vtable layout is relied on, and every call is resolved by DispId.
    /// FHidden marks the interface as hidden in type-library browsers.
    /// </summary>
    [ComImport, Guid("40B47D89-3258-417C-BF4C-B7E29B469F81"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMailInterface
    {
        /// <summary>
        /// The getter and setter share DispId 1, so the runtime issues a property get or a property
        /// put on the same id, depending on which accessor is used.
        /// </summary>
        [DispId(1)]
        ObjectType ObjectType { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(2)]
        bool MessagingEnabled { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// MarshalAs Struct marshals the result as a VARIANT and unwraps it to object, so its
        /// runtime type is whatever the COM object returns.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        /// <summary>
        /// In marks sName as input only, so changes the callee makes to the VARIANT are not copied
        /// back.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetRecipientGUID([MarshalAs(UnmanagedType.Struct), In] object sName);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetElementHyperlink([MarshalAs(UnmanagedType.Struct), In] object sElementGUID, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetAttributeHyperlink([MarshalAs(UnmanagedType.Struct), In] object sAttributeGUID, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetMethodHyperlink([MarshalAs(UnmanagedType.Struct), In] object sMethodGUID, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetDiagramHyperlink([MarshalAs(UnmanagedType.Struct), In] object sDiagramGUID, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetPackageHyperlink([MarshalAs(UnmanagedType.Struct), In] object sPackageGUID, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetFileHyperlink([MarshalAs(UnmanagedType.Struct), In] object sFilePath, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Struct)]
        object GetWebHyperlink([MarshalAs(UnmanagedType.Struct), In] object sURL, [MarshalAs(UnmanagedType.Struct), In] object sLinkText);
        /// <summary>
        /// Unlike the other arguments, mfFlag is passed as the MessageFlag enum itself rather than
        /// wrapped in a VARIANT object. The bool result is converted from the COM boolean.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SendMailMessage([MarshalAs(UnmanagedType.Struct), In] object sRecipientGUIDs, [MarshalAs(UnmanagedType.Struct), In] object sSubject, MessageFlag mfFlag, [MarshalAs(UnmanagedType.Struct), In] object sMessage);
        /// <summary>
        /// Takes the same argument shapes as SendMailMessage but is dispatched at id 13; swapping
        /// the two ids would invoke the other method.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool ComposeMailMessage([MarshalAs(UnmanagedType.Struct), In] object sInitialRecipientGUIDs, [MarshalAs(UnmanagedType.Struct), In] object sInitialSubject, MessageFlag mfInitialFlag, [MarshalAs(UnmanagedType.Struct), In] object sInitialMessage);
    }
}

/*
 * Describes to the .NET runtime a COM automation interface, so that managed code can read and
 * change a package object held by an external COM server and call its operations. No member has a
 * managed body. Every property accessor and method is dispatched by the runtime through
 * IDispatch::Invoke, using the DispId it carries. Values typed object travel as VARIANTs or as
 * IDispatch pointers, so callers cast them to whatever concrete type the server put in. Child
 * objects and collections come back as further IDispatch objects, which are used late-bound in the
 * same way.
 */
namespace EA
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the interface identifier the runtime uses when it asks the COM object for this
    /// interface. Together with ComImport, it tells the runtime that the type is defined by COM and
    /// gets no managed implementation. InterfaceIsIDispatch means members are invoked by DispId
    /// rather than by vtable slot, so the order of members here does not affect calls. Changing a
    /// DispId number, however, would route the call to a different server member.
    /// </summary>
    [Guid("F46EDD79-F1C0-41C2-A490-6F83D6CA8B67")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPackage
    {
        
        /// <summary>
        /// UnmanagedType.Struct on an object maps it to a VARIANT. The getter returns whatever
        /// boxed value the server placed in the VARIANT, and the setter wraps the assigned object
        /// the same way. Every object property below that is marked Struct follows this pattern.
        /// </summary>
        [DispId(1)]
        object Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// Marked IDispatch rather than Struct, so the value is a COM object reference. The getter
        /// yields a runtime callable wrapper that callers cast or use through dynamic, and the
        /// setter needs an object the marshaler can expose as IDispatch. Elements, Diagrams,
        /// Connectors, Element and TypeInfoProperties follow the same rule.
        /// </summary>
        [DispId(2)]
        object Packages { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(3)]
        object Elements { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(4)]
        object Diagrams { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(5)]
        object Notes { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(6)]
        object IsNamespace { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// Typed int with no MarshalAs, so the value crosses as a plain 32-bit integer and needs no
        /// cast, unlike the VARIANT-typed properties. ParentID, BatchLoad and BatchSave are handled
        /// the same way.
        /// </summary>
        [DispId(7)]
        int PackageID { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(8)]
        object PackageGUID { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(9)]
        int ParentID { [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(10)]
        object Created { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(11)]
        object Modified { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(12)]
        object IsControlled { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(13)]
        object IsProtected { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(14)]
        object UseDTD { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(15)]
        object LogXML { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(16)]
        object XMLPath { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(17)]
        object Version { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(18)]
        object LastLoadDate { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(19)]
        object LastSaveDate { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(20)]
        object Flags { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(21)]
        object Owner { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(22)]
        object CodePath { [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(22)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(23)]
        object UMLVersion { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(24)]
        object TreePos { [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(25)]
        object IsModel { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        [DispId(26)]
        object Element { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(27)]
        int BatchLoad { [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(28)]
        int BatchSave { [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        [DispId(29)]
        object Connectors { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        [DispId(30)]
        object Alias { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// The result is a VARIANT, so the caller receives a boxed value whose runtime type is
        /// chosen by the server and must test that type before casting.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();
        
        /// <summary>
        /// A bool return with no MarshalAs is marshaled as a COM VARIANT_BOOL, so the server's
        /// result arrives as an ordinary true or false. In this signature a false result carries no
        /// further detail.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Update();
        
        /// <summary>
        /// Typed bool rather than object, unlike the other flag-like properties, so it reads and
        /// writes as VARIANT_BOOL without any cast.
        /// </summary>
        [DispId(33)]
        bool IsVersionControlled { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// Typed ObjectType instead of object, so the runtime converts the dispatched value into
        /// that type and callers read it without a cast.
        /// </summary>
        [DispId(34)]
        ObjectType ObjectType { [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The code identifier is sent as a VARIANT and the result comes back as an IDispatch
        /// object. The In attribute means the argument is only sent and never copied back.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCodeObject([In()] [MarshalAs(UnmanagedType.Struct)] object CodeID);
        
        /// <summary>
        /// Takes two BSTR strings in the order GUID, then ProjectType. GetCodeProject below uses
        /// the same pair in the same order, so arguments keep matching positions across the two
        /// calls.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetCodeProject([In()] [MarshalAs(UnmanagedType.BStr)] string GUID, [In()] [MarshalAs(UnmanagedType.BStr)] string ProjectType);
        
        /// <summary>
        /// Takes its identifiers as a VARIANT. ShallowGetClassCodeObjects instead takes a BSTR
        /// string, so this method accepts any value a VARIANT can hold, while that one accepts only
        /// a string.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClassCodeObjects([In()] [MarshalAs(UnmanagedType.Struct)] object CodeIDs);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so this signature reports no outcome to the
        /// caller.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GenerateSourceCode();
        
        /// <summary>
        /// For out BSTR parameters, the marshaler turns the server-allocated strings into managed
        /// strings and frees the native copies. Callers only declare two string variables and do no
        /// cleanup.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetCodeProject([MarshalAs(UnmanagedType.BStr)] out string GUID, [MarshalAs(UnmanagedType.BStr)] out string ProjectType);
        
        /// <summary>
        /// The string argument is marshaled as a BSTR, so a managed string passes directly without
        /// being boxed into a VARIANT.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object ShallowGetClassCodeObjects([In()] [MarshalAs(UnmanagedType.BStr)] string CodeIDs);
        
        /// <summary>
        /// Sent and received as a VARIANT like the other Struct properties, so reading it needs a
        /// cast to the type the server returns.
        /// </summary>
        [DispId(41)]
        object StereotypeEx { [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// DottedID is sent as a VARIANT, and the found object returns as an IDispatch reference.
        /// The signature allows a null reference, so callers check the result before using it.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object FindObject([MarshalAs(UnmanagedType.Struct)] object DottedID);
        
        /// <summary>
        /// Dispatch passes arguments by position. ConfigGuid, XMLFile and Comment share one type,
        /// so swapping any two still compiles but sends each value to the wrong parameter.
        /// KeepCheckedOut goes across as a VARIANT_BOOL.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlAdd([In()] [MarshalAs(UnmanagedType.Struct)] object ConfigGuid, [In()] [MarshalAs(UnmanagedType.Struct)] object XMLFile, [In()] [MarshalAs(UnmanagedType.Struct)] object Comment, [In()] bool KeepCheckedOut);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlRemove();
        
        /// <summary>
        /// Checkout and Checkin both take a single Comment passed as a VARIANT, so a string or any
        /// other value the VARIANT can hold is accepted by the signature.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlCheckout([MarshalAs(UnmanagedType.Struct)] object Comment);
        
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlCheckin([MarshalAs(UnmanagedType.Struct)] object Comment);
        
        /// <summary>
        /// Returns a plain 32-bit integer rather than a VARIANT, so callers compare the status
        /// against numeric values directly, with no unboxing.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int VersionControlGetStatus();
        
        /// <summary>
        /// The copy comes back as an IDispatch reference typed object, so callers cast it or use it
        /// through dynamic before reaching its members.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Clone();
        
        /// <summary>
        /// ApplyUserLock and ReleaseUserLock take no arguments and report their outcome only as a
        /// VARIANT_BOOL marshaled to bool.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ApplyUserLock();
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ReleaseUserLock();
        
        /// <summary>
        /// The group name travels as a VARIANT. ApplyGroupLockRecursive below takes it in the same
        /// form, followed by three bool flags.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ApplyGroupLock([MarshalAs(UnmanagedType.Struct)] object aGroupName);
        
        /// <summary>
        /// The single bool goes to the server as a VARIANT_BOOL, and the method returns nothing to
        /// the caller.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlGetLatest([In()] bool ForceImport);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlResynchPkgStatus([In()] bool ClearSettings);
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlPutLatest([MarshalAs(UnmanagedType.Struct)] object Comment);
        
        /// <summary>
        /// Adds a second, bool argument to the Comment that VersionControlCheckin takes, and
        /// Comment stays a VARIANT in both. PreserveCrossPkgRefs goes second by position.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VersionControlCheckinEx([In()] [MarshalAs(UnmanagedType.Struct)] object Comment, [In()] bool PreserveCrossPkgRefs);
        
        /// <summary>
        /// Both arguments are bool, so the compiler cannot catch them being swapped.
        /// SetReadOnly(true, false) sends ReadOnly true and IncludeSubPkgs false, purely by
        /// position.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetReadOnly([In()] bool ReadOnly, [In()] bool IncludeSubPkgs);
        
        /// <summary>
        /// This method and ReleaseUserLockRecursive take three bools in the same order. For
        /// example, ApplyUserLockRecursive(true, false, true) sends IncludeElements true,
        /// IncludeDiagrams false and IncludeSubPackages true, and a swapped pair still compiles.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ApplyUserLockRecursive([In()] bool IncludeElements, [In()] bool IncludeDiagrams, [In()] bool IncludeSubPackages);
        
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ReleaseUserLockRecursive([In()] bool IncludeElements, [In()] bool IncludeDiagrams, [In()] bool IncludeSubPackages);
        
        /// <summary>
        /// The three flags follow the VARIANT group name and keep the order of
        /// ApplyUserLockRecursive, so the same positional care applies.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ApplyGroupLockRecursive([In()] [MarshalAs(UnmanagedType.Struct)] object aGroupName, [In()] bool IncludeElements, [In()] bool IncludeDiagrams, [In()] bool IncludeSubPackages);
        
        /// <summary>
        /// Returned as an IDispatch object, like the other collection-valued properties, and used
        /// late-bound through its own members.
        /// </summary>
        [DispId(60)]
        object TypeInfoProperties { [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        
        /// <summary>
        /// GetTXName, GetTXAlias and GetTXNote each take a VARIANT txCode and a plain int nFlag.
        /// Each returns a BSTR that the marshaler turns into a managed string.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXName([MarshalAs(UnmanagedType.Struct)] object txCode, int nFlag);
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXAlias([MarshalAs(UnmanagedType.Struct)] object txCode, int nFlag);
        
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXNote([MarshalAs(UnmanagedType.Struct)] object txCode, int nFlag);
        
        /// <summary>
        /// SetTXName, SetTXAlias and SetTXNote take txCode and translation, both as VARIANTs, and
        /// have no int flag, unlike the matching getters. Each returns nothing, so this signature
        /// reports no outcome.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTXName([MarshalAs(UnmanagedType.Struct)] object txCode, [MarshalAs(UnmanagedType.Struct)] object translation);
        
        [DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTXAlias([MarshalAs(UnmanagedType.Struct)] object txCode, [MarshalAs(UnmanagedType.Struct)] object translation);
        
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetTXNote([MarshalAs(UnmanagedType.Struct)] object txCode, [MarshalAs(UnmanagedType.Struct)] object translation);
    }
}

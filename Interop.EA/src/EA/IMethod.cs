/*
 * Binds managed code to a COM object through a dispatch-only interface. The runtime turns each
 * member call into an IDispatch invocation keyed by its DispId, not by its position in the
 * declaration. The members fall into two groups: methods (Update, GetLastError, and three getters
 * and three setters taking a txCode) and read-write properties. Most properties travel as VARIANTs
 * typed object, a few as plain integers, and five as IDispatch object references. No fields exist
 * on the managed side, so each get or set is passed to the COM object through a runtime-provided
 * stub.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes a cast of a COM object to IMethod query for exactly this
    /// interface identifier, so the Guid must stay equal to the one the COM type library declares
    /// or the cast fails. InterfaceIsIDispatch means no vtable layout is assumed, so only the
    /// DispIds below have to match.
    /// </summary>
    [ComImport]
    [Guid("9AE5C211-CFDA-4298-8C22-51ECD11B0E37")]
    [TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMethod
    {
        /// <summary>
        /// The result comes back as a VARIANT boxed into object, so callers should test its runtime
        /// type before converting it. Its DispId is 30, right after Update's 29.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        /// <summary>
        /// The three getters (DispIds 39 to 41) share one shape. txCode is sent as a VARIANT, so
        /// any value convertible to one is accepted. nFlag is passed as a 32-bit integer. The text
        /// returns as a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXAlias([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXName([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTXNote([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [In] int nFlag);

        /// <summary>
        /// Each setter sends both txCode and translation as VARIANTs and returns nothing, so the
        /// call itself yields no success value. This one has DispId 43 although it is declared
        /// before SetTXName (42). Dispatch matches by id, so declarations may be reordered but the
        /// ids must not change.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        void SetTXAlias([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        void SetTXName([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);

        /// <summary>
        /// DispId 44 pairs this setter with GetTXNote at 41, just as 42 pairs with GetTXName at 39
        /// and 43 with GetTXAlias at 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        void SetTXNote([MarshalAs(UnmanagedType.Struct)] [In] object txCode, [MarshalAs(UnmanagedType.Struct)] [In] object translation);

        /// <summary>
        /// Takes no arguments and is the only member here returning bool, so that bool is the only
        /// outcome its own signature reports. GetLastError is a separate call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        bool Update();

        /// <summary>
        /// Like ParentID and Pos, this is declared int with no MarshalAs, so it crosses as a 32-bit
        /// integer rather than a VARIANT.
        /// </summary>
        [DispId(1)]
        int MethodID { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// This and every other object-typed property marked MarshalAs Struct is read and written
        /// as a VARIANT. A setter accepts any managed value the marshaler can turn into a VARIANT.
        /// A getter hands back whatever type the COM side chose, so a caller should not assume
        /// string or bool from the member name.
        /// </summary>
        [DispId(2)]
        object Name { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(3)]
        object Visibility { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(4)]
        object ReturnType { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(5)]
        object ReturnIsArray { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(6)]
        object Stereotype { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(7)]
        object IsStatic { [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(8)]
        object Concurrency { [DispId(8)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(8)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(9)]
        object Notes { [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Behaviour (DispId 10) and Behavior (DispId 0x23, which is 35) are two separate dispatch
        /// members. Nothing in this interface links them, so a read of one does not go through the
        /// other.
        /// </summary>
        [DispId(10)]
        object Behaviour { [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(11)]
        object Abstract { [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(12)]
        object IsSynchronized { [DispId(12)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(12)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(13)]
        object IsConst { [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(14)]
        object Style { [DispId(14)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(14)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(15)]
        object IsPure { [DispId(15)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(15)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(16)]
        object Throws { [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// From here some DispIds are written in hexadecimal: 0x11 is 17, 0x13 is 19, then 20
        /// appears in decimal and 0x15 is 21. Across the interface the ids 1 to 44 are each used
        /// exactly once: 29 and 30 go to Update and GetLastError, and 39 to 44 go to the TX
        /// methods.
        /// </summary>
        [DispId(0x11)]
        object ClassifierID { [DispId(0x11)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x11)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x12)]
        object Code { [DispId(0x12)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x12)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x13)]
        object IsRoot { [DispId(0x13)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x13)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(20)]
        object IsLeaf { [DispId(20)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(20)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x15)]
        object IsQuery { [DispId(0x15)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x15)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x16)]
        object StateFlags { [DispId(0x16)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x16)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// PreConditions, PostConditions, TaggedValues, Parameters and TypeInfoProperties marshal
        /// as IDispatch rather than VARIANT. A getter therefore yields a COM object reference
        /// wrapped by the runtime, which must be cast to a suitable interface before use. A setter
        /// expects such an object, not a plain value.
        /// </summary>
        [DispId(0x17)]
        object PreConditions { [DispId(0x17)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x17)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x18)]
        object PostConditions { [DispId(0x18)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x18)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x19)]
        object TaggedValues { [DispId(0x19)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x19)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(0x1a)]
        object Parameters { [DispId(0x1a)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x1a)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// MethodGUID is a VARIANT like Name, not a System.Guid, so whatever the getter returns
        /// must be converted before it is treated as a Guid.
        /// </summary>
        [DispId(0x1b)]
        object MethodGUID { [DispId(0x1b)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x1b)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x1c)]
        object StyleEx { [DispId(0x1c)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x1c)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// StereotypeEx (0x22, 34) and FQStereotype (0x25, 37) have DispIds separate from
        /// Stereotype (6), so each is its own dispatch call.
        /// </summary>
        [DispId(0x22)]
        object StereotypeEx { [DispId(0x22)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x22)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x23)]
        object Behavior { [DispId(0x23)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x23)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x24)]
        object Alias { [DispId(0x24)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x24)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x25)]
        object FQStereotype { [DispId(0x25)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x25)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(0x26)]
        object TypeInfoProperties { [DispId(0x26)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(0x26)][MethodImpl(MethodImplOptions.InternalCall)][param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// ObjectType is the only property declared with a type other than object or int. Its
        /// getter and setter therefore use the marshaler's default rule for that type instead of an
        /// explicit VARIANT.
        /// </summary>
        [DispId(0x1f)]
        ObjectType ObjectType { [DispId(0x1f)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1f)][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x20)]
        int ParentID { [DispId(0x20)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x20)][MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// In id order Pos (0x21, 33) sits between ParentID (32) and StereotypeEx (34), although it
        /// is declared last. The ids, not the order here, decide which member the COM object runs.
        /// </summary>
        [DispId(0x21)]
        int Pos { [DispId(0x21)][MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x21)][MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}

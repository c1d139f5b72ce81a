/*
 * Declares four COM dispatch interfaces through which managed code reads and writes properties of
 * server-side risk, resource, role tag and requirement objects. Each interface is bound to the COM
 * server by its Guid. Each member call goes through IDispatch::Invoke using the DispId on it, not
 * its position in the source. Most properties travel as VARIANTs surfaced as object, a few as int
 * or the ObjectType enum. Every interface also carries its own Update and GetLastError methods and
 * an ObjectType property.
 */
namespace EA
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the server's interface identifier, or casting a returned COM object to
    /// this interface fails. InterfaceIsIDispatch makes the runtime call by DispId through Invoke
    /// rather than through a vtable.
    /// </summary>
    [ComImport]
    [Guid("541F560B-6F5E-4BD3-8EC5-4E281F1B5B3D")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRisk
    {
        /// <summary>
        /// UnmanagedType.Struct marshals object as a VARIANT, so a getter may hand back a string, a
        /// number or null, and callers must cast or convert themselves.
        /// </summary>
        [DispId(1)]
        object Name { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(2)]
        object Type { [return: MarshalAs(UnmanagedType.Struct)] [DispId(2)] get; [DispId(2)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Typed as int, so values pass without VARIANT boxing; assigning here cannot change the
        /// underlying kind the way an object property can.
        /// </summary>
        [DispId(3)]
        int Weight { [DispId(3)] get; [DispId(3)] set; }

        [DispId(4)]
        object Notes { [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)] get; [DispId(4)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// PreserveSig is set here and on the other methods in these interfaces, while the
        /// properties do not carry it.
        /// </summary>
        [DispId(5)]
        [PreserveSig]
        bool Update();

        /// <summary>
        /// The result is a VARIANT like the object properties, so its concrete type is not fixed by
        /// this declaration.
        /// </summary>
        [DispId(6)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        /// <summary>
        /// Each property repeats its DispId on the get and set accessors so both directions invoke
        /// the same dispatch member; renumbering only one accessor would split them.
        /// </summary>
        [DispId(7)]
        ObjectType ObjectType { [DispId(7)] get; [DispId(7)] set; }
    }

    /// <summary>
    /// Uses the same dispatch pattern as IRisk. Its DispIds restart at 1, so IDs are meaningful
    /// only within one interface.
    /// </summary>
    [ComImport]
    [Guid("D7242FF1-CF9B-44C7-B0BA-D59AEF920250")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IResource
    {
        /// <summary>
        /// The name-like and date-like properties below are all VARIANTs, so DateStart and DateEnd
        /// are not marshaled as DateTime by this declaration.
        /// </summary>
        [DispId(1)]
        object Name { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(2)]
        object Role { [return: MarshalAs(UnmanagedType.Struct)] [DispId(2)] get; [DispId(2)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(3)]
        object Time { [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)] get; [DispId(3)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(4)]
        object Notes { [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)] get; [DispId(4)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(5)]
        object PercentComplete { [return: MarshalAs(UnmanagedType.Struct)] [DispId(5)] get; [DispId(5)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(6)]
        object DateStart { [return: MarshalAs(UnmanagedType.Struct)] [DispId(6)] get; [DispId(6)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(7)]
        object DateEnd { [return: MarshalAs(UnmanagedType.Struct)] [DispId(7)] get; [DispId(7)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(8)]
        object History { [return: MarshalAs(UnmanagedType.Struct)] [DispId(8)] get; [DispId(8)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// ActualHours and ExpectedHours are the only int properties here; PercentComplete, by
        /// contrast, is a VARIANT.
        /// </summary>
        [DispId(9)]
        int ActualHours { [DispId(9)] get; [DispId(9)] set; }

        [DispId(10)]
        int ExpectedHours { [DispId(10)] get; [DispId(10)] set; }

        [DispId(11)]
        [PreserveSig]
        bool Update();

        [DispId(12)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        [DispId(13)]
        ObjectType ObjectType { [DispId(13)] get; [DispId(13)] set; }
    }

    /// <summary>
    /// Unlike the other interfaces, this one adds per-attribute access by name through GetAttribute
    /// and SetAttribute, alongside its fixed properties.
    /// </summary>
    [ComImport]
    [Guid("8A3D99F6-A88D-4D1B-8E71-70DC3A3A2621")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRoleTag
    {
        /// <summary>
        /// PropertyGUID and ElementGUID are VARIANTs rather than System.Guid, so callers receive
        /// whatever form the server stores.
        /// </summary>
        [DispId(1)]
        object PropertyGUID { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(2)]
        object ElementGUID { [return: MarshalAs(UnmanagedType.Struct)] [DispId(2)] get; [DispId(2)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(3)]
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)] get; [DispId(3)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(4)]
        object Value { [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)] get; [DispId(4)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(5)]
        object BaseClass { [return: MarshalAs(UnmanagedType.Struct)] [DispId(5)] get; [DispId(5)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(6)]
        [PreserveSig]
        bool Update();

        [DispId(7)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        [DispId(8)]
        ObjectType ObjectType { [DispId(8)] get; [DispId(8)] set; }

        /// <summary>
        /// FQName takes DispId 9, after ObjectType at 8, so the IDs follow the server's numbering
        /// rather than grouping the properties together.
        /// </summary>
        [DispId(9)]
        object FQName { [return: MarshalAs(UnmanagedType.Struct)] [DispId(9)] get; [DispId(9)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Returns its result marshaled as a BSTR into a string, unlike the VARIANT results
        /// elsewhere; the attribute name itself is passed as a VARIANT.
        /// </summary>
        [DispId(10)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName);

        /// <summary>
        /// Both the name and the value go in as VARIANTs, so a caller can pass a string or a number
        /// without converting first.
        /// </summary>
        [DispId(11)]
        [PreserveSig]
        bool SetAttribute([MarshalAs(UnmanagedType.Struct)] object PropName, [MarshalAs(UnmanagedType.Struct)] object PropValue);

        /// <summary>
        /// Returns a bool rather than a count, so a caller learns only whether attributes exist,
        /// not how many.
        /// </summary>
        [DispId(12)]
        [PreserveSig]
        bool HasAttributes();
    }

    /// <summary>
    /// Follows the same dispatch pattern, with the most properties of the four interfaces.
    /// </summary>
    [ComImport]
    [Guid("AA2093F7-9FCB-40E8-A1AA-3D4C6E707E17")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRequirement
    {
        [DispId(1)]
        object Name { [return: MarshalAs(UnmanagedType.Struct)] [DispId(1)] get; [DispId(1)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// RequirementID is a VARIANT, separate from the int ParentID below.
        /// </summary>
        [DispId(2)]
        object RequirementID { [return: MarshalAs(UnmanagedType.Struct)] [DispId(2)] get; [DispId(2)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(3)]
        object Type { [return: MarshalAs(UnmanagedType.Struct)] [DispId(3)] get; [DispId(3)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(4)]
        object Status { [return: MarshalAs(UnmanagedType.Struct)] [DispId(4)] get; [DispId(4)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(5)]
        object Stability { [return: MarshalAs(UnmanagedType.Struct)] [DispId(5)] get; [DispId(5)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(6)]
        object Difficulty { [return: MarshalAs(UnmanagedType.Struct)] [DispId(6)] get; [DispId(6)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(7)]
        object Priority { [return: MarshalAs(UnmanagedType.Struct)] [DispId(7)] get; [DispId(7)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(8)]
        object LastUpdate { [return: MarshalAs(UnmanagedType.Struct)] [DispId(8)] get; [DispId(8)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(9)]
        object Notes { [return: MarshalAs(UnmanagedType.Struct)] [DispId(9)] get; [DispId(9)] [param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(10)]
        [PreserveSig]
        bool Update();

        [DispId(11)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetLastError();

        [DispId(12)]
        ObjectType ObjectType { [DispId(12)] get; [DispId(12)] set; }

        /// <summary>
        /// ParentID is an int, so it marshals without VARIANT conversion.
        /// </summary>
        [DispId(13)]
        int ParentID { [DispId(13)] get; [DispId(13)] set; }
    }
}

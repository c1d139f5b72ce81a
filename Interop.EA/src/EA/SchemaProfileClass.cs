/*
 * Wraps a COM schema profile with three setters that forward through the runtime. Only
 * SetCapability returns a status.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8E73287A-D347-4BBE-A8D9-E771BBED9148")]
    public class SchemaProfileClass : IEADualSchemaProfile, SchemaProfile
    {
        /// <summary>
        /// This returns void, so a failure reaches the caller only as an exception translated from
        /// a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void SetProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// This takes a bool value rather than a string and returns a bool.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SetCapability([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool Value);

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExportFormat([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }
}

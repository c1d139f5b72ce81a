/*
 * Wraps a COM schema property with three bool predicates, DispIds 14 to 16, each forwarded by the
 * runtime.
 */
namespace EA
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("469DCD00-5E65-4793-87F9-0CB76E2AC54C"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class SchemaPropertyClass : IEADualSchemaProperty, SchemaProperty
    {
        /// <summary>
        /// Declared order is 15, 14, 16. Only the DispId values matter to COM dispatch.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsInline();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern bool IsPrimitive();

        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsByReference();
    }
}

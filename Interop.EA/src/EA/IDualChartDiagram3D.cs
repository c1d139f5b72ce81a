/*
 * Declares a dual COM interface with two 3D diagram settings, a rendering type and wall drawing
 * options, both taken as plain ints; SetDrawWallOptions also takes a bRedraw flag.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace EA
{
    [ComImport]
    [Guid("04CD7CF0-43AD-434B-AEE7-D9DC91F99E81")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDualChartDiagram3D
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void SetRenderingType(
			[In] int renderType);
				
        [MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void SetDrawWallOptions(
			[In] int options, 
			[In] bool bRedraw);
	}
}

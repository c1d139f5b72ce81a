/*
 * Wraps the 3D diagram object that ChartClass.GetDiagram3D returns. Both methods take plain ints
 * rather than enums, so passing a ChartDrawWallOptions combination such as
 * FILL_FLOOR|OUTLINE_FLOOR (16|32 = 48) to SetDrawWallOptions needs an explicit cast to int.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("1F0D7A9C-2F0A-4380-9C5D-8BE7D84F14C6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ChartDiagram3DClass : ChartDiagram3D, IDualChartDiagram3D
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void SetRenderingType([In] int renderType);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDrawWallOptions([In] int options, [In] bool bRedraw);
	}
}

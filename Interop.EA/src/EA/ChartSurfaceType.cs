using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	/// <summary>
	/// Two values: STANDARD = 0, LEVELS = 1.
	/// </summary>
	[Guid("FFB264AC-ADE1-4C3E-8A9B-5675AEDD3F3C")]
	public enum ChartSurfaceType
	{
		chartSurfaceTypeSTANDARD,
		chartSurfaceTypeLEVELS,
	}
}

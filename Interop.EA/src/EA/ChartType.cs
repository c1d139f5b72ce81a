using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	/// <summary>
	/// Positional values: DEFAULT = 0 through RANGE = 4. Used with ChartCategory in CreateSeriesEx
	/// and SetChartType.
	/// </summary>
	[Guid("9866A66E-93BA-4DB3-9820-710578A31AD6")]
	public enum ChartType
	{
		chartTypeDEFAULT,
		chartTypeSIMPLE,
		chartTypeSTACKED,
		chartType100STACKED,
		chartTypeRANGE,
	}
}

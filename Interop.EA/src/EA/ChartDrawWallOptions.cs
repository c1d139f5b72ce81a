/*
 * Bit flags for drawing 3D walls and the floor. Each single flag is a power of two from 1 to 32,
 * and the combined members are sums of those flags. For example, DRAW_LEFT_WALL is 3 = 1+2,
 * DRAW_ALL_WALLS is 15 = 3+12, and FILL_ALL is 21 = 1+4+16.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EA
{
	[Guid("F8D20A0B-8CCC-49AA-9CD1-6FEBC3EA3885")]
	public enum ChartDrawWallOptions
	{
		chartDWO_NONE,
		chartDWO_FILL_LEFT_WALL,
		chartDWO_OUTLINE_LEFT_WALL = 2,
		chartDWO_FILL_RIGHT_WALL = 4,
		chartDWO_OUTLINE_RIGHT_WALL = 8,
		chartDWO_FILL_FLOOR = 16,
		chartDWO_OUTLINE_FLOOR = 32,
		chartDWO_DRAW_ALL = 65535,
		chartDWO_DRAW_LEFT_WALL = 3,
		chartDWO_DRAW_RIGHT_WALL = 12,
		chartDWO_DRAW_FLOOR = 48,
		chartDWO_DRAW_ALL_WALLS = 15,
		chartDWO_OUTLINE_ALL_WALLS = 10,
		chartDWO_OUTLINE_ALL = 42,
		chartDWO_FILL_ALL_WALLS = 5,
		chartDWO_FILL_ALL = 21,
		/// <summary>
		/// DEFAULT has the same value, 42, as OUTLINE_ALL, so the two cannot be told apart at run
		/// time, and ToString may return either name.
		/// </summary>
		chartDWO_DEFAULT = 42,
	}
}

/*
 * Formats doubles for SVG output by rounding to three decimals with a '.' separator under any
 * culture, so 2.34567 gives 2.346.
 */
using System;
using System.Globalization;
using MelteBex.Components.EAShapeScript2Svg.CodeDom;

namespace MelteBex.Components.EAShapeScript2Svg.Generator;

public static class Utils
{
    private static readonly NumberFormatInfo _decimalPointSeperator = new NumberFormatInfo { NumberDecimalSeparator = "." };
    public static string ToValidSvgDecimal(this double number) { return Math.Round(number, 3).ToString(_decimalPointSeperator); }
}

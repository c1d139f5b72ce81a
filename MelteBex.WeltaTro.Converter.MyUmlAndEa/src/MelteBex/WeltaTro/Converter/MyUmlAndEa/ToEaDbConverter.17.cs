/*
 * Declares a private two-value mode enumeration nested in the partial converter class.
 */
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
	public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
	{
		private enum ConversionMode
		{
			/// <summary>
			/// Zero, so an unassigned ConversionMode field or variable equals Default.
			/// </summary>
			Default = 0,
			Alternative = 1,
		}
	}
}

using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Each factory method returns a new converter built on the given reader, so callers get a fresh
/// instance per call and share only the reader.
/// </summary>
public class EaConverterFactory
{
	public static ConverterBase EaDbToUml(IModelReader sourceRepository, ConversionOptions options)
	{
		return new ToUmlConverter(sourceRepository, options);
	}
	/// <summary>
	/// Overload without options; the converter's own constructor decides the option defaults.
	/// </summary>
	public static ConverterBase EaDbToUml(IModelReader sourceRepository)
	{
		return new ToUmlConverter(sourceRepository);
	}
	public static ConverterBase UmlToEaDb(IModelReader sourceRepository)
	{
		return new ToEaDbConverter(sourceRepository);
	}
	/// <summary>The SysML v2 half of the whole model is not built (its converters are left out), so this reads UML.</summary>
	public static ConverterBase EaDbToWholeModel(IModelReader sourceRepository)
	{
		return new ToUmlConverter(sourceRepository);
	}
	public static ConverterBase WholeModelToEaDb(IModelReader sourceRepository)
	{
		return new ToEaDbConverter(sourceRepository);
	}
}

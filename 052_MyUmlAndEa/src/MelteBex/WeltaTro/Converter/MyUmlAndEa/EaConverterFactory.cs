using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Each factory method returns a new converter built on the given reader, so callers get a fresh
/// instance per call and share only the reader.
/// </summary>
public class EaConverterFactory
{
	public static ConverterBase EaDbToSysML(IModelReader sourceRepository)
	{
		return new SysMLv2ElementConverter(sourceRepository);
	}
	public static ConverterBase EaDbToUml(IModelReader sourceRepository, ConversionOptions options)
	{
		return new EaDbToUmlConverter(sourceRepository, options);
	}
	/// <summary>
	/// Overload without options; the converter's own constructor decides the option defaults.
	/// </summary>
	public static ConverterBase EaDbToUml(IModelReader sourceRepository)
	{
		return new EaDbToUmlConverter(sourceRepository);
	}
	public static ConverterBase SysMLToEaDb(IModelReader sourceRepository)
	{
		return new SysMLToEaDbConverter(sourceRepository);
	}
	public static ConverterBase UmlToEaDb(IModelReader sourceRepository)
	{
		return new UmlToEaDbConverter(sourceRepository);
	}
	public static ConverterBase EaDbToWholeModel(IModelReader sourceRepository)
	{
		return new EaModelConverter(sourceRepository);
	}
	public static ConverterBase WholeModelToEaDb(IModelReader sourceRepository)
	{
		return new ModelTypeConverter(sourceRepository);
	}
}

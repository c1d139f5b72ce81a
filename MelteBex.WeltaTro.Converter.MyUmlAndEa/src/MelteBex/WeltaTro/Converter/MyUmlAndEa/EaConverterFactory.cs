using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Each factory method returns a new converter built on the given reader, so callers get a fresh
/// instance per call and share only the reader.
/// </summary>
public class EaConverterFactory
{
#if OTHER_VERSION // left out (README): SysMLv2ElementConverter needs PropertyName constants that exist nowhere; nothing calls EaDbToSysML
	public static ConverterBase EaDbToSysML(IModelReader sourceRepository)
	{
		return new SysMLv2ElementConverter(sourceRepository);
	}
#endif
	public static ConverterBase EaDbToUml(IModelReader sourceRepository, ConversionOptions options)
	{
#if OTHER_VERSION // left out (README): EaDbToUmlConverter needs the hidden StringTable and another MyUml model; built: ToUmlConverter
		return new EaDbToUmlConverter(sourceRepository, options);
#else
		return new ToUmlConverter(sourceRepository, options);
#endif
	}
	/// <summary>
	/// Overload without options; the converter's own constructor decides the option defaults.
	/// </summary>
	public static ConverterBase EaDbToUml(IModelReader sourceRepository)
	{
#if OTHER_VERSION // left out (README): EaDbToUmlConverter needs the hidden StringTable and another MyUml model; built: ToUmlConverter
		return new EaDbToUmlConverter(sourceRepository);
#else
		return new ToUmlConverter(sourceRepository);
#endif
	}
#if OTHER_VERSION // left out (README): SysMLToEaDbConverter needs EaProperties/UmlAndEaProperties that exist nowhere; nothing calls SysMLToEaDb
	public static ConverterBase SysMLToEaDb(IModelReader sourceRepository)
	{
		return new SysMLToEaDbConverter(sourceRepository);
	}
#endif
	public static ConverterBase UmlToEaDb(IModelReader sourceRepository)
	{
#if OTHER_VERSION // left out (README): UmlToEaDbConverter needs the hidden StringTable and constants that exist nowhere; built: ToEaDbConverter
		return new UmlToEaDbConverter(sourceRepository);
#else
		return new ToEaDbConverter(sourceRepository);
#endif
	}
	/// <summary>The SysML v2 half of the whole model is not built (its converters are left out), so this reads UML.</summary>
	public static ConverterBase EaDbToWholeModel(IModelReader sourceRepository)
	{
#if OTHER_VERSION // left out (README): EaModelConverter joins the left-out EaDbToUmlConverter and SysMLv2ElementConverter; built: ToUmlConverter
		return new EaModelConverter(sourceRepository);
#else
		return new ToUmlConverter(sourceRepository);
#endif
	}
	public static ConverterBase WholeModelToEaDb(IModelReader sourceRepository)
	{
#if OTHER_VERSION // left out (README): ModelTypeConverter joins the left-out UmlToEaDbConverter and SysMLToEaDbConverter; built: ToEaDbConverter
		return new ModelTypeConverter(sourceRepository);
#else
		return new ToEaDbConverter(sourceRepository);
#endif
	}
}

/*
 * Routes each intermediate object to a UML or a SysML converter according to its ModelType. Both
 * converters are built once over the base's SourceRepository and receive the current Profiles on
 * every Convert call; any other model type yields no elements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.DataModels.WeltaTro.MetaData;

internal class ModelTypeConverter : ConverterBase
{
    private readonly UmlToEaDbConverter umlConverter;
    private readonly SysMLToEaDbConverter sysMLConverter;
    public ModelTypeConverter(IModelReader modelReader) : base(modelReader)
    {
        umlConverter = new UmlToEaDbConverter(SourceRepository);
        sysMLConverter = new SysMLToEaDbConverter(SourceRepository);
    }
    public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
    {
        // Profiles are copied on each call rather than in the constructor, so whatever Profiles
        // this converter holds at call time reaches both inner converters.
        umlConverter.Profiles = Profiles;
        sysMLConverter.Profiles = Profiles;
        var modelType = intermediateObject.ModelType;
        if (modelType == ModelType.UML) return umlConverter.Convert(intermediateObject);
        if (modelType == ModelType.SysML) return sysMLConverter.Convert(intermediateObject);
        return Array.Empty<IIntermediateElement>();
    }
}

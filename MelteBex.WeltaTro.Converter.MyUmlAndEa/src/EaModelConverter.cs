/*
 * Sends each intermediate object to either a UML or a SysML v2 element converter, based on the EA
 * table the object came from. Both converters are first given the current profiles. Objects from
 * the six table kinds marked unsupported yield no elements. Errors from both converters are merged
 * into a single result.
 */
using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Converter.MyUmlAndEa;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;

internal class EaModelConverter : ConverterBase
{
	private readonly SysMLv2ElementConverter _sysML2TypeConverter;
	private readonly EaDbToUmlConverter _umlTypeConverter;

	public EaModelConverter(MelteBex.WeltaTro.Contracts.ModelReaders.IModelReader sourceRepository)
		: base(sourceRepository)
	{
		_umlTypeConverter = new EaDbToUmlConverter(this.SourceRepository);
		_sysML2TypeConverter = new SysMLv2ElementConverter(this.SourceRepository);
	}

	public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject source)
	{
		// Profiles are reassigned on every call, so both converters see the current value before
		// enumerating.
		_umlTypeConverter.Profiles = Profiles;
		_sysML2TypeConverter.Profiles = Profiles;
		switch (GetModelType(source))
		{
			case ModelType.MyUml:
				return _umlTypeConverter.EnumerateElements(source);
			case ModelType.SysMl2:
				return _sysML2TypeConverter.EnumerateElements(source);
			default:
				return [];
		}
	}

	internal static ModelType GetModelType(IIntermediateObject source)
	{
		// A null source counts as unsupported, so Convert returns an empty sequence instead of
		// throwing.
		if (source == null)
		{
			return ModelType.Unsupported;
		}

		var eaTable = ((IReadOnlyIntermediateObject)source).GetEaTable();
		switch (eaTable)
		{
			case MelteBex.DataModels.EaDb.EaTable.t_attribute:
			case MelteBex.DataModels.EaDb.EaTable.t_connector:
			case MelteBex.DataModels.EaDb.EaTable.t_diagram:
			case MelteBex.DataModels.EaDb.EaTable.t_diagramlinks:
			case MelteBex.DataModels.EaDb.EaTable.t_diagramobjects:
			case MelteBex.DataModels.EaDb.EaTable.t_package:
				return ModelType.Unsupported;
			case MelteBex.DataModels.EaDb.EaTable.t_object:
				return ModelType.SysMl2;
			// Any table not listed above, including unknown ones, falls back to UML.
			default:
				return ModelType.MyUml;
		}
	}

	public override MelteBex.WeltaTro.Contracts.ErrorHandling.ModelErrors GetModelErrors()
	{
		return _umlTypeConverter.GetModelErrors()
			.CombineWith(_sysML2TypeConverter.GetModelErrors());
	}
}

/*
 * Converts one intermediate object into EA database row form. An object with no UML type goes
 * through unchanged, together with its out-references. Otherwise a ToEaDBConversionData is built
 * and the EA table is taken from the object; when none is recorded, the table and EA kind are
 * derived from the UML kind and written into meta info. Tags, then the kind's defined properties,
 * are copied onto the new object as column values. ConvertUmlType then does the kind-specific
 * work, and its collected elements are returned.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

/// <summary>
/// Writes MyUml back as EA database rows, the inverse of ToUmlConverter: the EA columns kept as
/// tags become columns again, each value property of the element's kind goes to its column, and a
/// new element gets the table and Object_Type / Connector_Type of its kind.
/// </summary>
public partial class ToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
{
    /// <summary>UML kinds that EA stores in t_connector.</summary>
    private static readonly HashSet<AllUmlTypes> ConnectorKinds =
    [
        AllUmlTypes.Association, AllUmlTypes.Generalization, AllUmlTypes.Dependency, AllUmlTypes.Realization, AllUmlTypes.Usage,
        AllUmlTypes.Abstraction, AllUmlTypes.ControlFlow, AllUmlTypes.ObjectFlow, AllUmlTypes.Transition, AllUmlTypes.InformationFlow,
        AllUmlTypes.Include, AllUmlTypes.Extend, AllUmlTypes.Substitution, AllUmlTypes.PackageImport, AllUmlTypes.PackageMerge,
        AllUmlTypes.Deployment, AllUmlTypes.Manifestation, AllUmlTypes.InterfaceRealization, AllUmlTypes.ComponentRealization,
        AllUmlTypes.TemplateBinding, AllUmlTypes.Connector, AllUmlTypes.Message, AllUmlTypes.CommunicationPath,
    ];

    public ToEaDbConverter(IModelReader sourceRepository) : base(sourceRepository, ToUmlConverter.EaOptions)
    {
    }

    /// <summary>
    /// Kinds not named in the cases go to t_connector when they are in ConnectorKinds and otherwise
    /// to t_object. For example, Association gives t_connector.
    /// </summary>
    private static EaTable TableOf(AllUmlTypes umlType) => umlType switch
    {
        AllUmlTypes.Model or AllUmlTypes.Package => EaTable.t_package,
        AllUmlTypes.Property => EaTable.t_attribute,
        AllUmlTypes.Operation => EaTable.t_operation,
        AllUmlTypes.Parameter => EaTable.t_operationparams,
        AllUmlTypes.ea_Diagram => EaTable.t_diagram,
        AllUmlTypes.ea_DiagramObject => EaTable.t_diagramobjects,
        AllUmlTypes.ea_DiagramLink => EaTable.t_diagramlinks,
        _ => ConnectorKinds.Contains(umlType) ? EaTable.t_connector : EaTable.t_object,
    };

    public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
    {
        // Materialised once because both return paths emit these references.
        var outReferences = SourceRepository.GetOutReferences(intermediateObject.Identifier).ToList();
        var umlType = intermediateObject.GetUmlType();
        // Rows ToUmlConverter passed through are EA rows already.
        if (umlType == AllUmlTypes.None)
        {
            return [.. outReferences, intermediateObject];
        }

        var data = new ToEaDBConversionData(intermediateObject, Options) { ModelObjectType = umlType, OutReferences = outReferences };
        var table = intermediateObject.GetEaTable();
        // The enum default means no table was recorded for the object, so it is treated as new.
        if (table == default)
        {
            // An element made on the UML side: its table and EA kind follow its UML kind.
            table = TableOf(umlType);
            data.New.SetMetaInfo(MetaInfoTag.TableName, table.ToString());
            // Reverse lookup: the first EaKindNames entry whose value is this UML kind supplies
            // the EA kind name. When no entry matches, the default pair's null Key falls back to
            // the UML kind's own name.
            var eaKind = ToUmlConverter.EaKindNames.FirstOrDefault(kind => kind.Value == umlType).Key ?? umlType.ToString();
            // Connector rows record their kind under the connector type key. Every other table
            // records it under EaType.
            data.New.SetMetaInfo(table == EaTable.t_connector ? InMemoryDb.INFO_KEY_CONNECTOR_TYPE : MetaInfoTag.EaType, eaKind);
        }
        data.Table = table;

        foreach (var tag in intermediateObject.Tags)
        {
            data.New.SetProperty(tag.Name, tag.Value);
        }
        foreach (var definition in ToUmlConverter.DefinitionOf(umlType).Properties)
        {
            var value = intermediateObject.GetPropertyValue(definition.BagName, string.Empty);
            if (value != null)
            {
                // A boolean definition turns a parsable value into "1" or "0", so "True" becomes
                // "1" and "false" becomes "0". Non-boolean values, and values that do not parse as
                // a bool, are written unchanged.
                data.New.SetProperty(ToUmlConverter.ColumnOf(table, definition.BagName),
                    definition.Type == typeof(bool) && bool.TryParse(value, out var flag) ? (flag ? "1" : "0") : value);
            }
        }

        // Nothing is emitted only when the kind-specific conversion returns false and also sets
        // DoYieldBreak.
        if (!ConvertUmlType(umlType, data) && data.DoYieldBreak)
        {
            return [];
        }
        // Output order is extra yielded elements, converted references, the original
        // out-references, and last the converted object itself.
        return [.. data.YieldReturnElements, .. data.ConvertedReferences, .. outReferences, data.New.Object];
    }
}

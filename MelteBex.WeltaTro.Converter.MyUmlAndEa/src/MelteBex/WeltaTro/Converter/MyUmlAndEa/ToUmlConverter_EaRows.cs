using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.Constants;
using MelteBex.DataModels.MyUml.Definitions;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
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
/// Reads the EA database model (021's rows: the t_* columns as properties in the empty namespace,
/// the table and EA type as info tags) as MyUml: one row becomes one element of the UML kind its
/// table and Object_Type / Connector_Type name, each value property of that kind takes its column,
/// the other filled columns stay as tags (all in the empty namespace) and the row's references are kept.
/// </summary>
public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    /// <summary>EA columns and MyUml properties both live in the empty namespace (the facade reads them there).</summary>
    internal static readonly ConversionOptions EaOptions = new(string.Empty, string.Empty, string.Empty);

    /// <summary>EA names of element and connector kinds that differ from the UML metaclass name.</summary>
    internal static readonly Dictionary<string, AllUmlTypes> EaKindNames = new()
    {
        ["Note"] = AllUmlTypes.Comment, ["Object"] = AllUmlTypes.InstanceSpecification, ["Part"] = AllUmlTypes.Property,
        ["Decision"] = AllUmlTypes.DecisionNode, ["Synchronization"] = AllUmlTypes.ForkNode, ["Realisation"] = AllUmlTypes.Realization,
        ["Aggregation"] = AllUmlTypes.Association, ["StateFlow"] = AllUmlTypes.Transition, ["Sequence"] = AllUmlTypes.Message,
    };

    /// <summary>
    /// References by which 021 ties a diagram to its package or element, a diagram object and a diagram link to
    /// their diagram; in UML these own them (a package owns its diagrams, a diagram its graph nodes and edges).
    /// </summary>
    private static readonly string[] DiagramOwnerReferences = ["diagram.owner", Constants.EATable_Diagram, "DiagramId"];

    /// <summary>
    /// References by which 021 ties a connector to its source and target element, with the names the facade reads them by;
    /// a relationship is owned by its source, as the connectors own the relationships they read, and needs both its ends
    /// (strong references: a model view removes a relationship with its end).
    /// </summary>
    private static readonly Dictionary<string, string[]> ConnectorEndReferences = new()
    {
        ["Uml2_Source"] = [Consts.IN_OUT_REF_NAME, nameof(MyUmlReference.Source)], ["Uml2_Target"] = [nameof(MyUmlReference.Target)],
    };

    /// <summary>References by which 021 ties a diagram object to the element and a diagram link to the connector it shows.</summary>
    private static readonly string[] DiagramElementReferences = [Constants.EATable_Object, "ObjectId"];

    /// <summary>The bounds of a diagram object: the names the facade reads them by and the t_diagramobjects columns that hold them.</summary>
    private static readonly Dictionary<string, string> NodeBounds = new()
    {
        ["Left"] = Constants.RectLeft, ["Top"] = Constants.RectTop, ["Right"] = Constants.RectRight, ["Bottom"] = Constants.RectBottom,
    };

    public ToUmlConverter(IModelReader sourceRepository) : this(sourceRepository, EaOptions)
    {
    }

    public ToUmlConverter(IModelReader sourceRepository, ConversionOptions options) : base(sourceRepository, options)
    {
    }

    /// <summary>The EA column that holds a MyUml value property of a row of the given table.</summary>
    internal static string ColumnOf(EaTable table, string propertyName) => propertyName switch
    {
        "Documentation" => table == EaTable.t_object ? PropertyEaDb.NotesObjectEa : ModelReaderNames.prop_Notes,
        "Visibility" => PropertyEaDb.Scope,
        "IsAbstract" => PropertyEaDb.Abstract,
        "Guid" => EaDbFields.EaObject.EaGuid,
        "Lower" => "LowerBound",
        "Upper" => "UpperBound",
        "IsReadOnly" => "Const",
        _ => propertyName,
    };

    /// <summary>The MyUml definition of a kind; the diagram kinds, which MyUml defines no properties for, are named elements.</summary>
    internal static UmlTypeDefinition DefinitionOf(AllUmlTypes umlType) =>
        MyUmlDefinition.GetUmlTypeDefinition(umlType) ?? MyUmlDefinition.GetUmlTypeDefinition(typeof(IMyNamedElement));

    internal static AllUmlTypes UmlKindOf(string eaKind) =>
        EaKindNames.TryGetValue(eaKind ?? string.Empty, out var umlType) ? umlType : eaKind.ToEnum(AllUmlTypes.None);

    /// <summary>The UML kind of a row; rows of tables without one (tags, xrefs, ...) give None.</summary>
    private static AllUmlTypes GetUmlType(ToUmlConversionData data) => data.Table switch
    {
        // A package without a parent is a root: the model.
        EaTable.t_package => data.Original.GetProperty(EaPropertyNamesConst.ea_ParentID) == "0" ? AllUmlTypes.Model : AllUmlTypes.Package,
        EaTable.t_object => UmlKindOf(data.ObjectType),
        EaTable.t_connector => UmlKindOf(data.Original.GetMetaInfo(InMemoryDb.INFO_KEY_CONNECTOR_TYPE)),
        EaTable.t_attribute => AllUmlTypes.Property,
        EaTable.t_operation => AllUmlTypes.Operation,
        EaTable.t_operationparams => AllUmlTypes.Parameter,
        EaTable.t_objectconstraint => AllUmlTypes.Constraint,
        EaTable.t_diagram => AllUmlTypes.ea_Diagram,
        EaTable.t_diagramobjects => AllUmlTypes.ea_DiagramObject,
        EaTable.t_diagramlinks => AllUmlTypes.ea_DiagramLink,
        _ => AllUmlTypes.None,
    };

    public override IEnumerable<Identifier> GetOwned(Identifier ownerId) =>
        base.GetOwned(ownerId).Concat(DiagramOwnerReferences.Append("Uml2_Source").SelectMany(name => SourceRepository.GetInReferences(ownerId, name)).Select(reference => reference.Source));

    public override IEnumerable<IIntermediateElement> Convert(IIntermediateObject intermediateObject)
    {
        var data = new ToUmlConversionData(intermediateObject, Options)
        {
            Table = intermediateObject.GetEaTable(),
            ObjectType = intermediateObject.MetaInfo.GetInfoTag(MetaInfoTag.EaType) ?? string.Empty,
            OutReferences = SourceRepository.GetOutReferences(intermediateObject.Identifier)
                .Select(reference => DiagramOwnerReferences.Contains(reference.GroupName)
                    ? new IntermediateReference(reference.Source, reference.Target, Consts.IN_OUT_REF_NAME)
                    : DiagramElementReferences.Contains(reference.GroupName) ? new IntermediateReference(reference.Source, reference.Target, "Element") : reference)
                .SelectMany(reference => ConnectorEndReferences.TryGetValue(reference.GroupName, out var names)
                    ? names.Select(name => name == Consts.IN_OUT_REF_NAME ? new IntermediateReference(reference.Source, reference.Target, name)
                        : new IntermediateReference(reference.Source, reference.Target, name, ReferenceConstraints.Strong)).Append(reference) : [reference]).ToList(),
        };
        data.ModelObjectType = GetUmlType(data);
        // Rows that are no UML element pass through unchanged, as ConverterBase passes them.
        if (data.ModelObjectType == AllUmlTypes.None)
        {
            return [.. data.OutReferences, intermediateObject];
        }

        data.New.SetUmlType(data.ModelObjectType);
        var usedColumns = new HashSet<string>();
        foreach (var definition in DefinitionOf(data.ModelObjectType).Properties)
        {
            var column = ColumnOf(data.Table, definition.BagName);
            var value = data.Original.GetProperty(column);
            if (value != null && usedColumns.Add(column))
            {
                // EA keeps flags as 0/1.
                data.New.SetProperty(definition.BagName,
                    definition.Type == typeof(bool) ? (value == "1" ? "true" : value == "0" ? "false" : value) : value);
            }
        }

        // The facade reads a diagram's kind from this info tag.
        if (data.Table == EaTable.t_diagram)
        {
            data.New.SetMetaInfo("diagram-type", data.Original.GetMetaInfo("Diagram_Type"));
        }

        // The facade reads a node's bounds under its own names, and its hyperlink, empty where EA's row has none.
        if (data.Table == EaTable.t_diagramobjects)
        {
            foreach (var bound in NodeBounds)
            {
                data.New.SetProperty(bound.Key, data.Original.GetProperty(bound.Value));
            }
            data.New.SetProperty("Hyperlink", data.Original.GetProperty("Hyperlink") ?? string.Empty);
        }

        foreach (var column in intermediateObject.PropertyBag.Where(p => !usedColumns.Contains(p.Name) && !string.IsNullOrEmpty(p.Value)))
        {
            data.New.SetTag(column.Name, column.Value);
        }

        if (!ConvertUmlType(data.ModelObjectType, data) && data.DoYieldBreak)
        {
            return [];
        }
        return [.. data.YieldReturnElements, .. data.ConvertedReferences, .. data.OutReferences, data.New.Object];
    }
}

/*
 * Defines three table writers, TaskTable, NoteTable and ScriptTable, that share one pattern. Each
 * constructor names its table through the base constructor. It then registers its ordered column
 * list and its secondary column maps under ProviderName. Each BuildConditions returns one
 * condition that matches a string column against the record's raw Guid. Each AddTableColumns adds
 * the Guid through AddGuidColumn only when isUpdate is false, so updates add no Guid column.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class TaskTable : EaDbTableWriter, ISqlWriteCache
{
    public TaskTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(47400))
    {
        Define_Structure();
        Define_SecondaryColumns();
    }

    private void Define_Structure()
    {
        // Columns are registered in this order, twelve in total, mixing string and integer types.
        AddColumn(ResourceStrings.GetString(47383), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(47281), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47449), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(47513), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47373), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47131), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47531), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47198), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(47549), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(47479), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(47291), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(47609), EaDbDataType.String, true);
    }

    private void Define_SecondaryColumns()
    {
        // All three integer maps pass the same fourth argument, while the two string maps at the
        // end pass an empty string in that position.
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47314), EaDbDataType.Integer, ResourceStrings.GetString(47297), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47903), EaDbDataType.Integer, ResourceStrings.GetString(47297), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47924), EaDbDataType.Integer, ResourceStrings.GetString(47297), false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47989), EaDbDataType.String, "", false);
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(47885), EaDbDataType.String, "", false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                // Matching on the unmodified Guid means TaskTable needs no lookup and never
                // replaces IdContainer.
                TableName = ProviderName,
                Column = ResourceStrings.GetString(48105),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // For an insert, the Guid is added as a column under ProviderName. For an update, nothing
        // is added and the row is selected only through BuildConditions.
        if (isUpdate == false)
        {
            AddGuidColumn(properties, columnMaps, ProviderName, ResourceStrings.GetString(48081));
        }
    }
}

/// <summary>
/// Follows the same insert-only Guid column and Guid condition as TaskTable, with six columns and
/// one secondary string map.
/// </summary>
internal class NoteTable : EaDbTableWriter, ISqlWriteCache
{
    public NoteTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(47663))
    {
        Define_Structure();
        Define_SecondaryColumns();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(47640), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(47800), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(47765), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47861), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47753), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47780), EaDbDataType.Integer, true);
    }

    private void Define_SecondaryColumns()
    {
        // The single secondary map is string-typed and passes a resource string as its fourth
        // argument, unlike TaskTable's integer maps.
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(50475), EaDbDataType.String, ResourceStrings.GetString(50448), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                // As in TaskTable, the match value is the Guid itself, so this writer calls no
                // lookup and never swaps IdContainer.
                TableName = ProviderName,
                Column = ResourceStrings.GetString(50545),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // Only inserts get the Guid column. Updates rely on the Guid condition alone to pick the
        // row.
        if (isUpdate == false)
        {
            AddGuidColumn(properties, columnMaps, ProviderName, ResourceStrings.GetString(50527));
        }
    }
}

/// <summary>
/// Follows the same shape with ten columns, two of them integer, and one integer secondary map.
/// </summary>
internal class ScriptTable : EaDbTableWriter, ISqlWriteCache
{
    public ScriptTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(50513))
    {
        Define_Structure();
        Define_SecondaryColumns();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(50601), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(50572), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(50666), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(50229), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(50652), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(50634), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(50203), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(50213), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(50303), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(50682), EaDbDataType.String, true);
    }

    private void Define_SecondaryColumns()
    {
        SecondaryColumnMaps.Add(ProviderName, ResourceStrings.GetString(50262), EaDbDataType.Integer, ResourceStrings.GetString(50258), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                // Matching is again on the raw Guid, so IdContainer is read here but never
                // replaced in this writer.
                TableName = ProviderName,
                Column = ResourceStrings.GetString(50256),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // When isUpdate is false, the write is an insert and the Guid column is added under
        // ProviderName. Otherwise no column is added.
        if (isUpdate == false)
        {
            AddGuidColumn(properties, columnMaps, ProviderName, ResourceStrings.GetString(50247));
        }
    }
}

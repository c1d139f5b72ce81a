/*
 * Writes a three-column table that adds no columns per record. It finds rows by a property value
 * read from the record rather than by the id container.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class ModelTable : EaDbTableWriter, ISqlWriteCache
{
    public ModelTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(45273))
    {
        Define_Structure();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(45251), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(45873), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45855), EaDbDataType.String, true);
    }

    /// <summary>
    /// This override adds nothing for inserts or updates, so only the columns defined in the
    /// constructor are written.
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The same resource key names both the property read from the record and the column
        // matched, so a row is found by its own stored value.
        string l_value = FindPropertyValue(properties, ResourceStrings.GetString(45833));
        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                TableName = ProviderName,
                Column = ResourceStrings.GetString(45833),
                Columntype = EaDbDataType.String,
                Value = l_value
            }
        };
    }
}

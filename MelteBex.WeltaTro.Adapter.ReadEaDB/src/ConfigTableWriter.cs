/*
 * Maps one provider table to a fixed set of nullable string columns and lets the base writer's
 * Schedule* paths do the writing. Insert and update reach AddTableColumns with hasConditionOnRow
 * false, so the row gets a guid column. Delete and select pass true, so no guid column is added
 * and rows are matched through BuildConditions. Commit matches rows through BuildConditions too.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Writer keyed on the element GUID with thirteen nullable string columns and no secondary mapping.
/// </summary>
internal class ConfigTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public ConfigTableWriter(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(50846))
    {
        // This must run before any Schedule* call, because AddPropertyBag copies only properties
        // whose names match columns already in ColumnMaps.
        InitConversion();
        // This adds nothing, so SecondaryColumnMaps stays empty and AddDefaultColumns fills in no
        // defaults for this table.
        InitDbMapping();
    }

    private void InitConversion()
    {
        // Passing true sets UseDbNullIfEmpty for the column.
        AddColumn(ResourceStrings.GetString(49456), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49476), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49413), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49507), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49497), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49525), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49436), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49485), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49446), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49425), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49514), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49534), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(49451), EaDbDataType.String, true);
    }

    private void InitDbMapping()
    {
    }

    /// <summary>
    /// Matches on the container GUID; the tableName argument is not used.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // TableName is set to ProviderName because UpdateRows and DeleteRows only apply conditions
        // whose TableName equals the table being written.
        var condition = new EaDbCondition()
                        {
                            Column = ResourceStrings.GetString(49599),
                            Columntype = EaDbDataType.String,
                            TableName = ProviderName,
                            Value = properties.IdContainer.Guid,
                        };
        return new List<EaDbCondition>() { condition };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
        // The GUID column is added only for rows without a condition, so an existing row keeps its
        // key.
        if (!hasConditionOnRow)
        {
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(49592));
        }
    }
}

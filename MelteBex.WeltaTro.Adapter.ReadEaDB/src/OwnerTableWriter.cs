/*
 * Writes rows for one table and registers two column conversions. The existing row is matched by a
 * single column whose value is read from the write properties under the same resource key. The
 * writer adds no columns of its own.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class OwnerTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public OwnerTableWriter(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(50557))
    {
        Init();
    }

    private void Init()
    {
        AddColumn(ResourceStrings.GetString(50536), EaDbDataType.String, false);

        AddColumn(ResourceStrings.GetString(50519), EaDbDataType.String, true);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The same key reads the value from the properties and names the condition column, so the
        // row is matched on the property value passed in.
        var value = FindPropertyValue(properties, ResourceStrings.GetString(50501));
        var condition = new EaDbCondition()
                        {
                            Column = ResourceStrings.GetString(50501),
                            Columntype = EaDbDataType.String,
                            TableName = ProviderName,
                            Value = value,
                        };
        return new List<EaDbCondition>() { condition };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
        // placeholder, because nothing to do here
    }
}

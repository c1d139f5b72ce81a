/*
 * Configures and prepares writes for one table, whose name comes from a resource string, on top of
 * EaDbTableWriter. The constructor registers four columns, the last tied to another table by a
 * reference. BuildConditions matches a row by two values: the owner's database id, resolved from
 * its owner GUID, and one property value. AddTableColumns adds the owner column on updates, then
 * turns an owner GUID into a database id before the row is written. Both methods resolve through
 * SqlFactory.ResolveDbIdsForOwnerGuid against EaTable.ConnectorBase.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.DataModels.EaDb;

internal class ConnectorTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public ConnectorTableWriter(ISqlFactory SqlFactory) : base(SqlFactory, ResourceStrings.GetString(42238))
    {
        // Runs after the base constructor, so the column set exists before the first write.
        defineValue();
    }

    private void defineValue()
    {
        AddColumn(ResourceStrings.GetString(42216), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42199), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42205), EaDbDataType.String, false);
        // The only integer column, and the only one linked to another table, named by the second
        // resource string.
        AddColumnWithReference(ResourceStrings.GetString(42184), EaDbDataType.Integer, ResourceStrings.GetString(42812), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties param, string typeName)
    {
        // A row is identified by this property value together with the resolved owner id; neither
        // one alone is used as the match.
        string propertyValue = FindPropertyValue(param, ResourceStrings.GetString(42791));
        string ownerGuid = GetOwnerGuid(param);
        // The owner GUID is resolved against ConnectorBase before it becomes a condition, so the
        // stored integer id is compared, not the GUID text.
        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.ConnectorBase, false);
        string ownerId = resolveValue.GetId(ResourceStrings.GetString(42780));

        List<EaDbCondition> result = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(42778),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = ownerId
            },
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(42791),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = propertyValue
            }
        };

        return result;
    }

    protected override void AddTableColumns(TableWriterProperties param, ColumnMapList colList, bool isInsert)
    {
        // On updates the owner column comes from GetOwnerGuid, so the loop below resolves it like
        // a supplied value. On inserts it is handled only if the caller already put it in colList.
        if (!isInsert)
        {
            colList.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(42766),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(param)
            });
        }

        foreach (ColumnMapItem col in colList)
        {
            if (col.ColumnName.Equals(ResourceStrings.GetString(42766)))
            {
                // A null or empty owner is replaced by a fixed resource value, the same one passed
                // to GetId below.
                if (string.IsNullOrEmpty(col.Value))
                {
                    col.Value = ResourceStrings.GetString(42754);
                }
                else if (col.Value.StartsWith(ResourceStrings.GetString(42752), StringComparison.Ordinal))
                {
                    // If resolution throws, col.Value keeps the original GUID, because the
                    // assignment is never reached.
                    try
                    {
                        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(col.Value, EaTable.ConnectorBase, false);
                        col.Value = resolveValue.GetId(ResourceStrings.GetString(42754));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}

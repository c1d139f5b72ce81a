/*
 * Writes rows to one table through the shared EaDbTableWriter base: the constructor registers four
 * columns, BuildConditions builds the conditions that locate an existing row, and AddTableColumns
 * prepares column values before they are written. Both BuildConditions and AddTableColumns turn an
 * owner GUID into a database id with SqlFactory.ResolveDbIdsForOwnerGuid against the operation
 * table. AddTableColumns changes the ColumnMapItem objects in place, so the list the caller passed
 * in carries the converted values afterwards.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.EaDb;


internal class DiagramTableWriter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// The table name comes from a resource string, and DefineColumns runs in the constructor so
    /// the column set is registered before any write method is called.
    /// </summary>
    public DiagramTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(54479))
    {
        DefineColumns();
    }

    private void DefineColumns()
    {
        AddColumn(ResourceStrings.GetString(55103), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(55090), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(55067), EaDbDataType.String, true);
        // This is the only registered column that is declared with a reference and an integer
        // type; the other three are plain string columns.
        AddColumnWithReference(ResourceStrings.GetString(55085), EaDbDataType.Integer, ResourceStrings.GetString(55073), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The same resource key is used here to read a value from the write properties and, below,
        // as the name of the condition column, so the row is matched on the value the caller
        // supplied for that key.
        string propertyValue = FindPropertyValue(properties, ResourceStrings.GetString(55061));
        string ownerGuid = GetOwnerGuid(properties);
        // The owner GUID is resolved against the operation table, and GetId is given a fallback
        // resource string to use as the id.
        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.OPERATION, false);
        string id = resolveValue.GetId(ResourceStrings.GetString(55048));
        // Both conditions target ProviderName: the first compares the resolved owner id as an
        // integer, and the second compares the property value as a string.
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(55046),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = id
            },
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(55061),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = propertyValue
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // When the caller has not mapped the owner column, it is added with the raw owner GUID as
        // its value even though it is typed Integer. The loop below then converts that GUID into
        // an id in the same pass.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(55162)))
        {
            columns.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(55162),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }
        using (List<ColumnMapItem>.Enumerator enumerator = columns.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ColumnMapItem columnMapItem = enumerator.Current;
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(55162)))
                {
                    // An empty owner value is replaced by the same constant that is passed to
                    // GetId as its fallback, so an empty owner and an unresolved owner end up with
                    // the same stored value.
                    if (string.IsNullOrEmpty(columnMapItem.Value))
                    {
                        columnMapItem.Value = ResourceStrings.GetString(55150);
                    }
                    else if (columnMapItem.Value.StartsWith(ResourceStrings.GetString(55148), StringComparison.Ordinal))
                    {
                        try
                        {
                            ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.OPERATION, false);
                            columnMapItem.Value = resolveValue.GetId(ResourceStrings.GetString(55150));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}

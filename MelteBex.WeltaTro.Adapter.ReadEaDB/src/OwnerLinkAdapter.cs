/*
 * Writes rows of a table matched by one string column equal to the id container's Guid. On inserts
 * it adds a GUID column. On every write it ensures an owner column exists, substitutes a fixed
 * value when the owner is empty and converts GUID-prefixed owner values to object-table ids. It
 * has no OnAddColumns or MarkInitialized override, so those steps come from the base writer.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

class OwnerLinkAdapter : EaDbTableWriter, ISqlWriteCache
{
    public OwnerLinkAdapter(ISqlFactory factory) : base(factory, ResourceStrings.GetString(45166))
    {
        InitializeColumns();
    }

    void InitializeColumns()
    {
        // Only the first string column uses the flag false; the Double column is the sole numeric
        // one before the integer reference.
        AddColumn(ResourceStrings.GetString(45148), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(45123), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45232), EaDbDataType.Double, true);
        AddColumn(ResourceStrings.GetString(45238), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45225), EaDbDataType.String, true);
        AddColumnWithReference(ResourceStrings.GetString(45139), EaDbDataType.Integer, ResourceStrings.GetString(45129), false);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // The GUID column is added only for inserts, ahead of the owner handling.
        if (!isUpdate)
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(45214));
        // The owner column is filled from the owner GUID only when the map lacks it.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(45206)))
        {
            columns.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(45206),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }

        foreach (var column in columns)
        {
            if (column.ColumnName.Equals(ResourceStrings.GetString(45206)))
            {
                // An empty owner gets a fixed resource value and is not resolved.
                if (string.IsNullOrEmpty(column.Value))
                {
                    column.Value = ResourceStrings.GetString(45196);
                    continue;
                }

                // A value starting with the prefix is resolved against the object table. Any other
                // non-empty value is left as is.
                if (column.Value.StartsWith(ResourceStrings.GetString(45194), System.StringComparison.Ordinal))
                {
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.Object, false);
                    column.Value = resolveValue.GetId(ResourceStrings.GetString(45196));
                }
            }
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string name)
    {
        // Returns a single string condition comparing one column with the container's Guid.
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(45296), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid
            }
        };
    }
}

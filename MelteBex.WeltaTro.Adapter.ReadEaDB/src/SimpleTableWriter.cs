/*
 * Writes rows of the table named by resource string 43168. It matches them by the GUID in
 * IdContainer and registers one secondary column map. Before writing, it replaces the GUID held in
 * column 43825 with the id found in the Connector table.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class SimpleTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public SimpleTableWriter(ISqlFactory sqlFactory)
        : base(sqlFactory, ResourceStrings.GetString(43168))
    {
        AddColumns();
        AddSecondaryColumns();
    }

    private void AddColumns()
    {
        AddColumn(ResourceStrings.GetString(43153), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43147), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43141), EaDbDataType.String, true);
        // The single integer column carries reference 43250. The three string columns are
        // registered without references.
        AddColumnWithReference(ResourceStrings.GetString(43260), EaDbDataType.Integer, ResourceStrings.GetString(43250), false);
    }

    private void AddSecondaryColumns()
    {
        // This overload takes no table name, unlike the calls in ObjectTableWriter that pass
        // ProviderName.
        SecondaryColumnMaps.Add(ResourceStrings.GetString(43236), EaDbDataType.String, ResourceStrings.GetString(43224), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string guid)
    {
        return new List<EaDbCondition>()
        {
            new EaDbCondition()
            {
                Column = ResourceStrings.GetString(43209), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMapList, bool insertOrUpdate)
    {
        if (insertOrUpdate == false)
        {
            // The GUID column is added only when insertOrUpdate is false.
            AddGuidColumn(properties, columnMapList, ProviderName, ResourceStrings.GetString(43833));
        }

        foreach (ColumnMapItem columnMapItem in columnMapList)
        {
            if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(43825)))
            {
                // There is no empty-value check and no catch here. Whatever
                // ResolveDbIdsForOwnerGuid throws propagates to the caller. GetId is given
                // resource string 43815, where the other writers pass null.
                ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.Connector, false);
                columnMapItem.Value = resolveValue.GetId(ResourceStrings.GetString(43815));
            }
        }
    }

    protected override void MarkInitialized()
    {
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(43778));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columnMapList)
    {
        if (columnMapList.ContainsMapItem(ResourceStrings.GetString(43890)) == false)
        {
            // The id column is added only when it is missing, so the map never holds it twice.
            AddIdColumn(columnMapList, ProviderName, ResourceStrings.GetString(43890));
        }
    }
}

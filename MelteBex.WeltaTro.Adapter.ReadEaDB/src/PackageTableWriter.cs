/*
 * Configures and prepares writes for a package table, whose name comes from a resource string. It
 * follows the same pattern as the element writer. Four columns are registered, the last
 * referencing another table, plus one secondary column map. Rows are matched by the GUID in
 * param.IdContainer. AddTableColumns adds the GUID column on updates and turns a prefixed GUID
 * into an id resolved against EaTable.Element, keeping the GUID if resolution throws.
 * MarkInitialized and OnAddColumns mirror the element writer with their own resource names.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.DataModels.EaDb;

internal class PackageTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public PackageTableWriter(ISqlFactory SqlFactory) : base(SqlFactory, ResourceStrings.GetString(42493))
    {
        defineValue();
        defineValueIndices();
    }

    private void defineValue()
    {
        AddColumn(ResourceStrings.GetString(42469), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42030), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42456), EaDbDataType.String, true);
        // The only integer column, and the only one with a reference to another table.
        AddColumnWithReference(ResourceStrings.GetString(42442), EaDbDataType.Integer, ResourceStrings.GetString(42043), false);
    }

    private void defineValueIndices()
    {
        // Unlike the element writer, this overload passes no table name.
        SecondaryColumnMaps.Add(ResourceStrings.GetString(42008), EaDbDataType.String, ResourceStrings.GetString(41996), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties param, string typeName)
    {
        List<EaDbCondition> result = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                // typeName is not used; the row is matched by GUID only.
                Column = ResourceStrings.GetString(41989),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = param.IdContainer.Guid
            }
        };

        return result;
    }

    protected override void AddTableColumns(TableWriterProperties param, ColumnMapList colList, bool isInsert)
    {
        if (!isInsert)
        {
            // The GUID column is added only on updates.
            AddGuidColumn(param, colList, ProviderName, ResourceStrings.GetString(42109));
        }

        foreach (ColumnMapItem col in colList)
        {
            if (col.ColumnName.Equals(ResourceStrings.GetString(42101)))
            {
                // A null or empty value becomes the fallback resource value, the same one given to
                // GetId below.
                if (string.IsNullOrEmpty(col.Value))
                {
                    col.Value = ResourceStrings.GetString(42091);
                }
                else if (col.Value.StartsWith(ResourceStrings.GetString(42089), StringComparison.Ordinal))
                {
                    // Any exception leaves col.Value as the original GUID.
                    try
                    {
                        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(col.Value, EaTable.Element, false);
                        col.Value = resolveValue.GetId(ResourceStrings.GetString(42091));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    protected override void MarkInitialized()
    {
        // isInitialized is set only after ReadingTimeout has been read.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(42146));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties param, ColumnMapList colList)
    {
        // Adds the id column only when the caller has not supplied it.
        if (!colList.ContainsMapItem(ResourceStrings.GetString(42135)))
        {
            AddIdColumn(colList, ProviderName, ResourceStrings.GetString(42135));
        }
    }
}

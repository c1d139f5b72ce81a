/*
 * Writes rows for a table matched by container GUID and, before writing, turns a reference value
 * into a database id. The constructor registers thirteen column conversions and one secondary
 * mapping. AddTableColumns adds the GUID column for unmatched rows and then always runs the
 * resolution step. That step asks SqlFactory for the id behind the reference value, substitutes it
 * into a second column's text, and finally drops the reference column from the list.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class ResolvingTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public ResolvingTableWriter(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(50608))
    {
        InitConversion();
        InitDbMapping();
    }

    private void InitConversion()
    {
        AddColumn(ResourceStrings.GetString(50592), EaDbDataType.String, false);

        AddColumn(ResourceStrings.GetString(50267), EaDbDataType.String, false);

        AddColumnWithDefault(ResourceStrings.GetString(50285), EaDbDataType.String, false, ResourceStrings.GetString(50274));

        AddColumn(ResourceStrings.GetString(50239), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(50187), EaDbDataType.String, true);

        AddColumnWithDefault(ResourceStrings.GetString(50224), EaDbDataType.String, true, "");

        AddColumnWithDefault(ResourceStrings.GetString(50661), EaDbDataType.String, true, "");

        AddColumnWithDefault(ResourceStrings.GetString(50564), EaDbDataType.String, false, ResourceStrings.GetString(50668));

        AddColumn(ResourceStrings.GetString(50646), EaDbDataType.String, false);

        AddColumnWithDefault(ResourceStrings.GetString(50210), EaDbDataType.String, false, "");

        AddColumn(ResourceStrings.GetString(50299), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(50290), EaDbDataType.String, true);

        // The same resource key serves as both the column name and its reference name.
        AddColumnWithReference(ResourceStrings.GetString(50587), EaDbDataType.String, ResourceStrings.GetString(50587), false);
    }

    private void InitDbMapping()
    {
        // Passes no ProviderName as its first argument, unlike the secondary map of the GUID-keyed
        // writer.
        SecondaryColumnMaps.Add(ResourceStrings.GetString(50313), EaDbDataType.String, ResourceStrings.GetString(50406), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        EaDbCondition condition = new EaDbCondition
        {
            Column = ResourceStrings.GetString(50981),
            Columntype = EaDbDataType.String,
            TableName = ProviderName,
            Value = properties.IdContainer.Guid,
        };
        return new List<EaDbCondition>() { condition };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
        if (!hasConditionOnRow)
        {
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(50944));
        }
        // Runs whether or not a condition matched, so the reference column is resolved and removed
        // for both new and matched rows.
        AddIdRefClassifierIdResolution(properties, columns);
    }

    private void AddIdRefClassifierIdResolution(TableWriterProperties properties, ColumnMapList columns)
    {
        // The check matches the name under any table, while GetColumn is asked for ProviderName
        // only, so columnToMap may still be null here.
        if (columns.ContainsMapItem(ResourceStrings.GetString(51045)))
        {
            var columnToMap = columns.GetColumn(ProviderName, ResourceStrings.GetString(51045));
            if (columnToMap != null)
            {
                // An empty reference value skips resolution, but the column is still removed
                // below.
                if (!string.IsNullOrEmpty(columnToMap.Value))
                {
                    // Resolves against the OPERATION table with false as the third argument, and
                    // GetId(null) then yields the id. An empty result throws
                    // DatabaseIdNotResolvedException with the original value, which stops the
                    // write.
                    ResolveValue id = SqlFactory.ResolveDbIdsForOwnerGuid(columnToMap.Value, EaTable.OPERATION, false);
                    var owner_guid = id.GetId(null);
                    if (string.IsNullOrEmpty(owner_guid))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.OPERATION, Identifier.Create(columnToMap.Value));
                    }
                    // The column is removed afterwards, so the resolved id reaches the remaining
                    // columns only through the substitution into the second column below.
                    columnToMap.Value = owner_guid;
                    if (columns.ContainsMapItem(ResourceStrings.GetString(51018)))
                    {
                        var owner_col = columns.GetColumn(ProviderName, ResourceStrings.GetString(51018));
                        if (owner_col != null)
                        {
                            // Every occurrence of one resource token in that column's text is
                            // replaced by the formatted owner_guid. If the token is absent, the
                            // value stays unchanged.
                            owner_col.Value = owner_col.Value.Replace(ResourceStrings.GetString(51113), string.Format(ResourceStrings.GetString(51081), owner_guid));
                        }
                    }
                }
            }

            //Removing is required
            if (columnToMap != null)
            {
                // Removal happens even when the value was empty, so the reference column never
                // stays in the list that is written.
                columns.Remove(columnToMap);
            }
        }
    }
}

/*
 * Sets up a table writer for one table whose column names all come from resource strings, and
 * fills in the hooks the base writer declares as overridable. BuildConditions looks up an id for
 * the container's Guid and matches the row on it. AddTableColumns makes sure an owner column
 * exists and turns a GUID-style owner value into an object-table id. MarkInitialized derives
 * ReadingTimeout from a column maximum, and OnAddColumns adds an id column only when the map lacks
 * one.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;

class GuidIdMappingAdapter : EaDbTableWriter, ISqlWriteCache
{
    public GuidIdMappingAdapter(ISqlFactory factory) : base(factory, ResourceStrings.GetString(46294))
    {
        // Registers the column schema during construction, so it is in place before any hook runs
        // on this instance.
        InitializeColumns();
    }

    void InitializeColumns()
    {
        // The eight plain columns are all registered with the flag true; the DateTime column is
        // the only one that is not a string.
        AddColumn(ResourceStrings.GetString(46875), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46918), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46848), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47027), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46959), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46674), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46689), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46936), EaDbDataType.DateTime, true);
        // The final column is an integer that takes a second resource string as its reference, and
        // unlike the others its flag is false.
        AddColumnWithReference(ResourceStrings.GetString(47006), EaDbDataType.Integer, ResourceStrings.GetString(46707), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string name)
    {
        // If FindObjectTable returns a non-empty id for the GUID, the container is replaced by a
        // new one that keeps the same Guid and carries that id in Guid1Id. Otherwise the existing
        // container and its current Guid1Id are kept as they are.
        var foundId = FindObjectTable(properties.IdContainer.Guid);
        if (!string.IsNullOrEmpty(foundId))
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid)
            {
                Guid1Id = foundId
            };
        // Returns exactly one integer condition, valued from Guid1Id. For example, if the lookup
        // returns "17", the condition value is "17" whatever Guid1Id held before.
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(45322),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = properties.IdContainer.Guid1Id
            }
        };
    }

    public void ScheduleSelectTask(IWriteTask task)
    {
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // The owner column is seeded with the owner GUID text only when the caller did not supply
        // it. It is typed Integer because the loop below replaces that text with an id.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(45403)))
        {
            columns.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(45403),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }

        foreach (var column in columns)
        {
            if (column.ColumnName.Equals(ResourceStrings.GetString(45403)))
            {
                if (string.IsNullOrEmpty(column.Value))
                {
                    // An empty owner value gets a fixed resource value and skips resolution.
                    column.Value = ResourceStrings.GetString(45379);
                    continue;
                }

                // Only values that start with the resource prefix are resolved through the SQL
                // factory against the object table. Other non-empty values are kept unchanged.
                if (column.Value.StartsWith(ResourceStrings.GetString(45498), StringComparison.Ordinal))
                {
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.Object, false);
                    column.Value = resolveValue.GetId(ResourceStrings.GetString(45379));
                }
            }
        }
    }

    protected override void MarkInitialized()
    {
        // Reads the factory's maximum value for one column of this table into ReadingTimeout
        // before setting the initialized flag.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(45178));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columns)
    {
        // The check keeps a caller-supplied id column from being added a second time.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(45172)))
            AddIdColumn(columns, ProviderName, ResourceStrings.GetString(45172));
    }
}

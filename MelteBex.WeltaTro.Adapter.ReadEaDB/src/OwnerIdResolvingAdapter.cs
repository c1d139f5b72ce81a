/*
 * Writes rows of a table matched by three conditions: the owner object's resolved integer id plus
 * two string properties taken from the write properties. AddTableColumns ensures an owner column
 * is present and uses a fixed resource value when the owner is empty. It converts GUID-prefixed
 * owner values into object-table ids, and a failed conversion leaves the value as it was.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

class OwnerIdResolvingAdapter : EaDbTableWriter, ISqlWriteCache
{
    public OwnerIdResolvingAdapter(ISqlFactory factory) : base(factory, ResourceStrings.GetString(43572))
    {
        InitializeColumns();
    }

    void InitializeColumns()
    {
        AddColumn(ResourceStrings.GetString(43542), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46374), EaDbDataType.String, true);
        // The one Double column sits among the strings, and the last two strings use the flag
        // false.
        AddColumn(ResourceStrings.GetString(46343), EaDbDataType.Double, true);
        AddColumn(ResourceStrings.GetString(46380), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(46359), EaDbDataType.String, false);
        AddColumnWithReference(ResourceStrings.GetString(43619), EaDbDataType.Integer, ResourceStrings.GetString(43594), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string name)
    {
        // Either property may be null or empty. Both go into the conditions unchanged, with no
        // meta-info fallback.
        var tn = FindPropertyValue(properties, ResourceStrings.GetString(46418));
        var no = FindPropertyValue(properties, ResourceStrings.GetString(46521));
        var ownerGuid = GetOwnerGuid(properties);
        // Resolution here is not wrapped in a try block, so any exception it throws leaves
        // BuildConditions.
        var rv = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.Object, false);
        var id = rv.GetId(ResourceStrings.GetString(46523));
        // Returns three conditions: the integer owner id first, then the two strings under the
        // same resource names used to read them.
        return new List<EaDbCondition>
        {
            new EaDbCondition {Column = ResourceStrings.GetString(46496), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = id},
            new EaDbCondition {Column = ResourceStrings.GetString(46418), Columntype = EaDbDataType.String, TableName = ProviderName, Value = tn},
            new EaDbCondition {Column = ResourceStrings.GetString(46521), Columntype = EaDbDataType.String, TableName = ProviderName, Value = no}
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // The owner column is seeded from the owner GUID only when absent.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(46482)))
        {
            columns.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(46482),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }

        foreach (var column in columns)
        {
            if (column.ColumnName.Equals(ResourceStrings.GetString(46482)))
            {
                if (string.IsNullOrEmpty(column.Value))
                {
                    // An empty owner receives the same fixed resource value that GetId is given
                    // below.
                    column.Value = ResourceStrings.GetString(46581);
                    continue;
                }

                if (column.Value.StartsWith(ResourceStrings.GetString(46573), StringComparison.Ordinal))
                {
                    // Any exception from resolution is caught, so the column keeps its original
                    // prefixed text and the loop moves on.
                    try
                    {
                        var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.Object, false);
                        column.Value = resolveValue.GetId(ResourceStrings.GetString(46581));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}

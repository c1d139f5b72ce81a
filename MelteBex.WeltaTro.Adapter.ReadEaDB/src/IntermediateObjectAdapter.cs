/*
 * Writes rows of a table keyed by an owning object's database id plus one string value.
 * BuildConditions takes that string from the write properties, falls back to the write task's
 * meta-info tag of the same name, and resolves the owner GUID to an object-table id.
 * AddTableColumns ensures an owner column exists and converts GUID-prefixed values.
 * InitializeGuidContainer builds the id container from the intermediate object GUID, then swaps in
 * the owner's cached id.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

class IntermediateObjectAdapter : EaDbTableWriter, ISqlWriteCache
{
    public IntermediateObjectAdapter(ISqlFactory factory) : base(factory, ResourceStrings.GetString(43588))
    {
        InitializeColumns();
    }

    void InitializeColumns()
    {
        // Three of the five string columns use the flag false and two use true. The last column is
        // an integer reference.
        AddColumn(ResourceStrings.GetString(43692), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43659), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43764), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43677), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43775), EaDbDataType.String, false);
        AddColumnWithReference(ResourceStrings.GetString(43753), EaDbDataType.Integer, ResourceStrings.GetString(43731), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string name)
    {
        // One resource key names the property, the meta-info tag and the second condition's
        // column, so the lookup and the condition stay aligned.
        var conditionValue = FindPropertyValue(properties, ResourceStrings.GetString(46352));
        if (string.IsNullOrEmpty(conditionValue))
            conditionValue = properties.WriteTask.MetaInfo.GetInfoTag(ResourceStrings.GetString(46352));
        var ownerGuid = GetOwnerGuid(properties);
        // The owner GUID is resolved against the object table each time conditions are built.
        var rv = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.Object, false);
        var ownerId = rv.GetId(ResourceStrings.GetString(46336));
        // Builds two conditions, the integer owner id and the string value. If both the property
        // and the tag are empty, the string condition carries whatever GetInfoTag returned.
        return new List<EaDbCondition>{
            new EaDbCondition {Column = ResourceStrings.GetString(46462), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = ownerId},
            new EaDbCondition {Column = ResourceStrings.GetString(46352), Columntype = EaDbDataType.String, TableName = ProviderName, Value = conditionValue}
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // The owner column is added from the owner GUID only when missing.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(46506)))
        {
            columns.Add(new ColumnMapItem
            {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(46506),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }

        foreach (var column in columns)
        {
            if (column.ColumnName.Equals(ResourceStrings.GetString(46506)))
            {
                // An empty owner gets a fixed resource value; a value starting with the prefix is
                // resolved to an object id.
                if (string.IsNullOrEmpty(column.Value))
                {
                    column.Value = ResourceStrings.GetString(46486);
                    continue;
                }

                if (column.Value.StartsWith(ResourceStrings.GetString(46484), System.StringComparison.Ordinal))
                {
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.Object, false);
                    column.Value = resolveValue.GetId(ResourceStrings.GetString(46486));
                }
            }
        }
    }

    protected override void InitializeGuidContainer(TableWriterProperties properties)
    {
        // The container starts from the intermediate object GUID, cast to string. Its Guid is then
        // overwritten with the owner's id, resolved from cache against the object table. After
        // this call Guid holds that id, not the GUID passed to the constructor.
        properties.IdContainer = new GuidIdContainer((string) properties.WriteTask.IntermediateObjectGuid);
        var resolved = ResolveCachedValue(properties.WriteTask.IntermediateObjectOwnerGuid.Id, EaTable.Object);
        properties.IdContainer.Guid = resolved.GetId(null);
    }
}

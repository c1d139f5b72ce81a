/*
 * Holds two table writers. ConnectorTable finds rows through the id that FindTargetId returns for
 * the Guid. ObjectTable finds rows directly by the Guid. Each constructor fixes its column list,
 * and ObjectTable also registers one secondary column map. Each writer's BuildConditions returns a
 * single string-column condition under ProviderName.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class ConnectorTable : EaDbTableWriter, ISqlWriteCache
{
    public ConnectorTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(45940))
    {
        Define_Structure();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(45901), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(45978), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45994), EaDbDataType.Double, true);
        AddColumn(ResourceStrings.GetString(46009), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // On a non-null result, the container is rebuilt from the Guid with the target id as
        // Guid1Id. A null result keeps the old container and its Guid1Id.
        string l_targetId = FindTargetId(properties.IdContainer.Guid);
        if (l_targetId != null)
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_targetId };
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The lookup is repeated so the condition value reflects the target id even if
        // AddTableColumns did not run first. An empty string is accepted, since only null is
        // skipped.
        string l_targetId = FindTargetId(properties.IdContainer.Guid);
        if (l_targetId != null)
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_targetId };
        }

        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                TableName = ProviderName,
                Column = ResourceStrings.GetString(46067),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid1Id
            }
        };
    }
}

internal class ObjectTable : EaDbTableWriter, ISqlWriteCache
{
    public ObjectTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(48181))
    {
        Define_Structure();
        Define_SecondaryColumns();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(48160), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(48210), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48237), EaDbDataType.String, true);
        // Unlike the other columns, this integer column is registered with an extra string value
        // through AddColumnWithDefault.
        AddColumnWithDefault(ResourceStrings.GetString(48319), EaDbDataType.Integer, false, ResourceStrings.GetString(48300));
        AddColumn(ResourceStrings.GetString(48249), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48139), EaDbDataType.Binary, true);
        AddColumn(ResourceStrings.GetString(48270), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48292), EaDbDataType.String, true);
    }

    private void Define_SecondaryColumns()
    {
        SecondaryColumnMaps.Add(ResourceStrings.GetString(48328), EaDbDataType.Integer, ResourceStrings.GetString(48998), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                // Rows are matched on the raw Guid, so this writer needs no id lookup and leaves
                // IdContainer as passed in.
                TableName = ProviderName,
                Column = ResourceStrings.GetString(48783),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // The Guid column is added only when isUpdate is false. On an update, no Guid column is
        // added, and the row is selected through BuildConditions.
        if (isUpdate == false)
        {
            AddGuidColumn(properties, columnMaps, ProviderName, ResourceStrings.GetString(47414));
        }
    }
}

/*
 * Writes rows of a two-column table and finds each row through an id that GetTypeId returns for
 * the record's Guid. The constructor fixes the column list once. AddTableColumns and
 * BuildConditions each run the same lookup. When the lookup gives a non-empty id, they replace
 * properties.IdContainer with a new container built from the Guid, with that id as Guid1Id. The
 * single match condition then reads Guid1Id.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class AttributeTable : EaDbTableWriter, ISqlWriteCache
{
    public AttributeTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(48562))
    {
        Define_Structure();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(48536), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48516), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // A null or empty result leaves the existing container in place, so the condition uses
        // whatever Guid1Id it already held.
        string l_typeId = GetTypeId(properties.IdContainer.Guid);
        if (!string.IsNullOrEmpty(l_typeId))
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_typeId };
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // BuildConditions repeats the lookup, so the condition gets the looked-up id even when
        // AddTableColumns has not run on these properties.
        string l_typeId = GetTypeId(properties.IdContainer.Guid);
        if (!string.IsNullOrEmpty(l_typeId))
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_typeId };
        }

        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                TableName = ProviderName,
                Column = ResourceStrings.GetString(48613),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid1Id
            }
        };
    }
}

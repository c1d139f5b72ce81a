/*
 * Writes rows of a four-column table and finds each row through the id that FindCategoryId returns
 * for the record's Guid. Both overrides call FindCategoryId on the Guid. On a non-null result,
 * they replace properties.IdContainer with a new container built from the Guid alone, with that id
 * as Guid1Id. BuildConditions then matches one string column against Guid1Id.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class DiagramTable : EaDbTableWriter, ISqlWriteCache
{
    public DiagramTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(46039))
    {
        Define_Structure();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(45631), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(45690), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45595), EaDbDataType.Double, true);
        AddColumn(ResourceStrings.GetString(45575), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        string l_categoryId = FindCategoryId(properties.IdContainer.Guid);
        // Only null is rejected here, so an empty string still replaces the container and becomes
        // the match value.
        if (l_categoryId != null)
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_categoryId };
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The lookup is repeated, so the condition gets the category id even when AddTableColumns
        // has not run on these properties.
        string l_categoryId = FindCategoryId(properties.IdContainer.Guid);
        if (l_categoryId != null)
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_categoryId };
        }

        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                TableName = ProviderName,
                Column = ResourceStrings.GetString(45659),
                Columntype = EaDbDataType.String,
                Value = properties.IdContainer.Guid1Id
            }
        };
    }
}

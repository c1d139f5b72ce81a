/*
 * Writes package rows found through the tag that GetTag returns for the Guid, and makes sure an id
 * column is present. Both overrides call GetTag with the Guid and false. On a non-empty result,
 * they replace IdContainer with one built from the Guid, with the tag as Guid1Id. BuildConditions
 * matches that value against a column typed Integer. OnAddColumns adds the id column only when the
 * map lacks it.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class PackageTable : EaDbTableWriter, ISqlWriteCache
{
    public PackageTable(ISqlFactory sqlFactory):base(sqlFactory, ResourceStrings.GetString(45731))
    {
        Define_Structure();
    }

    private void Define_Structure()
    {
        AddColumn(ResourceStrings.GetString(45700), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45769), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(45802), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48439), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(48422), EaDbDataType.String, false);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMaps, bool isUpdate)
    {
        // A null or empty tag keeps the current container, so the condition falls back to whatever
        // Guid1Id it already held.
        string l_tag = GetTag(properties.IdContainer.Guid, false);
        if (!string.IsNullOrEmpty(l_tag))
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_tag };
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The lookup is repeated so the condition carries the tag even when AddTableColumns has
        // not run on these properties.
        string l_tag = GetTag(properties.IdContainer.Guid, false);
        if (!string.IsNullOrEmpty(l_tag))
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = l_tag };
        }

        return new List<EaDbCondition>
        {
            new EaDbCondition()
            {
                TableName = ProviderName,
                Column = ResourceStrings.GetString(48394),
                Columntype = EaDbDataType.Integer,
                Value = properties.IdContainer.Guid1Id
            }
        };
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columnMaps)
    {
        // Checking the map first avoids adding the same column twice when it is already mapped.
        if (!columnMaps.ContainsMapItem(ResourceStrings.GetString(48467)))
        {
            AddIdColumn(columnMaps, ProviderName, ResourceStrings.GetString(48467));
        }
    }
}

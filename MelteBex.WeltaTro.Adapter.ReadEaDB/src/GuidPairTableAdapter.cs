using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class GuidPairTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public GuidPairTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43069))
    {
        InitColumnMappingForTable();
    }



    /// <summary>
    /// InitColumnMapping - The Column mapping for the given table
    /// </summary>
    private void InitColumnMappingForTable()
    {
        AddColumn(ResourceStrings.GetString(43060), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43050), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties dataContainer,
        ColumnMapList fields, bool isInsert)
    {
        // Resolves the composite GUID into its two database ids; when nothing is found the
        // existing id container is left unchanged.
        var ids =  FindRelation(dataContainer.IdContainer.Guid);
        if (ids != null)
        {
            dataContainer.IdContainer = new GuidIdContainer(dataContainer.IdContainer.Guid)
            {
                Guid1Id = ids.Item1,
                Guid2Id = ids.Item2
            };
        }
    }

    /// <summary>
    /// The same resolution as in AddTableColumns runs here because conditions may be built before
    /// the columns are added.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties dataContainer, string guid)
    {
        // map GUID to DBIDs first:
        var ids = FindRelation(dataContainer.IdContainer.Guid);
        if (ids != null)
        {
            dataContainer.IdContainer = new GuidIdContainer(dataContainer.IdContainer.Guid)
            {
                Guid1Id = ids.Item1,
                Guid2Id = ids.Item2
            };
        }

        List<EaDbCondition> list = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                // Both ids are compared as strings. The second may be missing, and then matches
                // null or empty values, with a conversion applied to the column.
                Column = ResourceStrings.GetString(43043),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid1Id
            },
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(43033),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid2Id,
                RequiresConvert = true,
                NullHandling = EaDbCondition.NullCondition.DbNullOrEmpty
            },
        };
        return list;
    }
}

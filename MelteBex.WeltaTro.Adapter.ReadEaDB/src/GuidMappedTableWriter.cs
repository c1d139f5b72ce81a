/*
 * Writes rows of the table named by resource string 43879, which has three string columns
 * registered at construction. Before it adds columns and before it builds match conditions, the
 * writer looks up a source id for the incoming GUID through FindSourceId. When it finds one, it
 * replaces the properties' IdContainer with a GuidIdContainer that carries that id as Guid1Id, and
 * rows are then matched on Guid1Id instead of on the GUID.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class GuidMappedTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public GuidMappedTableWriter(ISqlFactory sqlFactory)
        : base(sqlFactory, ResourceStrings.GetString(43879))
    {
        AddColumns();
    }

    private void AddColumns()
    {
        AddColumn(ResourceStrings.GetString(43861), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43850), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43959), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMapList, bool insertOrUpdate)
    {
        string sourceId = FindSourceId(properties.IdContainer.Guid);
        if (sourceId != null)
        {
            // A new container is built instead of setting Guid1Id on the existing one, so only the
            // GUID and the found source id carry over.
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = sourceId };
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string guid)
    {
        // The lookup is repeated here so the condition below still gets the source id when this
        // method runs without AddTableColumns having run first.
        string sourceId = FindSourceId(properties.IdContainer.Guid);
        if (sourceId != null)
        {
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = sourceId };
        }

        return new List<EaDbCondition>()
        {
            new EaDbCondition()
            {
                // If FindSourceId returned null, the existing IdContainer is kept, and the
                // condition uses whatever Guid1Id it already held.
                Column = ResourceStrings.GetString(43978), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid1Id
            }
        };
    }
}

/*
 * Writes rows for a table whose row is matched by Guid1Id rather than by GUID. BuildConditions
 * first looks up the GUID with FindName and, when it finds one, swaps a new id container into the
 * shared properties, so later steps see the updated Guid1Id. MarkInitialized reads a maximum from
 * the database before flagging initialization. OnAddColumns adds an id column only when none of
 * that name is mapped yet.
 */
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class IdSequenceTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public IdSequenceTableWriter(ISqlFactory sqlFactoryObj)
        : base(sqlFactoryObj, ResourceStrings.GetString(47651))
    {
        InitConversion();
    }

    private void InitConversion()
    {
        AddColumn(ResourceStrings.GetString(47631), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47710), EaDbDataType.Double, true);

        AddColumn(ResourceStrings.GetString(47723), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47684), EaDbDataType.String, true);

        AddColumn(ResourceStrings.GetString(47735), EaDbDataType.String, true);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        var newActualGuid1Id = FindName(properties.IdContainer.Guid);
        // A null or empty lookup result keeps the existing container, so the condition uses
        // whatever Guid1Id it already held.
        if (!string.IsNullOrEmpty(newActualGuid1Id))
        {
            // The container object is replaced instead of edited. The new one carries the same
            // Guid and the found Guid1Id, and the caller's properties object sees the swap.
            properties.IdContainer = new GuidIdContainer(properties.IdContainer.Guid) { Guid1Id = newActualGuid1Id };
        }

        EaDbCondition condition = new EaDbCondition
                                  {
                                      Column = ResourceStrings.GetString(47868),
                                      Columntype = EaDbDataType.Integer,
                                      TableName = ProviderName,
                                      Value = properties.IdContainer.Guid1Id,
                                  };
        return new List<EaDbCondition>() { condition };
    }

    /// <summary>
    /// This override is empty, so unlike the GUID-keyed writers no GUID column is ever added here.
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool hasConditionOnRow)
    {
    }

    protected override void MarkInitialized()
    {
        // The maximum is fetched before isInitialized is set, so the flag is raised only after
        // that query returns without throwing.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(50482));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columns)
    {
        // Adding is skipped when a column of that name is already mapped, so a value already
        // present is not added twice.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(50461)))
        {
            AddIdColumn(columns, ProviderName, ResourceStrings.GetString(50461));
        }
    }
}

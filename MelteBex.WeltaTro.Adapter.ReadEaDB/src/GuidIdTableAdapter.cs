using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class GuidIdTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public GuidIdTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43098))
    {
        // The column map must be complete before any row is written, so it is built once per
        // adapter instance.
        InitColumnMappingForTable();
    }



    /// <summary>
    /// InitColumnMapping - The Column mapping for the given table
    /// </summary>
    private void InitColumnMappingForTable()
    {
        AddColumn(ResourceStrings.GetString(43077), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43187), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43182), EaDbDataType.Binary, true);
        AddColumn(ResourceStrings.GetString(43176), EaDbDataType.Integer, false);
    }

    protected override void AddTableColumns(TableWriterProperties dataContainer, ColumnMapList fields, bool isInsert)
    {
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties dataContainer, string guid)
    {
        // When the GUID resolves to a non-empty id, the container is replaced with one holding
        // that id; otherwise the previous Guid1Id is used for the condition.
        string id = ResolveGuid(dataContainer.IdContainer.Guid, false);
        if (!string.IsNullOrEmpty(id))
        {
            dataContainer.IdContainer = new GuidIdContainer(dataContainer.IdContainer.Guid)
            {
                Guid1Id = id
            };
        }

        List<EaDbCondition> ret = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                // Matching is done on the resolved numeric id, typed as integer.
                Column = ResourceStrings.GetString(43244),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid1Id
            },
        };

        return ret;
    }

    /// <summary>
    /// Reads the current maximum id of the table and marks the table as prepared.
    /// </summary>
    protected override void MarkInitialized()
    {
        // The current maximum of the id column becomes the base for new ids handed out by
        // AddIdColumn.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(43217));
        isInitialized = true;
    }

    /// <summary>
    /// Calculates the next index column.
    /// </summary>
    /// <param name="dataContainer">The data container for arguments</param>
    /// <param name="fields">The fields used for the calculation.</param>
    protected override void OnAddColumns(TableWriterProperties dataContainer, ColumnMapList fields)
    {
        // An id supplied by the caller is kept; a new one is only generated when the column is
        // absent.
        if (!fields.ContainsMapItem(ResourceStrings.GetString(43201)))
        {
            AddIdColumn(fields, ProviderName, ResourceStrings.GetString(43201));
        }
    }
}

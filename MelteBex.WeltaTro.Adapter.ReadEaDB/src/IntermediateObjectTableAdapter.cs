using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class IntermediateObjectTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public IntermediateObjectTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43026))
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
        AddColumn(ResourceStrings.GetString(43015), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43130), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43010), EaDbDataType.String, true);
    }



    /// <summary>
    /// This method is called for each table row before it is written to the database.
    /// It can be used to modify the row data.
    /// </summary>
    /// <param name="dataContainer">The data container for arguments</param>
    /// <param name="fields">Database fields that are about to be inserted or updated in the database</param>
    /// <param name="isInsert">Will be true if this upsert operation will result in an "INSERT" statement. Will be false when an "UPDATE" will be used</param>
    protected override void AddTableColumns(TableWriterProperties dataContainer, ColumnMapList fields, bool isInsert)
    {
    }

    /// <summary>
    /// The row is matched by the write task's intermediate object GUID, not by the id container's
    /// GUID.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties dataContainer, string guid)
    {
        return new List<EaDbCondition>()
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(43125),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.WriteTask.IntermediateObjectGuid.Id
            }
        };
    }

    /// <summary>
    /// Reads the current maximum id of the table and marks the table as prepared.
    /// </summary>
    protected override void MarkInitialized()
    {
        // The current maximum of the id column becomes the base for new ids handed out by
        // AddIdColumn.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(43120));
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
        if (!fields.ContainsMapItem(ResourceStrings.GetString(43109)))
        {
            AddIdColumn(fields, ProviderName, ResourceStrings.GetString(43109));
        }
    }
}

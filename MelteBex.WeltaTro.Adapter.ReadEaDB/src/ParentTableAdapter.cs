using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class ParentTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public ParentTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43813))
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
        AddColumn(ResourceStrings.GetString(43805), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43787), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43798), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43895), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(43793), EaDbDataType.String, true);
    }



    /// <summary>
    /// This method is called for each table row before it is written to the database.
    /// It can be used to modify the row data.
    /// </summary>
    /// <param name="dataContainer">The data container for arguments</param>
    /// <param name="fields">Database fields that are about to be inserted or updated in the database</param>
    /// <param name="isInsert">Will be true if this upsert operation will result in an "INSERT" statement. Will be false when an "UPDATE" will be used</param>
    protected override void AddTableColumns(TableWriterProperties dataContainer,
        ColumnMapList fields, bool isInsert)
    {
        // On update the GUID column is added so the row can be located; the name is passed in
        // invariant form.
        if (!isInsert)
        {
            AddGuidColumn(dataContainer, fields, ProviderName, ResourceStrings.GetString(43966).ToInvariantString());
        }
    }

    /// <summary>
    /// An existing row is matched by GUID alone; the guid parameter is not used.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties dataContainer, string guid)
    {
        return new List<EaDbCondition>()
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(43985),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid
            }
        };
    }
}

using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Represents a factory for creating and managing SQL strings and parameters within the context of a task.
/// </summary>
internal class NoteTableAdapter : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Create an instance of SqlFactory for this table in the Database
    /// </summary>
    public NoteTableAdapter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43320))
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
        AddColumn(ResourceStrings.GetString(43309), EaDbDataType.String, false);
        AddColumnWithDefault(ResourceStrings.GetString(43336), EaDbDataType.String, false, string.Empty);
        AddColumn(ResourceStrings.GetString(43379), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43351), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43267), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43303), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43362), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(43373), EaDbDataType.Binary, true);
        // Integer column with an empty-string default; nullable.
        AddColumnWithDefault(ResourceStrings.GetString(43388), EaDbDataType.Integer, true, string.Empty);
        AddColumn(ResourceStrings.GetString(43345), EaDbDataType.Integer, true);
        AddColumn(ResourceStrings.GetString(43328), EaDbDataType.DateTime, true);
        // Only this column and the next carry references; the second has an empty reference name.
        AddColumnWithReference(ResourceStrings.GetString(43283), EaDbDataType.String, ResourceStrings.GetString(43273), false);
        AddColumnWithReference(ResourceStrings.GetString(43295), EaDbDataType.String, string.Empty, false);
    }



    /// <summary>
    /// This method is called for each table row before it is written to the database.
    /// It can be used to modify the row data.
    /// </summary>
    /// <param name="dataContainer">The data container for arguments</param>
    /// <param name="columnMapList">Database columnMapList that are about to be inserted or updated in the database</param>
    /// <param name="isInsert">Will be true if this upsert operation will result in an "INSERT" statement. Will be false when an "UPDATE" will be used</param>
    protected override void AddTableColumns(TableWriterProperties dataContainer, ColumnMapList columnMapList,
        bool isInsert)
    {
        // Only for updates: an empty GUID value is removed first, so that AddGuidColumn supplies
        // the GUID instead of an empty string being written.
        if (!isInsert)
        {
            var map = columnMapList.GetColumn(ProviderName, ResourceStrings.GetString(43465));

            if (map != null)
            {
                if (string.IsNullOrEmpty(map.Value))
                {
                    columnMapList.RemoveAll(ProviderName, ResourceStrings.GetString(43465));
                }
            }

            AddGuidColumn(dataContainer, columnMapList, ProviderName, ResourceStrings.GetString(43465));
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
                Column = ResourceStrings.GetString(43459),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = dataContainer.IdContainer.Guid
            },
        };
    }
}

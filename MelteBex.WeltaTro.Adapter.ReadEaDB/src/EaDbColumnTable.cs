/*
 * Writes rows to a table whose columns are declared in the constructor, along with one secondary
 * column mapping. During a write, the "DBVersion" value starts as an owner GUID and is swapped for
 * the "ea_DataModelID" that the SQL factory resolves. That swap happens both in the row-matching
 * condition and in the outgoing column values. On updates a GUID column is added for
 * "LastModificationOfElements". Initialization stores the table's maximum "DBId" before setting
 * the initialized flag.
 */
using global::System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

internal class EaDbColumnTable : EaDbTableWriter, ISqlWriteCache
{
    /// <summary>
    /// Column definitions run before the secondary map is added, so both are in place once
    /// construction ends.
    /// </summary>
    public EaDbColumnTable(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(45288))
    {
        this.DefineSpecial();
        this.DefineDatabaseMap();
    }

    private void DefineSpecial()
    {
        this.AddColumn("DBVersion", EaDbDataType.String, true);
        this.AddColumn("LastModificationOfElements", EaDbDataType.String, true);
        this.AddColumn("ArchiPath", EaDbDataType.String, true);
        this.AddColumnWithReference("ArchiId", EaDbDataType.Integer, "Integer", false);
    }

    private void DefineDatabaseMap()
    {
        this.SecondaryColumnMaps.Add(ResourceStrings.GetString(45925), EaDbDataType.String, ResourceStrings.GetString(45908), false);
    }

    /// <summary>
    /// Existing rows are matched on DBVersion alone, using the data model id resolved from the
    /// element's container GUID.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties elem, string tableName)
    {
        List<EaDbCondition> result = new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = "DBVersion",
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = this.SqlFactory.ResolveDbIdsForOwnerGuid(elem.IdContainer.Guid, EaTable.BuildingBlocks, false).GetId("ea_DataModelID"),
            },
        };
        return result;
    }

    protected override void AddTableColumns(TableWriterProperties elem, ColumnMapList columnMapping, bool wasInsert)
    {
        // The GUID column for the modification marker is added only when the row was updated, not
        // inserted.
        if (wasInsert == false)
        {
            this.AddGuidColumn(elem, columnMapping, ProviderName, "LastModificationOfElements");
        }

        foreach (ColumnMapItem columnMapping1 in columnMapping)
        {
            // The value is replaced in place on the mapping item; other columns pass through
            // unchanged.
            if (columnMapping1.ColumnName.Equals("DBVersion"))
            {
                ResolveValue value = this.SqlFactory.ResolveDbIdsForOwnerGuid(columnMapping1.Value, EaTable.BuildingBlocks, false);
                columnMapping1.Value = value.GetId("ea_DataModelID");
            }
        }
    }

    protected override void MarkInitialized()
    {
        this.ReadingTimeout = this.SqlFactory.GetMaxValue(ProviderName, "DBId");
        this.isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties elem, ColumnMapList columnMapping)
    {
        // A caller-supplied ArchiPath mapping is kept, and the id column is added only when none
        // exists.
        if (columnMapping.ContainsMapItem("ArchiPath") == false)
        {
            this.AddIdColumn(columnMapping, ProviderName, "ArchiPath");
        }
    }
}

/*
 * Writes rows of a table matched by one string column equal to the id container's Guid. Alongside
 * four primary columns it registers one secondary column map. On inserts it adds a GUID column. On
 * every write it resolves one owner column's value to an object-table id and throws when none
 * comes back. MarkInitialized derives ReadingTimeout from a column maximum, and OnAddColumns adds
 * a missing id column.
 */
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

class MaxValueSequenceAdapter : EaDbTableWriter, ISqlWriteCache
{
    public MaxValueSequenceAdapter(ISqlFactory factory) : base(factory, ResourceStrings.GetString(46472))
    {
        InitializeColumns();
        InitializeSecondaryColumns();
    }

    void InitializeColumns()
    {
        AddColumn(ResourceStrings.GetString(46579), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46546), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46571), EaDbDataType.String, true);
        AddColumnWithReference(ResourceStrings.GetString(46562), EaDbDataType.Integer, ResourceStrings.GetString(46552), false);
    }

    void InitializeSecondaryColumns()
    {
        // The secondary map pairs one string column with a second resource name and the flag
        // false, separate from the primary column list.
        SecondaryColumnMaps.Add(ResourceStrings.GetString(46540), EaDbDataType.String, ResourceStrings.GetString(46132), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string name)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(46113), Columntype = EaDbDataType.String, TableName = ProviderName, Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // The GUID column is added only for inserts, so an update never writes it.
        if (!isUpdate)
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(46082));

        foreach (var column in columns)
        {
            // There is no empty or prefix check here: every value in this column is resolved.
            if (column.ColumnName.Equals(ResourceStrings.GetString(46197)))
            {
                var rv = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.Object, false);
                var ownerId = rv.GetId(null);
                // An empty id stops the write with an exception naming the object table and the
                // original value.
                if (string.IsNullOrEmpty(ownerId))
                    throw new DatabaseIdNotResolvedException(EaTable.Object, Identifier.Create(column.Value));
                column.Value = ownerId;
            }
        }
    }

    protected override void MarkInitialized()
    {
        // Sets ReadingTimeout from the factory's column maximum, then marks the writer
        // initialized.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(46209));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columns)
    {
        // The id column is added only when the caller has not mapped it.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(46316)))
            AddIdColumn(columns, ProviderName, ResourceStrings.GetString(46316));
    }
}

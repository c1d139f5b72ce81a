/*
 * Writes a link row that joins an owner, resolved through the Diagram table, to a target, resolved
 * through the Connector table. InitializeGuidContainer collects both guids into the shared
 * IdContainer. It stores their ids only when the cached lookup returns a non-null id, and never
 * throws. AddTableColumns then fills the two id columns, reusing the container ids or, when they
 * are empty, resolving the column values. It throws DatabaseIdNotResolvedException when that
 * fails, so a missing id surfaces there rather than during initialization. BuildConditions matches
 * existing rows on the same pair of ids.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
/// <summary>
/// TableWriter that links an owner with a referenced target
/// </summary>
class ReferenceLinkWriter : EaDbTableWriter, ISqlWriteCache
{
    #region Lifecycle

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Instance of a SqlFactory that provides the required methods for this writer</param>
    public ReferenceLinkWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(43609))
    {
        Init();
    }

    /// <summary>
    /// Initializes the TableMapping
    /// </summary>
    private void Init()
    {
        // Seven columns are registered. Three of them name a referenced column, and all seven pass
        // false as the last argument.
        AddColumnWithReference(ResourceStrings.GetString(43702), EaDbDataType.Integer, ResourceStrings.GetString(43683), false);
        AddColumnWithReference(ResourceStrings.GetString(43743), EaDbDataType.Integer, ResourceStrings.GetString(43725), false);
        AddColumn(ResourceStrings.GetString(43668), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(43759), EaDbDataType.String, false);
        AddColumnWithReference(ResourceStrings.GetString(43654), EaDbDataType.Integer, ResourceStrings.GetString(43766), false);
        AddColumn(ResourceStrings.GetString(46385), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(46397), EaDbDataType.Integer, false);
    }

    #endregion
    #region EaDbTableWriterImplementation
    /// <summary>
    /// Returns the Conditions where a link with the same Guid1 and Guid2 exists
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // A row counts as existing only when both integer columns match the resolved ids, e.g.
        // Guid1Id 7 and Guid2Id 19 match only a row holding 7 and 19. The table is always
        // ProviderName.
        var condition1 = new EaDbCondition{Column = ResourceStrings.GetString(46452), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = properties.IdContainer.Guid1Id};
        var condition2 = new EaDbCondition{Column = ResourceStrings.GetString(46442), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = properties.IdContainer.Guid2Id};
        return new List<EaDbCondition> { condition1, condition2 };
    }
    /// <summary>
    /// Sets the ids of Guid1 and Guid2 in the column mapping (resolves them if necessary)
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMapping, bool isInsert)
    {
        foreach (var colMapItem in columnMapping)
        {
            // For the owner column, a non-empty cached Guid1Id wins. Otherwise the item value is
            // resolved against the Diagram table, rejected when empty or equal to a fixed resource
            // string, and cached in the container.
            if (colMapItem.ColumnName.Equals(ResourceStrings.GetString(46430)))
            {
                if (!string.IsNullOrEmpty(properties.IdContainer.Guid1Id))
                {
                    colMapItem.Value = properties.IdContainer.Guid1Id;
                }
                else
                {
                    var rv = ResolveCachedValue(colMapItem.Value, EaTable.Diagram);
                    var id = rv.GetId();
                    if (string.IsNullOrEmpty(id) || id == ResourceStrings.GetString(46420))
                    {
                        // Identifier.Create builds the exception identifier from the raw item
                        // value, which has not been replaced yet.
                        throw new DatabaseIdNotResolvedException(EaTable.Diagram, Identifier.Create(colMapItem.Value));
                    }
                    colMapItem.Value = id;
                    properties.IdContainer.Guid1Id = id;
                }
                continue;
            }
            // Columns other than the owner and target columns are skipped. The target column
            // resolves against the Connector table and caches into Guid2Id.
            if (!colMapItem.ColumnName.Equals(ResourceStrings.GetString(46407))) continue;
            if (string.IsNullOrEmpty(properties.IdContainer.Guid2Id))
            {
                var rv = ResolveCachedValue(colMapItem.Value, EaTable.Connector);
                var id = rv.GetId();
                if (string.IsNullOrEmpty(id) || id == ResourceStrings.GetString(46420))
                {
                    throw new DatabaseIdNotResolvedException(EaTable.Connector, Identifier.Create(colMapItem.Value));
                }
                colMapItem.Value = id;
                properties.IdContainer.Guid2Id = id;
            }
            else
            {
                colMapItem.Value = properties.IdContainer.Guid2Id;
            }
        }
    }
    /// <summary>
    /// Sets the Guid1 and Guid2 (resolves them if necessary)
    /// </summary>
    /// <param name="properties">Context in which the resolving takes place</param>
    protected override void InitializeGuidContainer(TableWriterProperties properties)
    {
        // A new container for each call keeps ids from a previous write task out of this one.
        properties.IdContainer = new GuidIdContainer();
        properties.IdContainer.Guid = properties.WriteTask.IntermediateObjectGuid.Id;
        if (properties.WriteTask.IntermediateObjectOwnerGuid != null)
        {
            properties.IdContainer.Guid1 = properties.WriteTask.IntermediateObjectOwnerGuid.Id;
        }
        // SingleOrDefault leaves Guid2 unset when no reference carries the group name, and throws
        // InvalidOperationException when several do.
        var reference = properties.WriteTask.IntermediateReferences.SingleOrDefault(r => r.GroupName == ResourceStrings.GetString(41484));
        if (reference != null)
        {
            properties.IdContainer.Guid2 = reference.Target.Id;
        }
        var diagramIdValue = ResolveCachedValue(properties.IdContainer.Guid1, EaTable.Diagram);
        // Only a null id is skipped here, so an empty id is still stored. Being empty, it is
        // resolved again in AddTableColumns.
        if (diagramIdValue.GetId() != null)
        {
            properties.IdContainer.Guid1Id = diagramIdValue.GetId();
        }
        // A null target id leaves Guid2Id empty, and AddTableColumns then resolves it from the
        // column value.
        var connectorIdValue = ResolveCachedValue(properties.IdContainer.Guid2, EaTable.Connector);
        if (connectorIdValue.GetId() != null)
        {
            properties.IdContainer.Guid2Id = connectorIdValue.GetId();
        }
    }
    /// <summary>
    /// Calculates the Maximum Value of the Order Column
    /// </summary>
    protected override void MarkInitialized()
    {
        // Stores the maximum value of one column in this table, from SqlFactory.GetMaxValue, in
        // ReadingTimeout before the initialized flag is set.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(46528));
        isInitialized = true;
    }
    /// <summary>
    /// Adds the id column, if none has been given
    /// </summary>
    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columnMapping)
    {
        // The id column is added only when the mapping does not already hold one, which keeps a
        // supplied id.
        if (!columnMapping.ContainsMapItem(ResourceStrings.GetString(46125)))
        {
            AddIdColumn(columnMapping, ProviderName, ResourceStrings.GetString(46125));
        }
    }
    #endregion
}

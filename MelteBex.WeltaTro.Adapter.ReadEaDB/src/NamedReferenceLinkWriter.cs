/*
 * Writes a link row that joins an owner, resolved through the Diagram table, to a target, resolved
 * through the Element table, with a package-object lookup as a fallback for the target.
 * InitializeGuidContainer fills the shared IdContainer with both guids and their database ids, and
 * throws DatabaseIdNotResolvedException when either id is missing. BuildConditions matches
 * existing rows on that pair of ids. AddTableColumns writes the ids into their columns, reusing
 * container values or resolving and caching them when empty. It also resolves a guid column,
 * stores it wrapped between two fixed strings, and drops one column before the write.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
/// <summary>
/// TableWriter that links an owner with a referenced element
/// </summary>
class NamedReferenceLinkWriter : EaDbTableWriter, ISqlWriteCache
{
    #region Lifecycle

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Instance of a SqlFactory that provides the required methods for this writer</param>
    public NamedReferenceLinkWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(41473))
    {
        Init();

    }

    /// <summary>
    /// Initializes the TableMapping
    /// </summary>
    private void Init()
    {
        // Ten columns are registered. Five of them name a referenced column as the third argument
        // and five do not. All ten pass false as the last argument, and only the last three are
        // strings.
        AddColumnWithReference(ResourceStrings.GetString(41584), EaDbDataType.Integer, ResourceStrings.GetString(41573), false);
        AddColumnWithReference(ResourceStrings.GetString(41661), EaDbDataType.Integer, ResourceStrings.GetString(41651), false);
        AddColumn(ResourceStrings.GetString(41635), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(41602), EaDbDataType.Integer, false);
        AddColumnWithReference(ResourceStrings.GetString(41615), EaDbDataType.Integer, ResourceStrings.GetString(41606), false);
        AddColumnWithReference(ResourceStrings.GetString(41546), EaDbDataType.Integer, ResourceStrings.GetString(41663), false);
        AddColumn(ResourceStrings.GetString(41555), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(41567), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(41627), EaDbDataType.String, false);
        // This column names the same resource string as its own reference.
        AddColumnWithReference(ResourceStrings.GetString(41720), EaDbDataType.String, ResourceStrings.GetString(41720), false);
    }
    #endregion

    #region EaDbTableWriterImplementation

    /// <summary>
    /// Returns the Conditions where a link with the same Guid1 and Guid2 exists
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // Both conditions use ProviderName as the table. A row matches only when both integer
        // columns equal the resolved ids: with Guid1Id 12 and Guid2Id 40, only a row holding 12
        // and 40 matches.
        var condition1 = new EaDbCondition{Column = ResourceStrings.GetString(41710), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = properties.IdContainer.Guid1Id};
        var condition2 = new EaDbCondition{Column = ResourceStrings.GetString(41699), Columntype = EaDbDataType.Integer, TableName = ProviderName, Value = properties.IdContainer.Guid2Id};
        return new List<EaDbCondition> { condition1, condition2 };

    }
    /// <summary>
    /// Sets the ids of Guid1 and Guid2, resolves the referenced guid column and removes columns that are not written
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columnMapping, bool isInsert)
    {
            // Only two column names are handled in this loop, and every other item is left
            // unchanged.
            foreach (var colMapItem in columnMapping)
            {
                if (colMapItem.ColumnName.Equals(ResourceStrings.GetString(41689)))
                {
                    // An empty Guid1Id means no owner id is cached yet. The item's own value is
                    // resolved against the Diagram table, and the result is written back into the
                    // container so later reads see the same id.
                    if (string.IsNullOrEmpty(properties.IdContainer.Guid1Id))
                    {
                        var rv = ResolveCachedValue(colMapItem.Value, EaTable.Diagram);
                        var id = rv.GetId();
                        // An empty id and an id equal to a fixed resource string both count as
                        // unresolved. The exception carries the item's original value, because the
                        // value is replaced only after this check.
                        if (string.IsNullOrEmpty(id) || id == ResourceStrings.GetString(41678))
                        {
                            throw new DatabaseIdNotResolvedException(EaTable.Diagram, (Identifier)colMapItem.Value);
                        }
                        colMapItem.Value = id;
                        properties.IdContainer.Guid1Id = id;
                    }
                    else
                    {
                        // A cached owner id overwrites whatever value the mapping item carried.
                        colMapItem.Value = properties.IdContainer.Guid1Id;
                    }
                    continue;
                }
                // The target column follows the same pattern, but it resolves against the Element
                // table and caches into Guid2Id.
                if (!colMapItem.ColumnName.Equals(ResourceStrings.GetString(41676))) continue;
                if (string.IsNullOrEmpty(properties.IdContainer.Guid2Id))
                {
                    var rv = ResolveCachedValue(colMapItem.Value, EaTable.Element);
                    var id = rv.GetId();
                    if (string.IsNullOrEmpty(id) || id == ResourceStrings.GetString(41678))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.Element, (Identifier)colMapItem.Value);
                    }
                    colMapItem.Value = id;
                    properties.IdContainer.Guid2Id = id;
                }
                else
                {
                    colMapItem.Value = properties.IdContainer.Guid2Id;
                }
            }

            // This step runs only when the mapping holds the guid column with a non-empty value.
            // If ResolveGuid returns an empty result, the column keeps its original value.
            if (columnMapping.ContainsMapItem(ResourceStrings.GetString(41666)))
            {
                var guidColumn = columnMapping.GetColumn(ProviderName, ResourceStrings.GetString(41666));
                if (guidColumn != null && !string.IsNullOrEmpty(guidColumn.Value))
                {
                    var resolvedGuid = ResolveGuid(guidColumn.Value, false);
                    if (!string.IsNullOrEmpty(resolvedGuid))
                    {
                        guidColumn.Value = resolvedGuid;
                        // If the target column exists, the guid is appended to its value between
                        // two fixed strings, e.g. value A and guid G give A + prefix + G + suffix.
                        // Otherwise the guid column itself is renamed and holds prefix + G +
                        // suffix.
                        if (columnMapping.ContainsMapItem(ResourceStrings.GetString(44344)))
                        {
                            var targetColumn = columnMapping.GetColumn(ProviderName, ResourceStrings.GetString(44344));
                            targetColumn.Value = targetColumn.Value + ResourceStrings.GetString(44332) + guidColumn.Value + ResourceStrings.GetString(44323);
                        }
                        else
                        {
                            guidColumn.ColumnName = ResourceStrings.GetString(44344);
                            guidColumn.Value = ResourceStrings.GetString(44332) + guidColumn.Value + ResourceStrings.GetString(44323);
                        }
                    }
                }
            }

            // Every item with this column name is removed last, so it is left out of the write
            // even if it was mapped.
            columnMapping.RemoveAll(item => item.ColumnName.Equals(ResourceStrings.GetString(45009)));
    }
    /// <summary>
    /// Sets the Guid1 and Guid2 and resolves their ids
    /// </summary>
    protected override void InitializeGuidContainer(TableWriterProperties properties)
    {
            // A fresh container replaces any earlier one, so ids cached for a previous write task
            // do not carry over.
            properties.IdContainer = new GuidIdContainer();
            properties.IdContainer.Guid = properties.WriteTask.IntermediateObjectGuid.Id;
            // Guid1 is set only when the write task has an owner guid. Otherwise it keeps the
            // container's default and goes into the Diagram lookup below as is.
            if (properties.WriteTask.IntermediateObjectOwnerGuid != null)
            {
                properties.IdContainer.Guid1 = properties.WriteTask.IntermediateObjectOwnerGuid.Id;
            }
            // SingleOrDefault yields null when no reference has the group name, which leaves Guid2
            // unset. It throws InvalidOperationException when more than one reference has it.
            var reference = properties.WriteTask.IntermediateReferences.SingleOrDefault(r => r.GroupName == ResourceStrings.GetString(44585));
            if (reference != null)
            {
                properties.IdContainer.Guid2 = reference.Target.Id;
            }

            // The owner must resolve to a non-empty Diagram id, or the write stops with
            // DatabaseIdNotResolvedException.
            var rv = ResolveCachedValue(properties.IdContainer.Guid1, EaTable.Diagram);
            var ownerId = rv.GetId();
            if (!string.IsNullOrEmpty(ownerId))
            {
                properties.IdContainer.Guid1Id = ownerId;
            }
            else
            {
                throw new DatabaseIdNotResolvedException(EaTable.Diagram, (Identifier)properties.IdContainer.Guid1);
            }

            // A target that fails in the Element table gets a second lookup through
            // GetObjectIdByPackageGuid. A non-empty object id found there is wrapped in a
            // ResolveValue. Otherwise the Element exception is thrown again.
            ResolveValue targetValue;
            try
            {
                targetValue = ResolveCachedValue(properties.IdContainer.Guid2, EaTable.Element);
            }
            catch (DatabaseIdNotResolvedException)
            {
                var packageObjectId = GetObjectIdByPackageGuid(properties.IdContainer.Guid2);
                if (!string.IsNullOrEmpty(packageObjectId))
                {
                    targetValue = new ResolveValue(packageObjectId, null);
                }
                else
                {
                    throw new DatabaseIdNotResolvedException(EaTable.Element, (Identifier)properties.IdContainer.Guid2);
                }
            }

            // This check covers both paths, so an Element lookup that returns an empty id without
            // throwing also fails here.
            var targetId = targetValue.GetId();
            if (string.IsNullOrEmpty(targetId))
            {
                throw new DatabaseIdNotResolvedException(EaTable.Element, (Identifier)properties.IdContainer.Guid2);
            }
            properties.IdContainer.Guid2Id = targetId;

    }
    /// <summary>
    /// Calculates the Maximum Value of the Order Column
    /// </summary>
    protected override void MarkInitialized()
    {
        // Stores the maximum value of one column of this table, as returned by
        // SqlFactory.GetMaxValue, in ReadingTimeout. It then sets the initialized flag.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(44901));
        isInitialized = true;
    }
    /// <summary>
    /// Adds the id column, if none has been given
    /// </summary>
    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columnMapping)
    {
        // The id column is added only when the mapping lacks it, so a supplied id is not replaced.
        if (!columnMapping.ContainsMapItem(ResourceStrings.GetString(44991)))
        {
            AddIdColumn(columnMapping, ProviderName, ResourceStrings.GetString(44991));
        }
    }
    #endregion
}

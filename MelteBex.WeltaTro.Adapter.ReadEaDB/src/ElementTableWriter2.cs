/*
 * Writes rows of one table keyed by GUID: the constructor registers eleven columns,
 * BuildConditions locates an existing row by the GUID in the properties' IdContainer, and
 * AddTableColumns rewrites mapped values into database ids before the write. On insert,
 * AddTableColumns first adds a GUID column. One column's GUID must then resolve against the
 * operation table, or an exception is thrown. A referenced column is resolved against the package
 * table; if that fails, it falls back to a constant and a warning is logged through the static
 * Logger.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Exceptions;
using Microsoft.Extensions.Logging;
using MelteBex.WeltaTro.Contracts;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;


internal class ElementTableWriter2 : EaDbTableWriter, ISqlWriteCache
{
    public ElementTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(52103))
    {
        DefineColumns();
    }

    private void DefineColumns()
    {
        // The first column carries both a reference and a default value. The remaining columns are
        // plain integer or string columns.
        AddColumnWithReferenceAndDefault(ResourceStrings.GetString(52213), EaDbDataType.Integer, ResourceStrings.GetString(52202), false, ResourceStrings.GetString(52187));
        AddColumnWithReference(ResourceStrings.GetString(52179), EaDbDataType.Integer, ResourceStrings.GetString(52167), false);
        AddColumn(ResourceStrings.GetString(51748), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(52161), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(51763), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51753), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51744), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51769), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(52185), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51758), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51736), EaDbDataType.String, true);
    }

    /// <summary>
    /// A single string condition matches the row whose GUID column equals the GUID held in
    /// properties.IdContainer.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(51730),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = properties.IdContainer.Guid
            }
        };
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // Only inserts get the GUID column. On update, the map is left without it and the row is
        // located through BuildConditions.
        if (!isUpdate)
        {
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(51720));
        }
        // fallbackValue starts as the 51712 constant and is the value stored whenever the
        // referenced column is empty, already equals that constant, or cannot be resolved.
        string fallbackValue = ResourceStrings.GetString(51712);
        using (List<ColumnMapItem>.Enumerator enumerator = columns.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ColumnMapItem columnMapItem = enumerator.Current;
                // This column must resolve. If GetId(null) yields null or empty,
                // DatabaseIdNotResolvedException is thrown with the operation table and the raw
                // value, and the exception leaves AddTableColumns with the remaining items
                // unprocessed.
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(51838)))
                {
                    ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.OPERATION, false);
                    string id = resolveValue.GetId(null);
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.OPERATION, Identifier.Create(columnMapItem.Value));
                    }
                    columnMapItem.Value = id;
                }
                else if (columnMapItem.ReferenceName.Equals(ResourceStrings.GetString(51826)) && columnMapItem.ColumnName.Equals(ResourceStrings.GetString(51811), StringComparison.OrdinalIgnoreCase))
                {
                    // Resolution is attempted only for a non-empty value that differs from the
                    // constant. GetId also receives that constant, so a lookup that returns no id
                    // stores the same value as the else branch.
                    if (fallbackValue.Equals(ResourceStrings.GetString(51712)) && !string.IsNullOrEmpty(columnMapItem.Value) && !columnMapItem.Value.Equals(ResourceStrings.GetString(51712)))
                    {
                        try
                        {
                            ResolveValue resolveValue2 = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.PACKAGE, false);
                            columnMapItem.Value = resolveValue2.GetId(ResourceStrings.GetString(51712));
                        }
                        catch (DatabaseIdNotResolvedException ex)
                        {
                            // A failed package lookup does not stop the write: a warning is logged
                            // and the fallback constant is stored instead.
                            ILogger logger = Logger;
                            string format = ResourceStrings.GetString(51800);
                            object[] formatArguments = new object[2];
                            // The unresolved value is captured for the message before it is
                            // overwritten a few lines later, so the warning shows the original
                            // GUID next to the write task's IntermediateObjectGuid.
                            formatArguments[0] = columnMapItem.Value;
                            formatArguments[1] = properties.WriteTask.IntermediateObjectGuid;
                            logger.LogWarning(ex, string.Format(format, formatArguments), new object[0]);
                            fallbackValue = ResourceStrings.GetString(51712);
                            columnMapItem.Value = fallbackValue;
                        }
                    }
                    else
                    {
                        // Empty values and values already equal to the constant are normalized to
                        // fallbackValue without a database lookup.
                        columnMapItem.Value = fallbackValue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A single static logger is shared by every instance of this writer.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<ElementTableWriter2>();
}

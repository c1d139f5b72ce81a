/*
 * Writes rows of a table matched by GUID, in the same way as the element writer but with two extra
 * overrides. The constructor registers nineteen columns, several of them with defaults.
 * BuildConditions matches on the IdContainer GUID, and AddTableColumns adds a GUID column on
 * insert. AddTableColumns then requires one column to resolve to a package id, and it resolves a
 * referenced column against the package table, using a constant fallback and a logged warning when
 * that fails. MarkInitialized loads ReadingTimeout from SqlFactory.GetMaxValue before flagging the
 * writer as initialized, and OnAddColumns adds an id column when the map lacks one.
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


internal class ModelTableWriter : EaDbTableWriter, ISqlWriteCache
{
    public ModelTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(46094))
    {
        DefineColumns();
    }

    private void DefineColumns()
    {
        // This Guid-typed column and the string column below both default to an empty string
        // rather than to a resource value.
        AddColumnWithDefault(ResourceStrings.GetString(46165), EaDbDataType.Guid, false, "");
        AddColumnWithDefault(ResourceStrings.GetString(47103), EaDbDataType.String, true, "");
        AddColumnWithReference(ResourceStrings.GetString(46895), EaDbDataType.Integer, ResourceStrings.GetString(46863), false);
        AddColumnWithReference(ResourceStrings.GetString(47038), EaDbDataType.Integer, ResourceStrings.GetString(47021), false);
        AddColumn(ResourceStrings.GetString(46969), EaDbDataType.String, false);
        AddColumnWithDefault(ResourceStrings.GetString(46148), EaDbDataType.String, false, ResourceStrings.GetString(46654));
        AddColumn(ResourceStrings.GetString(46228), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47083), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46996), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(47066), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46258), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46949), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46277), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(46637), EaDbDataType.String, true);
        // Four integer columns (this one, the next two and the last one) share the same default
        // from resource 46326.
        AddColumnWithDefault(ResourceStrings.GetString(46905), EaDbDataType.Integer, false, ResourceStrings.GetString(46326));
        AddColumnWithDefault(ResourceStrings.GetString(46925), EaDbDataType.Integer, false, ResourceStrings.GetString(46326));
        AddColumnWithDefault(ResourceStrings.GetString(46214), EaDbDataType.Integer, false, ResourceStrings.GetString(46326));
        AddColumn(ResourceStrings.GetString(47054), EaDbDataType.String, true);
        AddColumnWithDefault(ResourceStrings.GetString(46613), EaDbDataType.Integer, false, ResourceStrings.GetString(46326));
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(45418),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = properties.IdContainer.Guid
            }
        };
    }

    /// <summary>
    /// The steps match ElementTableWriter2.AddTableColumns, except that the required column
    /// resolves against the package table and the fallback constant is read directly instead of
    /// being held in a local variable.
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        if (!isUpdate)
        {
            AddGuidColumn(properties, columns, ProviderName, ResourceStrings.GetString(45393));
        }
        using (List<ColumnMapItem>.Enumerator enumerator = columns.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ColumnMapItem columnMapItem = enumerator.Current;
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(45476)))
                {
                    // A missing id is fatal here: GetId(null) returning null or empty raises
                    // DatabaseIdNotResolvedException with the package table and the raw GUID.
                    ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.PACKAGE, false);
                    string id = resolveValue.GetId(null);
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.PACKAGE, Identifier.Create(columnMapItem.Value));
                    }
                    columnMapItem.Value = id;
                }
                else if (columnMapItem.ReferenceName.Equals(ResourceStrings.GetString(45453)) && columnMapItem.ColumnName.Equals(ResourceStrings.GetString(45558), StringComparison.OrdinalIgnoreCase))
                {
                    // Only a non-empty value that differs from the 45547 constant is looked up.
                    // Anything else falls through to the else branch and is set to that constant.
                    if (!string.IsNullOrEmpty(columnMapItem.Value) && !columnMapItem.Value.Equals(ResourceStrings.GetString(45547)))
                    {
                        try
                        {
                            ResolveValue resolveValue2 = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.PACKAGE, false);
                            // If GetId returns no id, it uses the 45547 constant, so the lookup
                            // ends with the same value as the catch and else branches.
                            columnMapItem.Value = resolveValue2.GetId(ResourceStrings.GetString(45547));
                        }
                        catch (DatabaseIdNotResolvedException ex)
                        {
                            ILogger logger = Logger;
                            string format = ResourceStrings.GetString(45545);
                            object[] array = new object[2];
                            array[0] = columnMapItem.Value;
                            // The message arguments are taken before columnMapItem.Value is
                            // replaced, so the log shows the unresolved value together with the
                            // write task's IntermediateObjectGuid.
                            array[1] = properties.WriteTask.IntermediateObjectGuid;
                            logger.LogWarning(ex, string.Format(format, array), new object[0]);
                            columnMapItem.Value = ResourceStrings.GetString(45547);
                        }
                    }
                    else
                    {
                        columnMapItem.Value = ResourceStrings.GetString(45547);
                    }
                }
            }
        }
    }

    protected override void MarkInitialized()
    {
        // ReadingTimeout is assigned from the maximum value that SqlFactory.GetMaxValue reports
        // for a column of this table. It is set before isInitialized, so once the flag is true the
        // value is already in place.
        ReadingTimeout = SqlFactory.GetMaxValue(ProviderName, ResourceStrings.GetString(45192));
        isInitialized = true;
    }

    protected override void OnAddColumns(TableWriterProperties properties, ColumnMapList columns)
    {
        // The id column is added only when it is absent, so a caller-supplied entry is kept and
        // the column is not mapped twice.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(45308)))
        {
            AddIdColumn(columns, ProviderName, ResourceStrings.GetString(45308));
        }
    }

    /// <summary>
    /// The logger is static and shared by all instances of this writer.
    /// </summary>
    private static readonly ILogger Logger = LogManager.CreateLogger<ModelTableWriter>();
}

/*
 * Writes rows of a table owned by a package: the constructor registers twelve columns,
 * AddTableColumns makes sure an owner column exists and converts its GUID into a package id, and
 * BuildConditions finds an existing row by that owner id plus two property values. Both methods
 * resolve the GUID from GetOwnerGuid against the package table, but they behave differently when
 * no id is found. AddTableColumns throws DatabaseIdNotResolvedException, while BuildConditions
 * passes a fallback constant to GetId and continues.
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


internal class ObjectTableWriter2 : EaDbTableWriter, ISqlWriteCache
{
    public ObjectTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(51486))
    {
        DefineColumns();
    }

    private void DefineColumns()
    {
        // This first column is the only one declared with a reference. The others are plain
        // string, integer or date-time columns.
        AddColumnWithReference(ResourceStrings.GetString(51564), EaDbDataType.Integer, ResourceStrings.GetString(51668), false);
        AddColumn(ResourceStrings.GetString(51365), EaDbDataType.String, false);
        AddColumn(ResourceStrings.GetString(51341), EaDbDataType.Integer, false);
        AddColumn(ResourceStrings.GetString(51210), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51285), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51201), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51390), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51319), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51437), EaDbDataType.DateTime, true);
        AddColumn(ResourceStrings.GetString(51652), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51241), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(51445), EaDbDataType.String, true);
    }

    protected override void AddTableColumns(TableWriterProperties properties, ColumnMapList columns, bool isUpdate)
    {
        // If the caller did not map the owner column, it is added with the raw owner GUID, typed
        // Integer. The loop below replaces that GUID with the resolved package id in the same
        // pass, whether the column was added here or supplied by the caller.
        if (!columns.ContainsMapItem(ResourceStrings.GetString(52077)))
        {
            columns.Add(new ColumnMapItem {
                TableName = ProviderName,
                ColumnName = ResourceStrings.GetString(52077),
                ColumnType = EaDbDataType.Integer,
                Value = GetOwnerGuid(properties)
            });
        }
        using (List<ColumnMapItem>.Enumerator enumerator = columns.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ColumnMapItem columnMapItem = enumerator.Current;
                if (columnMapItem.ColumnName.Equals(ResourceStrings.GetString(52077)))
                {
                    // Every owner value in the map must resolve. When GetId(null) yields null or
                    // empty, the exception names the package table and the unconverted GUID.
                    ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.PACKAGE, false);
                    string id = resolveValue.GetId(null);
                    if (string.IsNullOrEmpty(id))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.PACKAGE, Identifier.Create(columnMapItem.Value));
                    }
                    columnMapItem.Value = id;
                }
            }
        }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterProperties properties, string tableName)
    {
        // The resource keys 52052 and 52040 serve both as property keys here and as the condition
        // column names below, so each condition compares a column with the caller's value for the
        // same key.
        string integerConditionValue = FindPropertyValue(properties, ResourceStrings.GetString(52052));
        string stringConditionValue = FindPropertyValue(properties, ResourceStrings.GetString(52040));
        string ownerGuid = GetOwnerGuid(properties);
        ResolveValue resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.PACKAGE, false);
        // Unlike AddTableColumns, an unresolved owner does not throw here; GetId falls back to the
        // 52042 constant, and that value becomes the owner condition.
        string id = resolveValue.GetId(ResourceStrings.GetString(52042));
        // Three conditions on ProviderName: the resolved owner id and the first property value are
        // compared as integers, and the second property value as a string.
        return new List<EaDbCondition>
        {
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(52035),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = id
            },
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(52052),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = integerConditionValue
            },
            new EaDbCondition
            {
                Column = ResourceStrings.GetString(52040),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = stringConditionValue
            }
        };
    }
}

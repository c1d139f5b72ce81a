/*
 * Maps attribute constraint rows between an intermediate object model and a database.
 * ConstraintLoader reads the stored constraint rows when it is constructed and groups each row
 * under a ConstraintKey. It also builds the same key, plus a ConstraintRecord, from a write task,
 * so incoming objects can be matched against stored rows. OwnerConstraintWriter declares the
 * target table's columns. Before each write it resolves two owner values through a query keyed by
 * the owner GUID and uses them in lookup conditions and column values.
 */
using MelteBex.WeltaTro.Adapters;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// Key for one constraint. Because it is a record struct, the generated equality and hashing cover
/// the four public properties and Detail, so two keys that differ only in detail are distinct.
/// Matches, by contrast, compares only the first four.
/// </summary>
internal record struct ConstraintKey : ElementKey2
{
    public string ClassName { get; set; }

    public string AttributeName { get; set; }

    public string Kind { get; set; }

    public string Value { get; set; }

    /// <summary>
    /// Readable only inside the struct, but it still takes part in the generated equality. Callers
    /// set it to an empty string when the detail equals a marker resource string.
    /// </summary>
    public string Detail { private get; set; }

    /// <summary>
    /// Returns true only for a ConstraintRecord whose class, attribute, kind and value fields equal
    /// this key's. Id and detail are ignored, and any other IConstraintRecord implementation yields
    /// false.
    /// </summary>
    public bool Matches(IConstraintRecord other)
    {
        if (other is ConstraintRecord recent)
        {
            return recent.className == ClassName
            && recent.attributeName == AttributeName
            && recent.kind == Kind
            && recent.value == Value;
        }
        return false;
    }
}

internal struct ConstraintRecord : IConstraintRecord
{
    public string Id { get; set; }

    /// <summary>
    /// Seen through IConstraintRecord, Value is the row Id, not the value field below.
    /// </summary>
    string IConstraintRecord.Value => Id;

    public string attributeName;

    public string kind;

    public string className;

    public string value;

    public string detail;
}

internal class ConstraintLoader : WriteMapBase
{

    private const string SELECT_INDICES_NONE = "<none>";

    public override string Uri => ResourceStrings.GetString(42301);

    /// <summary>
    /// Reads five constraint properties from the task's intermediate object, each with the same
    /// second argument and a null default. The null-forgiving operators only silence warnings, so a
    /// missing property can still yield null. A detail equal to the marker string becomes empty, so
    /// such objects key the same as ones with an empty detail.
    /// </summary>
    private ConstraintKey GetKeyToAnchorMapping(IElementWriteTask writeTask)
    {
        var className = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(42286), ResourceStrings.GetString(42275), null)!;

        var attributeName = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(42247), ResourceStrings.GetString(42275), null)!;

        var kind = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(42252), ResourceStrings.GetString(42275), null)!;

        var value = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(42270), ResourceStrings.GetString(42275), null)!;

        var detailTag = writeTask.IntermediateObject.GetPropertyValue(ResourceStrings.GetString(42261), ResourceStrings.GetString(42275), null)!;

        return new()
        {
            ClassName = className,
            AttributeName = attributeName,
            Kind = kind,
            Value = value,
            Detail = detailTag == ResourceStrings.GetString(42242) ? "" : detailTag
        };
    }

    public override ElementKey2 CreateKey(IElementWriteTask writeTask)
    {
        return GetKeyToAnchorMapping(writeTask);
    }

    public override IConstraintRecord CreateRecord(IElementWriteTask writeTask)
    {
        // Reuses the key builder so the record's four matching fields agree with CreateKey for the
        // same task. The Id comes from the intermediate object's identifier.
        var key = GetKeyToAnchorMapping(writeTask);

        return new ConstraintRecord()
        {
            Id = writeTask.IntermediateObject.Identifier.Id,
            attributeName = key.AttributeName,
            kind = key.Kind,
            className = key.ClassName,
            value = key.Value,
        };
    }

    /// <summary>
    /// Runs the loading query during construction, so Relations is filled before any key is created
    /// or matched.
    /// </summary>
    public ConstraintLoader(ISqlFactory sqlFactory)
    {
        sqlFactory.ExecuteQueryReadingFunc(ResourceStrings.GetString(42431), ReadConstraint);
    }

    /// <summary>
    /// Called for each row the loading query returns. The detail becomes empty when it equals a
    /// marker resource string.
    /// </summary>
    private void ReadConstraint(IDataReader frd)
    {
        var record = new ConstraintRecord()
        {
            Id = frd[ResourceStrings.GetString(42037)].ToInvariantString()!,
            attributeName = frd[ResourceStrings.GetString(42432)].ToInvariantString()!,
            kind = frd[ResourceStrings.GetString(42447)].ToInvariantString()!,
            className = frd[ResourceStrings.GetString(42463)].ToInvariantString()!,
            value = frd[ResourceStrings.GetString(42478)].ToInvariantString()!,
            detail = frd[ResourceStrings.GetString(42024)].ToInvariantString()!
        };

        var key = new ConstraintKey()
        {
            ClassName = record.className,
            AttributeName = record.attributeName,
            Kind = record.kind,
            Value = record.value,
            Detail = record.detail == ResourceStrings.GetString(42015) ? "" : record.detail
        };

        // Rows that share a key are added to the same collection that Relations returns for that
        // key.
        Relations[key].Add(record);
    }
}

internal class OwnerConstraintWriter : EaDbTableWriter, ISqlWriteCache
{

    /// <summary>
    /// Binds the writer to its resource-named table and registers the column schema at once.
    /// </summary>
    public OwnerConstraintWriter(ISqlFactory sqlFactory) : base(sqlFactory, ResourceStrings.GetString(42087))
    {
        InitTableNameSchema();
    }

    private void InitTableNameSchema()
    {
        AddColumn(ResourceStrings.GetString(42064), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42053), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42157), EaDbDataType.String, true);
        AddColumn(ResourceStrings.GetString(42152), EaDbDataType.String, true);
        // The only integer column, declared with a reference to another resource-named target and
        // a false flag where the four string columns pass true.
        AddColumnWithReference(ResourceStrings.GetString(42173), EaDbDataType.Integer, ResourceStrings.GetString(42163), false);
    }

    /// <summary>
    /// Produces two conditions on the provider table: an integer column equal to the resolved owner
    /// name, and a string column equal to the same-named property from props. Each call runs the
    /// owner query again.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterProperties props, string tableName)
    {
        var value = FindPropertyValue(props, ResourceStrings.GetString(42124));

        var ownerName = string.Empty;
        var ownerType = string.Empty;
        RetrieveWorkingSet(props, out ownerName, out ownerType);

        return new List<EaDbCondition>
        {
            new() {
                Column = ResourceStrings.GetString(42113),
                Columntype = EaDbDataType.Integer,
                TableName = ProviderName,
                Value = ownerName,
            },
            new() {
                Column = ResourceStrings.GetString(42124),
                Columntype = EaDbDataType.String,
                TableName = ProviderName,
                Value = value
            }
        };
    }

    private void RetrieveWorkingSet(TableWriterProperties possibleOwner, out string pidValTag, out string pidMultTag)
    {
        var ownerGuid = GetOwnerGuid(possibleOwner);

        var ownerName = string.Empty;
        var ownerType = string.Empty;

        // Doubling single quotes escapes the GUID for a SQL string literal before it is formatted
        // into the statement. A null GUID formats as an empty string.
        var sql = string.Format(SqlFactory.ProvideSqlStatement(SqlStatements.t_attributeconstraints_ResolveOwners, true), ownerGuid?.Replace("'", "''"));

        // Each returned row overwrites both values, so the last row wins. With no rows, both
        // values stay empty.
        SqlFactory.ExecuteQueryReadingFunc(sql, (frd) =>
        {
            ownerName = frd[ResourceStrings.GetString(42878)].ToInvariantString()!;
            ownerType = frd[ResourceStrings.GetString(42875)].ToInvariantString()!;
        });

        pidValTag = ownerName;
        pidMultTag = ownerType;
    }

    /// <summary>
    /// Resolves the owner again, adds the two owner columns if the map lacks them, then sets both
    /// in the loop. An empty resolved value falls back to a fixed resource string, so when the
    /// query returns no rows both columns receive that string.
    /// </summary>
    protected override void AddTableColumns(TableWriterProperties ownerId, ColumnMapList columns, bool isInsertMode)
    {
        RetrieveWorkingSet(ownerId, out var pidValTag, out var pidMultTag);

        if (!columns.ContainsMapItem(ResourceStrings.GetString(42806)))
        {
            columns.Add(new ColumnMapItem() { TableName = ProviderName, ColumnName = ResourceStrings.GetString(42806), ColumnType = EaDbDataType.Integer, Value = pidValTag });
        }

        if (!columns.ContainsMapItem(ResourceStrings.GetString(42803)))
        {
            columns.Add(new ColumnMapItem() { TableName = ProviderName, ColumnName = ResourceStrings.GetString(42803), ColumnType = EaDbDataType.Integer, Value = pidMultTag });
        }

        // Entries for these columns that were already in the map are overwritten as well, not only
        // the ones just added.
        foreach (var val in columns)
        {
            if (val.ColumnName.Equals(ResourceStrings.GetString(42803)))
            {
                val.Value = string.IsNullOrEmpty(pidMultTag) ? ResourceStrings.GetString(42793) : pidMultTag;
            }
            else if (val.ColumnName.Equals(ResourceStrings.GetString(42806)))
            {
                val.Value = string.IsNullOrEmpty(pidValTag) ? ResourceStrings.GetString(42793) : pidValTag;
            }
        }
    }

}

/*
 * Holds column mappings in a thread-safe, unordered bag, with overloads that build ColumnMapItem
 * entries and lookups by column and table name. The column and table lookups ignore case; the
 * grouping in TableNames does not.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

public class ColumnMapBag : ConcurrentBag<ColumnMapItem>
{
    /// <summary>
    /// This overload leaves TableName and DefaultValue unset. Every overload sets ReferenceName to
    /// an empty string.
    /// </summary>
    public void Add(string columnName, EaDbDataType targetType, bool useDbNullIfEmpty)
    {
        Add(new ColumnMapItem()
        { ColumnName = columnName, ColumnType = targetType, UseDbNullIfEmpty = useDbNullIfEmpty, ReferenceName = "" });
    }

    public void Add(string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
    {
        Add(new ColumnMapItem()
        {
            ColumnName = columnName,
            ColumnType = targetType,
            DefaultValue = defaultValue,
            UseDbNullIfEmpty = useDbNullIfEmpty,
            ReferenceName = "",
        });
    }

    /// <summary>
    /// This is the only overload that sets TableName, the field that ContainsMapItem(tableName,
    /// columnName) and GetByTableName filter on.
    /// </summary>
    public void Add(string tableName, string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
    {
        Add(new ColumnMapItem()
        {
            TableName = tableName,
            ColumnName = columnName,
            ColumnType = targetType,
            DefaultValue = defaultValue,
            UseDbNullIfEmpty = useDbNullIfEmpty,
            ReferenceName = "",
        });
    }

    public bool ContainsMapItem(string columnName)
    {
        // Matches across all tables, so a column of the same name under another table also counts
        // as present.
        return this.Any(item => item.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
    }

    public bool ContainsMapItem(string tableName, string columnName)
    {
        return this.Any(item => item.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase) && item.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
    }

    public List<string> TableNames
    {
        get
        {
            // GroupBy uses default, case-sensitive string equality, so two names that differ only
            // in case give two entries. GetByTableName would return the same items for either
            // name.
            return this.GroupBy(item => item.TableName).Select(group => group.Key).ToList();
        }
    }

    public List<ColumnMapItem> GetByTableName(string tableName)
    {
        // Returns a snapshot list; items added to the bag later do not appear in it.
        return this.Where(item => item.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase)).ToList();
    }
}

using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableWriter.Mapping;

/// <summary>
/// Contains a list of `MapItems`,
/// </summary>
public class ColumnMapList : List<ColumnMapItem>
{
    /// <summary>
    /// E.g. Phase/= [plugin.get_phase_id('##PackageID##', '{0}')]
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="columnName">Phase</param>
    /// <param name="targetType"></param>
    /// <param name="defaultValue"></param>
    /// <param name="useDbNullIfEmpty"></param>
    public void Add(string tableName, string columnName, EaDbDataType targetType, string defaultValue, bool useDbNullIfEmpty)
    {
        // DefaultValue is always assigned here, so every item added through this overload has
        // HasDefaultValue true, even when defaultValue is null.
        Add(new ColumnMapItem
        {
            TableName = tableName,
            ColumnName = columnName,
            ColumnType = targetType,
            DefaultValue = defaultValue,
            UseDbNullIfEmpty = useDbNullIfEmpty,
            ReferenceName = ""
        });
    }

    public void Add(ColumnMapItem item)
    {
        // Rejects null so the lookups below can read members of every item without null checks.
        ArgumentNullException.ThrowIfNull(item, $"No Item provided in {nameof(ColumnMapList)}.");

        base.Add(item);
    }

    /// <summary>
    /// Will add the item if the UpdateItem command returned not items
    /// </summary>
    public void AddOrUpdate(string tableName, string columnName, EaDbDataType targetType, string value)
    {
        // When items match, only their Value changes; the targetType passed in is ignored for
        // them.
        if (UpdateItemValue(tableName, columnName, value))
        {
            return;
        }

        // Added without a default, so HasDefaultValue stays false for this item.
        Add(new ColumnMapItem
        {
            TableName = tableName,
            ColumnName = columnName,
            ColumnType = targetType,
            Value = value
        });
    }

    public bool ContainsMapItem(string columnName)
    {
        return this.Any(mapItem => mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
    }

    public bool ContainsMapItem(string tableName, string columnName)
    {
        return this.Any(mapItem => mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase) &&
                                mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Updates the MapItems with given tablename and columnname with the new value if current value is empty
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    public void UpdateItemValueIfEmpty(string tableName, string columnName, string value)
    {
        // The table name is matched case-sensitively here, unlike ContainsMapItem, RemoveAll and
        // GetColumn, so "T_Object" will not find items stored as "t_object".
        List<ColumnMapItem> items = FindAll(mapItem => mapItem.TableName.Equals(tableName) &&
                                                   mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase)).ToList();

        foreach (ColumnMapItem item in items)
        {
            // Only null or empty values are filled; an existing value, even whitespace, is kept.
            if (string.IsNullOrEmpty(item.Value))
            {
                item.Value = value;
            }
        }
    }

    /// <summary>
    /// Updates the MapItems with given tablename and columnname with the new value
    /// </summary>
    /// <returns>true if item resulted in at least one UpdateItem, false if not</returns>
    public bool UpdateItemValue(string tableName, string columnName, string value)
    {
        // Table and column names are matched case-insensitively, like GetColumn.
        List<ColumnMapItem> items = FindAll(mapItem => mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) &&
                                                   mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase)).ToList();

        foreach (ColumnMapItem item in items)
        {
            // Every match is overwritten, not just the first.
            item.Value = value;
        }

        return items.Count > 0;
    }

    public void RemoveAll(string tableName, string columnName)
    {
        RemoveAll(mapItem => mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) &&
                         mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Grouping uses the default, case-sensitive comparer, so "t_object" and "T_Object" come back
    /// as two names.
    /// </summary>
    public List<string> TableNames => this.GroupBy(mapItem => mapItem.TableName)
        .Select(group => group.Key)
        .ToList();

    public List<ColumnMapItem> GetByTableName(string tableName)
    {
        return this.Where(mapItem => mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
            .ToList();
    }

    /// <summary>
    /// Returns a new list that holds the same item instances, so changing an item's Value also
    /// changes it in this list.
    /// </summary>
    public ColumnMapList GetByTableName2(string tableName)
    {
        ColumnMapList item = new ColumnMapList();
        item.AddRange(FindAll(mapItem => mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase)));
        return item;
    }

    /// <summary>
    /// Returns null when nothing matches; with duplicates only the first one added is returned.
    /// </summary>
    public ColumnMapItem GetColumn(string tableName, string columnName)
    {
        return this.FirstOrDefault(mapItem => mapItem.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) &&
                                          mapItem.ColumnName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
    }
}

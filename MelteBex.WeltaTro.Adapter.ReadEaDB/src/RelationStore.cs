using System.Collections.Generic;

/// <summary>
/// Specialized dictionary implementation for managing primary key-value mappings in database operations,
/// optimized for storing lists of <see cref="IConstraintRecord"/> instances per <see cref="ElementKey2"/>.
/// </summary>
internal class RelationStore
{
    /// <summary>
    /// Record-struct keys compare by value, so two keys built from the same identifier reach the
    /// same list.
    /// </summary>
    private readonly IDictionary<ElementKey2, List<IConstraintRecord>> _dbMap;

    public RelationStore()
    {
        _dbMap = new Dictionary<ElementKey2, List<IConstraintRecord>>();
    }

    /// <summary>
    /// Checks if a primary key exists in the dictionary.
    /// </summary>
    /// <param name="primaryKey">The primary key to check</param>
    /// <returns>true if the key exists, false otherwise</returns>
    public bool ContainsKey(ElementKey2 primaryKey)
    {
        // Only this check is free of side effects; the indexer adds an entry for an unknown key.
        return _dbMap.ContainsKey(primaryKey);
    }

    /// <summary>
    /// Gets the value associated with the specified primary key.
    /// Adds an empty list if the key doesn't exist.
    /// </summary>
    /// <param name="primaryKey">The key whose value to get</param>
    /// <returns>The list of records for the specified key</returns>
    public List<IConstraintRecord> this[ElementKey2 primaryKey]
    {
        get
        {
            // Reading an unknown key creates and keeps an empty list, so the map grows even on
            // lookups that find nothing.
            if (!ContainsKey(primaryKey))
            {
                // Several records may share one key; AddRecord appends to this list rather than
                // replacing it.
                _dbMap[primaryKey] = new();
            }

            return _dbMap[primaryKey];
        }
    }
}

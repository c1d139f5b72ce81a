using System.Collections.Generic;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;

/// <summary>
/// Provides a base implementation for database mapping operations, handling queries and value resolution for database tables.
/// This abstract class orchestrates the retrieval and conversion of database records into structured mapping definitions.
/// </summary>
internal abstract class WriteMapBase : IMapBase
{
    private readonly RelationStore _dbMap;

    /// <summary>
    /// Gets the URI identifying the database-map.
    /// </summary>
    public abstract string Uri { get; }

    /// <summary>
    /// Converts an element write task into a specific primary key.
    /// </summary>
    /// <param name="writeTask">The <see cref="IElementWriteTask"/> to convert.</param>
    public abstract ElementKey2 CreateKey(IElementWriteTask writeTask);

    /// <summary>
    /// Converts an element write task into the record it would produce.
    /// </summary>
    /// <param name="writeTask">The <see cref="IElementWriteTask"/> to convert.</param>
    public abstract IConstraintRecord CreateRecord(IElementWriteTask writeTask);

    protected WriteMapBase()
    {
        _dbMap = new RelationStore();
    }

    public RelationStore Relations
    {
        get => _dbMap;
    }

    /// <summary>
    /// Converts an property write task into a specific primary key.
    /// </summary>
    /// <param name="writeTask">The <see cref="IPropertyWriteTask"/> to convert.</param>
    public virtual ElementKey2 CreateKey(
        IPropertyWriteTask writeTask)
    {
        // A map that does not support property tasks returns a key that matches nothing, so
        // TryGetIdentifier on it always reports false instead of throwing.
        return new NeverMatchKey();
    }

    private bool PrimaryKeyExists(ElementKey2 primaryKey) // check if primary key is in dictionary
    {
        return Relations.ContainsKey(primaryKey);
    }

    /// <summary>
    /// Returns a sequence of results from row data that have the specified primary key.
    /// </summary>
    /// <param name="primaryKey">The primary key to search for.</param>
    /// <returns>All results that have the specified primary key.</returns>
    public IEnumerable<IConstraintRecord> GetValues(
        ElementKey2 primaryKey)
    {
        // Copies the stored records into a new list, so callers may enumerate it while records are
        // still being added to the map.
        var rowDataList = new List<IConstraintRecord>();

        // Checked first so a lookup through the indexer does not insert an empty list for a key
        // that was never loaded.
        if (PrimaryKeyExists(primaryKey))
        {
            foreach (var rowData in Relations[primaryKey])
            {
                rowDataList.Add(rowData);
            }
        }

        return rowDataList;
    }

    /// <summary>
    /// Tries to find an identifier for the given primary key among the stored records.
    /// </summary>
    /// <param name="primaryKey">The primary key to check.</param>
    /// <param name="identifier">The identifier created from the first matching record.</param>
    /// <returns>A <see cref="bool"/> indicating if a matching record exists for the given key.</returns>
    public bool TryGetIdentifier(
        ElementKey2 primaryKey,
        out Identifier identifier)
    {
        // Records are visited in load order and the first match wins; later duplicates under the
        // same key are ignored.
        foreach (var row in GetValues(primaryKey))
        {
            // Being filed under the key is not enough: each key type applies its own Matches check
            // to the record.
            if (primaryKey.Matches(row))
            {
                identifier = Identifier.Create(row.Value);

                return true;
            }
        }

        // On false the out value is null, so callers must check the return value before using it.
        identifier = null;

        return false;
    }

    /// <summary>
    /// A key that never matches any record.
    /// </summary>
    private class NeverMatchKey : ElementKey2
    {
        public bool Matches(IConstraintRecord rowData)
        {
            return false;
        }
    }
}

using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;

/// <summary>
/// A reader of one EA table for EaDbWholeModelReader: first every table is read into the shared
/// TableCache, then each reader resolves its rows' database ids to references.
/// </summary>
public interface ITableReader
{
    void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader);

    void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader);
}

/// <summary>Other names under which table readers declare the same contract.</summary>
public interface ITableCacheReader : ITableReader { }

public interface EaDbTableReaderBase : ITableReader { }

public interface EATableReader : ITableReader { }

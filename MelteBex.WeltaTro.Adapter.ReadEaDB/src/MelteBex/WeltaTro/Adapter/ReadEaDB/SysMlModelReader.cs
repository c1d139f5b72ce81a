/*
 * Lists the table writers for the SysML part of the model and restores the extra writers' entries
 * into the reader's shared cache.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts.ModelReaders;
namespace MelteBex.WeltaTro.Adapter.ReadEaDB;
internal sealed class SysMlModelReader : RecordStoreReader, IEaDbReader, IModelReader, IDisposable
{
    /// <summary>
    /// Walks the extra writers in list order, and each one restores its table entries into Cache
    /// with this reader passed along; an empty list leaves Cache untouched.
    /// </summary>
    internal override void LoadTableSets(IList<ITableCacheWriter> baseItems, IList<ITableCacheWriter> extraItems)
    {
        foreach (ITableCacheWriter writer in extraItems)
        {
            writer.RestoreTableEntries(Cache, this);
        }
    }
    internal static IEnumerable<ITableCacheWriter> ReadSysMlBaseItems(ISqlFactory sqlFactory)
    {
        yield return new PackageReader(sqlFactory);
    }
    /// <summary>
    /// Built lazily, so every enumeration creates fresh writer instances, always in this fixed
    /// order.
    /// </summary>
    internal static IEnumerable<ITableCacheWriter> ReadSysMlExtraItems(ISqlFactory sqlFactory)
    {
        yield return new SysMlInfoReader(sqlFactory);
        yield return new SysMlElementReader(sqlFactory);
        yield return new PropertyLoader(sqlFactory);
    }
}

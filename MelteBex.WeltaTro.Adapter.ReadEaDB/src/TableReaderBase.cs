/*
 * Base class for readers of a single EA table. It holds the table, its provider name and the SQL
 * factory that subclasses use to build and run queries.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts.Extensions;

internal abstract class TableReaderBase
{
    public string ProviderName { get; private set; }

    public EaTable Table { get; private set; }

    public ISqlFactory SqlFactory { get; set; }

    internal TableReaderBase(EaTable table, ISqlFactory sqlFactory)
    {
        Table = table;
        // The provider name is the table's invariant string, and subclasses use it when deriving
        // identifiers.
        ProviderName = table.ToInvariantString();
        SqlFactory = sqlFactory;
    }

    /// <summary>
    /// By default, restoring does nothing. Only readers with cached entries override it.
    /// </summary>
    public virtual void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
    }
}

/*
 * Reads the t_xref table in two phases. CacheTableEntries puts a new ClassifierEntries dictionary
 * and an empty PackageIdsByKey map on the shared TableCache. It then stores one intermediate
 * object per row in the model store and records a ClassifierEntry for each row.
 * RestoreTableEntries runs later over those cached entries. It resolves each entry's parent
 * through another cached table, chosen by the entry's Notes or Alias value, and adds two
 * references from the entry to that parent. Restoring needs the cache phase to have run on the
 * same TableCache, and a parent is only found if its table's entries are already cached.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

internal sealed class XrefTableAdapter : TableReaderBase, ITableCacheWriter
{
    private static readonly ILogger Logger = LogManager.CreateLogger<XrefTableAdapter>();

    internal XrefTableAdapter(ISqlFactory sqlFactory)
        : base(EaTable.t_xref, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader storeReader)
    {
        // The dictionary is attached to the cache before reading, so the instance filled by
        // ReadAllCatalogTypes is the one RestoreTableEntries later reads.
        var thisTableCache = new Dictionary<int, ClassifierEntry>();
        tableCache.ClassifierEntries = thisTableCache;
        tableCache.PackageIdsByKey = new Dictionary<Identifier, int>();
        ReadAllCatalogTypes(thisTableCache, storeReader);
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader storeReader)
    {
        var classifierEntries = tableCache.ClassifierEntries;
        // A null dictionary means CacheTableEntries has not run on this cache, so restoring is
        // refused with an ArgumentException.
        if (classifierEntries is null)
        {
            throw new ArgumentException(ResourceStrings.GetString(64579));
        }
        foreach (var entry in classifierEntries.Values)
        {
            Identifier parentIdentifier = DecodeEntry(tableCache, entry);
            // Entries whose parent cannot be resolved get no references at all. The two references
            // share source and target and differ only in their kind string.
            if (parentIdentifier is not null)
            {
                storeReader.AddReferenceToModel(new IntermediateReference(entry.Identifier, parentIdentifier, ResourceStrings.GetString(64735)), false);
                storeReader.AddReferenceToModel(new IntermediateReference(entry.Identifier, parentIdentifier, ResourceStrings.GetString(64729)), false);
            }
        }
    }

    /// <summary>
    /// Resolves the identifier of an entry's parent by looking up ParentIdentifier in the cache of
    /// the table that Notes or Alias points to. It returns null when the lookup finds nothing or
    /// the alias is not recognised. A matching Notes value takes priority over Alias. In that case,
    /// and for one alias, the diagram cache is tried before the element detail cache.
    /// </summary>
    private static Identifier DecodeEntry(TableCache tableCache, ClassifierEntry entry)
    {
        bool isUnhandledType = false;
        IHasIdentifier tableEntry = null;
        if (entry.Notes == ResourceStrings.GetString(64717))
        {
            tableEntry = tableCache.GetCachedEntry<DiagramEntry>(entry.ParentIdentifier);
            if (tableEntry is null)
            {
                tableEntry = tableCache.GetCachedEntry<ElementDetailEntry>(entry.ParentIdentifier);
            }
        }
        else
        {
            string alias = entry.Alias;
            if (alias == ResourceStrings.GetString(65492) || alias == ResourceStrings.GetString(65508))
            {
                tableEntry = tableCache.GetCachedEntry<NodeLinkEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65432))
            {
                tableEntry = tableCache.GetCachedEntry<DiagramEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65342))
            {
                tableEntry = tableCache.GetCachedEntry<TripleLinkEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65323)
                     || alias == ResourceStrings.GetString(65385)
                     || alias == ResourceStrings.GetString(65471))
            {
                tableEntry = tableCache.GetCachedEntry<ElementDetailEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65304))
            {
                tableEntry = tableCache.GetCachedEntry<PortEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65285))
            {
                tableEntry = tableCache.GetCachedEntry<OrderEntry>(entry.ParentIdentifier);
            }
            else if (alias == ResourceStrings.GetString(65535))
            {
                tableEntry = tableCache.GetCachedEntry<DiagramEntry>(entry.ParentIdentifier);
                if (tableEntry is null)
                {
                    tableEntry = tableCache.GetCachedEntry<ElementDetailEntry>(entry.ParentIdentifier);
                }
            }
            else
            {
                // Unrecognised aliases are skipped without logging. Only a recognised kind whose
                // parent is missing from the cache is logged below.
                isUnhandledType = true;
            }
        }
        if (tableEntry is null && !isUnhandledType)
        {
            Logger.LogDebug(string.Format(ResourceStrings.GetString(65479), entry.Alias, entry.ParentIdentifier));
        }

        return tableEntry is null ? null : tableEntry.Identifier;
    }

    /// <summary>
    /// Reads an entire table from the ea database
    /// </summary>
    private void ReadAllCatalogTypes(IDictionary<int, ClassifierEntry> tableCache,
                                     RecordStoreReader storeReader,
                                     string whereClausePart1 = null)
    {
        string sqlStatement = SqlFactory.ProvideSqlStatement(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements.t_xref, string.IsNullOrEmpty(whereClausePart1));
        if (!string.IsNullOrEmpty(whereClausePart1))
        {
            sqlStatement = sqlStatement + Nls.SqlWhereClausePart1 + whereClausePart1;
        }
        // The query callback captures this row counter. It gives each row a dictionary key 0, 1, 2
        // and so on, in the order the reader returns rows, so keys are distinct within one read.
        int i = 0;
        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader dataReader) =>
        {
            var name = dataReader[ResourceStrings.GetString(64239)].ToInvariantString();
            // The name column value is the identity of the built object. The ClassifierEntry
            // reuses builder.Identifier, so the cache and the model store share it.
            var builder = new IntermediateObjectBuilder(name);
            var metaInfo = builder.MetaInfo;
            metaInfo.AddTableInfoTag(Table);
            metaInfo.AddOrUpdateInfoTag(Nls.InfoTag_EaType, ResourceStrings.GetString(1328));
            var alias = dataReader[ResourceStrings.GetString(64200)].ToInvariantString();
            var notes = dataReader[ResourceStrings.GetString(64212)].ToInvariantString();
            var parentId = dataReader[ResourceStrings.GetString(64207)].ToInvariantString();
            // Notes, alias and parent id are read once into locals because they are needed both as
            // properties and for the ClassifierEntry. The other columns are copied straight from
            // the reader.
            builder.AddStringProperty(ResourceStrings.GetString(64212), notes);
            builder.AddStringFromReader(ResourceStrings.GetString(64222), dataReader);
            builder.AddStringProperty(ResourceStrings.GetString(64200), alias);
            builder.AddStringFromReader(ResourceStrings.GetString(64195), dataReader);
            builder.AddStringFromReader(ResourceStrings.GetString(1314), dataReader);
            builder.AddStringFromReader(ResourceStrings.GetString(1323), dataReader);
            builder.AddStringProperty(ResourceStrings.GetString(64207), parentId);
            builder.AddStringFromReader(ResourceStrings.GetString(1282), dataReader);
            builder.AddStringFromReader(ResourceStrings.GetString(64232), dataReader);
            builder.AddStringFromReader(ResourceStrings.GetString(1305), dataReader);
            builder.AddStringFromReader(ResourceStrings.GetString(1294), dataReader);
            var entry = new ClassifierEntry(builder.Identifier)
            {
                Name = name,
                Alias = alias,
                Notes = notes,
                ParentIdentifier = Identifier.Create(parentId)
            };

            tableCache.Add(i, entry);

            i = i + 1;

            storeReader.AddToModelStore(builder.ToIntermediateObject());
        });
    }
}

/*
 * Loads the t_genopt table in two phases around a TableCache. CacheTableEntries puts a dictionary
 * keyed by normalized name into cache.MarkerEntriesByName. While filling it, the method adds one
 * intermediate object per distinct name to the package. RestoreTableEntries later reads that
 * dictionary back and links each entry to the root identifier, so it depends on the cache step
 * having run on the same cache.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

internal sealed class OptionTableLoader : TableReaderBase, ITableCacheWriter
{
    public OptionTableLoader(ISqlFactory sqlFactory) : base(EaTable.t_genopt, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache cache, RecordStoreReader package)
    {
        var genOptDictionary = new Dictionary<string, PlainEntry>();
        // Stored in the cache before the read fills it; the restore step works on this same
        // instance.
        cache.MarkerEntriesByName = genOptDictionary;
        ReadAllGeneralOptions(genOptDictionary, package);
    }

    private void ReadAllGeneralOptions(Dictionary<string, PlainEntry> genOptDictionary, RecordStoreReader package, string result = null)
    {
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_genopt, string.IsNullOrEmpty(result));
        if (!string.IsNullOrEmpty(result))
            query += ResourceStrings.GetString(55313) + result;
        SqlFactory.ExecuteQueryReadingFunc(query, r =>
        {
            var key = r[ResourceStrings.GetString(55460)].ToInvariantString();
            var optionValue = r[ResourceStrings.GetString(55450)].ToInvariantString();
            // The name is built from both the key and value columns, and the identifier from the
            // name. Rows that normalize to the same name therefore share an identifier and are
            // treated as duplicates below.
            var name = ElementGuids.NormalizeStereotype(key, optionValue);
            var objectGuid = ElementGuids.GetObjectGuid(name);

            var builder = new IntermediateObjectBuilder(objectGuid);
            MetaInfoBuilder metaInfoBuilder = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
            // The normalized name, not the raw key column, is stored under the key column's
            // property.
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(55460), name);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(55450), optionValue);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(55443), AllEaTypes.Other.ToInvariantString());
            var entry = new PlainEntry(builder.Identifier);

            // A repeated name is logged only as a warning, with the raw key in the message, and
            // the row is skipped. The first row's object and dictionary entry stay.
            if (genOptDictionary.ContainsKey(name))
            {
                package.AddError(builder.Identifier, new DuplicateGuidErrorInfo(ResourceStrings.GetString(55436) + key + ResourceStrings.GetString(55551), ErrorCode.DuplicateGuid | ErrorCode.EaDb, Category.Warning));
            }
            else
            {
                genOptDictionary.Add(name, entry);
                package.AddToModelStore(builder.ToIntermediateObject());
            }
        });
    }

    public override void RestoreTableEntries(TableCache cache, RecordStoreReader package)
    {
        Dictionary<string, PlainEntry> genOptDictionary = cache.MarkerEntriesByName;
        // Throws when CacheTableEntries has not put a dictionary into this cache.
        if (genOptDictionary == null)
            throw new ArgumentException(ResourceStrings.GetString(55311));

        var artifactIdentifier = ReferenceData.Instance.Root;
        // Only names kept during caching get a root reference; skipped duplicates get none.
        foreach (var entry in genOptDictionary.Values)
        {
            package.AddReferenceToModel(new IntermediateReference(entry.Identifier, artifactIdentifier, ResourceStrings.GetString(55466)), false);
        }
    }
}

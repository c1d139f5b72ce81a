/*
 * Imports the scenario-type table in two ordered steps. CacheTableEntries puts a fresh dictionary
 * keyed by type name into the table cache, then reads each row into an intermediate reference-data
 * object. A row's object and cache entry are kept only when its type name is new; a repeated name
 * is reported as a duplicate-GUID error. RestoreTableEntries reads the dictionary back from the
 * cache and links every cached identifier to the reference-data root, and it throws when the cache
 * was never filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

/// <summary>
/// To read the scenario types from the DB:
/// </summary>
internal sealed class ScenarioTypeImporter : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Access to SQL</param>
    public ScenarioTypeImporter(ISqlFactory sqlFactory) : base(EaTable.t_scenariotypes, sqlFactory)
    {
    }

    /// <summary>
    /// Start the reading process and keep the read entries in the cache.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        var entries = new Dictionary<string, StereotypeEntry>();
        // The dictionary is assigned to the cache first and then filled in place by the read. An
        // exception during reading leaves the cache holding a partial dictionary.
        tableCache.StereotypeEntriesByName = entries;
        this.ReadTable(entries, modelFiller);
    }

    /// <summary>
    /// The reading process.
    /// </summary>
    private void ReadTable(Dictionary<string, StereotypeEntry> entries, RecordStoreReader modelFiller)
    {
        var statementMain = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_scenariotypes, true);

        this.SqlFactory.ExecuteQueryReadingFunc(statementMain, reader =>
        {
            var firstDetail = reader[ResourceStrings.GetString(60355)].ToInvariantString();
            var typeName = reader[ResourceStrings.GetString(59932)].ToInvariantString();
            var secondDetail = reader[ResourceStrings.GetString(59959)].ToInvariantString();
            var thirdDetail = reader[ResourceStrings.GetString(59945)].ToInvariantString();
            // The identifier comes from the type name alone, so it repeats exactly when the
            // dictionary key repeats.
            var identifier = ElementGuids.GetPropertyGuid(typeName);
            var objectBuilder = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoController = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoController, this.Table);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(59932), typeName);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(59945), thirdDetail);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(59959), secondDetail);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(60355), firstDetail);
            metaInfoController.AddOrUpdateInfoTag(ResourceStrings.GetString(59939), AllEaTypes.ReferenceData.ToInvariantString());
            // The entry keeps only the identifier, which is all the restore step needs.
            var entry = new StereotypeEntry(objectBuilder.Identifier);
            // Later rows with an already seen name are dropped. For example, with rows X, Y, X,
            // only two objects are stored and the second X is reported against the first X's
            // identifier. Name matching is case-sensitive under the default string comparer.
            // Reporting casts modelFiller to ModelReaderBase, and the cast throws
            // InvalidCastException if it is another type.
            if (!entries.ContainsKey(typeName))
            {
                entries.Add(typeName, entry);
                modelFiller.AddToModelStore(objectBuilder.ToIntermediateObject());
                return;
            }

            ((ModelReaderBase)modelFiller).AddError(objectBuilder.Identifier,
                new DuplicateGuidErrorInfo(ResourceStrings.GetString(59919), ErrorCode.DuplicateGuid | ErrorCode.EaDb));
        });
    }

    /// <summary>
    /// Link the cached entries to the root again.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        var entries = tableCache.StereotypeEntriesByName;
        // A null dictionary means CacheTableEntries has not run on this cache.
        if (entries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(60341));
        }

        // The single parent is shared by every restored reference.
        var parentIdentifier = ReferenceData.Instance.Root;
        // Only kept entries are in the dictionary, so each stored object is linked once and
        // duplicates stay unlinked.
        foreach (var entry in entries.Values)
        {
            modelFiller.AddReferenceToModel(new IntermediateReference(entry.Identifier, parentIdentifier, ResourceStrings.GetString(60361)), false);
        }
    }
}

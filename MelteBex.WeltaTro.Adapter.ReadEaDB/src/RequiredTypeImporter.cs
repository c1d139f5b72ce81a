/*
 * Imports the requirement-type table in two steps that must run in order. CacheTableEntries
 * creates a dictionary keyed by type name and places it in the table cache. It then reads every
 * row into an intermediate reference-data object, storing the object and a cache entry only for
 * the first row of each type name; later rows with a repeated name produce a duplicate-GUID error
 * instead. RestoreTableEntries takes that dictionary back out of the cache and links each cached
 * identifier to the reference-data root, throwing if the caching step has not filled the cache.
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
/// To read the requirement types from the DB:
/// </summary>
internal sealed class RequiredTypeImporter : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Access to SQL</param>
    public RequiredTypeImporter(ISqlFactory sqlFactory) : base(EaTable.t_requiretypes, sqlFactory)
    {
    }

    /// <summary>
    /// Start the reading process and keep the read entries in the cache.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        var entries = new Dictionary<string, PackageEntry>();
        // The dictionary is stored in the cache before reading, so rows land in the very
        // dictionary the cache holds. If reading throws part way, the cache keeps the partly
        // filled dictionary.
        tableCache.PackageEntriesByName = entries;
        this.ReadTable(entries, modelFiller);
    }

    /// <summary>
    /// The reading process.
    /// </summary>
    private void ReadTable(Dictionary<string, PackageEntry> entries, RecordStoreReader modelFiller)
    {
        var statementMain = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_requiretypes, true);

        this.SqlFactory.ExecuteQueryReadingFunc(statementMain, reader =>
        {
            var firstDetail = reader[ResourceStrings.GetString(60181)].ToInvariantString();
            var typeName = reader[ResourceStrings.GetString(60287)].ToInvariantString();
            var secondDetail = reader[ResourceStrings.GetString(60263)].ToInvariantString();
            var thirdDetail = reader[ResourceStrings.GetString(60269)].ToInvariantString();
            // The identifier depends only on the type name, which is also the dictionary key, so a
            // repeated name also repeats the identifier.
            var identifier = ElementGuids.GetRelationGuid(typeName);
            var objectBuilder = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoController = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoController, this.Table);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(60287), typeName);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(60269), thirdDetail);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(60263), secondDetail);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(60181), firstDetail);
            metaInfoController.AddOrUpdateInfoTag(ResourceStrings.GetString(60249), AllEaTypes.ReferenceData.ToInvariantString());
            var entry = new PackageEntry(objectBuilder.Identifier);
            // The first row per type name wins. For rows named A, B, A, the dictionary ends with A
            // and B, two objects are stored, and the third row only yields an error against A's
            // identifier. Keys compare case-sensitively with the default string comparer. The
            // error path casts modelFiller to ModelReaderBase, which throws InvalidCastException
            // for any other reader type.
            if (!entries.ContainsKey(typeName))
            {
                entries.Add(typeName, entry);
                modelFiller.AddToModelStore(objectBuilder.ToIntermediateObject());
                return;
            }

            ((ModelReaderBase)modelFiller).AddError(objectBuilder.Identifier,
                new DuplicateGuidErrorInfo(ResourceStrings.GetString(60242), ErrorCode.DuplicateGuid | ErrorCode.EaDb));
        });
    }

    /// <summary>
    /// Link the cached entries to the root again.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        var entries = tableCache.PackageEntriesByName;
        // Null means CacheTableEntries has not been run on this cache, so there is nothing to
        // link.
        if (entries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(61467));
        }

        // The parent is shared by all restored references.
        var parentIdentifier = ReferenceData.Instance.Root;
        // Only first-of-name entries were cached, so each stored object gets one root reference
        // here and rejected duplicates get none.
        foreach (var entry in entries.Values)
        {
            modelFiller.AddReferenceToModel(new IntermediateReference(entry.Identifier, parentIdentifier, ResourceStrings.GetString(61616)), false);
        }
    }
}

/*
 * Reads every row of the property-type table and turns each into an intermediate object marked as
 * reference data. The object's identifier is derived from the provider name and the row's property
 * name. Each object is added to the model store and linked to the reference-data root inside the
 * same row callback. Unlike the cached importers, this one keeps nothing in the table cache.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>
/// To read the property types from the DB:
/// </summary>
internal sealed class PropertyTypeImporter : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sqlFactory">Access to SQL</param>
    public PropertyTypeImporter(ISqlFactory sqlFactory) : base(EaTable.t_propertytypes, sqlFactory)
    {
    }

    /// <summary>
    /// Start the reading process.
    /// </summary>
    /// <param name="tableCache">Cache as 'memory'</param>
    /// <param name="modelFiller">Provides the information, what should happen to the actual model</param>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelFiller)
    {
        // The table cache is not used here, because reading alone both stores the objects and
        // links them to the root.
        this.ReadTable(modelFiller);
    }

    /// <summary>
    /// The reading process.
    /// </summary>
    private void ReadTable(RecordStoreReader modelFiller)
    {
        var statementMain = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_propertytypes, true);
        // The root is fetched once before the query and shared as the parent of every row's
        // reference.
        var parentIdentifier = ReferenceData.Instance.Root;

        this.SqlFactory.ExecuteQueryReadingFunc(statementMain, reader =>
        {
            // Each resource key here names both the column that is read and the property written
            // below, so the stored property keeps the column's name.
            var propertyName = reader[ResourceStrings.GetString(63136)].ToInvariantString();
            var firstDetail = reader[ResourceStrings.GetString(63121)].ToInvariantString();
            var secondDetail = reader[ResourceStrings.GetString(63127)].ToInvariantString();
            // Only the provider name and the property name feed the identifier; the two detail
            // columns do not affect it.
            var identifier = GuidGenerator.GetGuid(this.ProviderName, propertyName);
            var objectBuilder = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoController = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoController, this.Table);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(63136), propertyName);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(63121), firstDetail);
            DbReaderExtensions.AddStringProperty(objectBuilder, ResourceStrings.GetString(63127), secondDetail);
            // Marks the object as reference data, alongside the source-table tag added above.
            metaInfoController.AddOrUpdateInfoTag(ResourceStrings.GetString(63109), AllEaTypes.ReferenceData.ToInvariantString());
            modelFiller.AddToModelStore(objectBuilder.ToIntermediateObject());
            // Links the new object under the root as soon as it is read, rather than in a later
            // restore pass.
            modelFiller.AddReferenceToModel(new IntermediateReference(objectBuilder.Identifier, parentIdentifier, ResourceStrings.GetString(63230)), false);
        });
    }
}

/*
 * Reads the t_glossary table through the SQL factory and turns each row into an intermediate
 * object in the package's model store. Each object is linked to the root identifier as it is read,
 * so nothing is kept in the cache for a later step.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

internal sealed class GlossaryTableLoader : TableReaderBase, ITableCacheWriter
{
    public GlossaryTableLoader(ISqlFactory sqlFactory) : base(EaTable.t_glossary, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache cache, RecordStoreReader package)
    {
        // The cache argument is not filled here; objects and their root references go straight
        // into the package during the read.
        ReadglossaryDictionary(package);
    }

    private void ReadglossaryDictionary(RecordStoreReader package, string result = null)
    {
        // With the default null result the second argument is true; a non-empty result selects the
        // other form of the statement and is appended after a resource-string separator.
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_glossary, string.IsNullOrEmpty(result));
        if (!string.IsNullOrEmpty(result))
            query += ResourceStrings.GetString(55549) + result;
        SqlFactory.ExecuteQueryReadingFunc(query, r =>
        {
            var term = r[ResourceStrings.GetString(55547)].ToInvariantString();
            // The identifier is derived from the provider name and the term column together.
            string identifier = GuidGenerator.GetGuid(new[] { ProviderName, term });

            IntermediateObjectBuilder builder = new IntermediateObjectBuilder(identifier);
            MetaInfoBuilder metaInfoBuilder = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
            // The term is set with an extra resource-string argument instead of being copied from
            // the reader like the next two columns.
            builder.AddOrUpdateProperty(ResourceStrings.GetString(55547), ResourceStrings.GetString(55523), term);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55542), r);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55531), r);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(55518), AllEaTypes.Other.ToInvariantString());
            package.AddToModelStore(builder.ToIntermediateObject());
            package.AddReferenceToModel(new IntermediateReference(identifier, ReferenceData.Instance.Root, ResourceStrings.GetString(55537)), false);
        });
    }
}

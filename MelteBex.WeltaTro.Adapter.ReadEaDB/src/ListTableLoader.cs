/*
 * Reads the t_lists table through the SQL factory. For each row it adds an intermediate object
 * with four string columns to the package's model store, along with a reference to the root
 * identifier. Nothing is written to the cache, and rows are not checked for duplicates.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

internal sealed class ListTableLoader : TableReaderBase, ITableCacheWriter
{
    public ListTableLoader(ISqlFactory sqlFactory) : base(EaTable.t_lists, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache cache, RecordStoreReader package)
    {
        // The cache is left untouched; every object and its root reference is added during the
        // read.
        ReadDatatypeDictionary(package);
    }

    private void ReadDatatypeDictionary(RecordStoreReader package, string result = null)
    {
        // A null or empty result requests the statement with the second argument true. Otherwise
        // the result is appended after a resource-string separator.
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_lists, string.IsNullOrEmpty(result));
        if (!string.IsNullOrEmpty(result))
            query += ResourceStrings.GetString(5369) + result;
        // The root identifier is read once, before the query, and captured by the row callback.
        Identifier artifactIdentifier = ReferenceData.Instance.Root;

        SqlFactory.ExecuteQueryReadingFunc(query, r =>
        {
            var dataTypeName = r[ResourceStrings.GetString(55509)].ToInvariantString();
            var firstValue = r[ResourceStrings.GetString(56120)].ToInvariantString();
            var secondValue = r[ResourceStrings.GetString(56125)].ToInvariantString();
            var thirdValue = r[ResourceStrings.GetString(55496)].ToInvariantString();
            var fourthValue = r[ResourceStrings.GetString(55491)].ToInvariantString();

            // The identifier is the data type name column itself, not a generated GUID. Nothing
            // here keeps two rows with the same name apart, and both are added to the model store.
            var builder = new IntermediateObjectBuilder(dataTypeName);
            MetaInfoBuilder metaInfoBuilder = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(56120), firstValue);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(56125), secondValue);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(55496), thirdValue);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(55491), fourthValue);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(56139), AllEaTypes.Other.ToInvariantString());
            package.AddToModelStore(builder.ToIntermediateObject());
            package.AddReferenceToModel(new IntermediateReference(builder.Identifier, artifactIdentifier, ResourceStrings.GetString(55502)), false);
        });
    }
}

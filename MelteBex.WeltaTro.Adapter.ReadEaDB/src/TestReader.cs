/*
 * Reads test rows into intermediate model objects and links each one to its owning element by a
 * model reference. The object's identifier is not read from a column but built by GuidGenerator
 * from the owner id, name, type and provider name. Nothing is written to the TableCache.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class TestReader : TableReaderBase, ITableCacheWriter
{
    public TestReader(ISqlFactory sqlFactory) : base(EaTable.t_objecttests, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        // The cache argument is ignored, and every row goes straight into the model store.
        QueryAndProcessTests(reader);
    }

    private void QueryAndProcessTests(RecordStoreReader reader, string whereClause = null)
    {
        var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_objecttests, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(59185) + whereClause;
        }

        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, dataRecord =>
        {
            var nameText = dataRecord[ResourceStrings.GetString(59177)].ToInvariantString();
            var typeText = dataRecord[ResourceStrings.GetString(59162)].ToInvariantString();
            var ownerId = dataRecord[ResourceStrings.GetString(59152)].ToInvariantString();

            // Two rows that share owner, name and type get their identifiers from the same four
            // inputs.
            var id = GuidGenerator.GetGuid(new[] { ownerId, nameText, typeText, ProviderName });
            var builder = new IntermediateObjectBuilder((Identifier)id);

            var metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, Table);

            var numberText = dataRecord[ResourceStrings.GetString(59172)].ToInvariantString();
            // The number column must parse as an integer, but its value is discarded; a row that
            // fails is reported and skipped before anything is stored.
            if (!int.TryParse(numberText, out _))
            {
                ((ModelReaderBase)reader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(59172),
                    numberText, typeof(int), Category.Semantic));
                return;
            }

            // Name and type are stored through AddOrUpdateProperty with the same second argument
            // instead of being copied from the reader, since both were already read to build the
            // identifier.
            builder.AddOrUpdateProperty(ResourceStrings.GetString(59177), ResourceStrings.GetString(59144), nameText, null);
            builder.AddOrUpdateProperty(ResourceStrings.GetString(59162), ResourceStrings.GetString(59144), typeText, null);

            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61348), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61280), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61320), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59139), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61332), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59248), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61267), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(61362), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(59234), dataRecord);

            // Tags the object's meta info with the test type.
            metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(61300), AllEaTypes.Test.ToInvariantString());

            reader.AddToModelStore(builder.ToIntermediateObject());
            // The owner column text is used directly as the target identifier, and the reference
            // is added whatever the store call returned.
            reader.AddReferenceToModel(new IntermediateReference(builder.Identifier, (Identifier)ownerId, ResourceStrings.GetString(61252)), false);
        });
    }
}

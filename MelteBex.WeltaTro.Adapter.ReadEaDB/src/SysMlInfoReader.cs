/*
 * Reads the t_infosysml table straight into the model store during the caching phase and writes
 * nothing into tableCache. Each row becomes an intermediate object tagged with its table and four
 * string values. Each row also gets a reference to an identifier built from its license text.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class SysMlInfoReader : TableReaderBase, ITableCacheWriter
{
    internal SysMlInfoReader(ISqlFactory sqlFactory) : base(EaTable.t_infosysml, sqlFactory)
    {
    }

    /// <summary>
    /// The tableCache argument is unused here; all output goes through reader.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        GetInfoSysMLDataDict(reader);
    }

    private void GetInfoSysMLDataDict(RecordStoreReader reader)
    {
        // When the table is absent the method returns without querying.
        if (!reader.IsTablePresent(ProviderName))
        {
            return;
        }
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_infosysml, true);
        SqlFactory.ExecuteQueryReadingFunc(sql, (r) =>
        {
            var id = r[ResourceStrings.GetString(1399)].ToInvariantString();
            var license = r[ResourceStrings.GetString(1379)].ToInvariantString();
            IntermediateObjectBuilder objectBuilder = new((Identifier)id);
            // Meta info part
            MetaInfoBuilder metaInfoBuilder = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);

            // Read values (can also read out optional values here)
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(1390), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(1363), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(1385), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(1367), r);

            // Handle values 
            if (string.IsNullOrEmpty(license))
            {
                ((ModelReaderBase)reader).AddError(objectBuilder.Identifier,
                    new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(1379),
                        license ?? "NULL", typeof(string), Category.Error));
                return;
            }
            metaInfoBuilder.CalculateEaType();

            reader.AddToModelStore(objectBuilder.ToIntermediateObject());
            // The target identifier is cast directly from the license text, not resolved against
            // stored objects.
            reader.AddReferenceToModel(new IntermediateReference(objectBuilder.Identifier, (Identifier)license, ResourceStrings.GetString(1349)), false);
        });
    }
}

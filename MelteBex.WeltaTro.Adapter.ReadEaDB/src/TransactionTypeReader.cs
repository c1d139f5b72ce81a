/*
 * Reads the transaction type table in two passes. CacheTableEntries creates a dictionary keyed by
 * each row's parsed integer id, registers it in the shared table cache, and fills it while
 * building one model object per row. RestoreTableEntries later reads that same dictionary back and
 * links every cached entry to the shared root. The calls must run in that order, because the
 * restore pass throws when the dictionary is missing. Object identifiers are generated from the
 * row's name and the provider name, not taken from the id column.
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

/// <summary>Reads data from the t_trxtypes table</summary>
internal sealed class TransactionTypeReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>Initializes a new instance of the <see cref="TransactionTypeReader"/> class</summary>
    /// <param name="sqlFactory">The sql factory used to generate Sql queries</param>
    public TransactionTypeReader(ISqlFactory sqlFactory)
        : base(EaTable.t_trxtypes, sqlFactory)
    {
    }

    /// <summary>Reads data from the t_trxtypes table and stores it in the given cache.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the read objects</param>
    public void CacheTableEntries(TableCache context, RecordStoreReader writer)
    {
        Dictionary<int, ProfileEntry> transactionTypes = new Dictionary<int, ProfileEntry>();
        // The dictionary is attached to the cache before reading, so the restore pass sees exactly
        // the entries the read callback adds.
        context.ProfileEntries = transactionTypes;
        this.ReadTransactionTypes(transactionTypes, writer, null);
    }

    /// <summary>Relates the read transaction types to the root.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the references</param>
    public override void RestoreTableEntries(TableCache context, RecordStoreReader writer)
    {
        Dictionary<int, ProfileEntry> transactionTypes = context.ProfileEntries;
        // Null here means CacheTableEntries has not run on this context.
        if (transactionTypes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(61971));
        }

        Identifier root = ReferenceData.Instance.Root;
        // Only rows whose id parsed as an integer are in the dictionary, so rows rejected during
        // reading get no root reference.
        foreach (ProfileEntry entry in transactionTypes.Values)
        {
            writer.AddReferenceToModel(new IntermediateReference(entry.Identifier, root, ResourceStrings.GetString(62113)), false);
        }
    }

    /// <summary>Reads data from the t_trxtypes table.</summary>
    /// <param name="transactionTypes">Receives the read entries by id</param>
    /// <param name="writer">Receives the read objects</param>
    /// <param name="extraCond">An additional condition</param>
    private void ReadTransactionTypes(Dictionary<int, ProfileEntry> transactionTypes, RecordStoreReader writer, string? extraCond = null)
    {
        // True selects the plain statement when there is no extra condition; a non-empty condition
        // is appended after a resource string. CacheTableEntries always passes null.
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_trxtypes, string.IsNullOrEmpty(extraCond));
        if (!string.IsNullOrEmpty(extraCond))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(62228) + extraCond;
        }

        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader reader) =>
        {
            string first = reader[ResourceStrings.GetString(62200)].ToInvariantString();
            string name = reader[ResourceStrings.GetString(62174)].ToInvariantString();
            string idText = reader[ResourceStrings.GetString(62188)].ToInvariantString();
            string second = reader[ResourceStrings.GetString(62164)].ToInvariantString();
            string third = reader[ResourceStrings.GetString(62158)].ToInvariantString();
            string fourth = reader[ResourceStrings.GetString(62170)].ToInvariantString();

            // The identifier is generated from the name and provider name rather than read from a
            // column.
            string guid = GuidGenerator.GetGuid(new string[] { name, this.ProviderName });
            IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guid);
            MetaInfoBuilder metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, this.Table);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62174), name);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62164), second);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62158), third);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62170), fourth);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62200), first);
            metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(62181), AllEaTypes.Other.ToInvariantString());

            ProfileEntry entry = new ProfileEntry(builder.Identifier);
            // Id text such as "12" gives key 12; text such as "abc" logs a type error and returns,
            // so that row is neither cached nor stored. The cast requires the writer to be a
            // ModelReaderBase at runtime.
            if (!int.TryParse(idText, out int id))
            {
                ((ModelReaderBase)writer).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(62144), idText, typeof(int), Category.Error));
                return;
            }

            // Dictionary.Add throws ArgumentException when two rows parse to the same id. The
            // object is stored only after it is cached, and the result of AddToModelStore is not
            // checked.
            transactionTypes.Add(id, entry);
            writer.AddToModelStore(builder.ToIntermediateObject());
        });
    }
}

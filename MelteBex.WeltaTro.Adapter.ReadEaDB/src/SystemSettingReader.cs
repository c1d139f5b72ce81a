using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>Reads data from the usys_system table</summary>
internal sealed class SystemSettingReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>Initializes a new instance of the <see cref="SystemSettingReader"/> class.</summary>
    /// <param name="sqlFactory">The sql factory used to generate Sql queries</param>
    public SystemSettingReader(ISqlFactory sqlFactory)
        : base(EaTable.usys_system, sqlFactory)
    {
    }

    /// <summary>Reads data from the usys_system table.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the read objects</param>
    public void CacheTableEntries(TableCache context, RecordStoreReader writer)
    {
        this.ReadSystem(writer, null);
    }

    /// <summary>Relates the cached entries to the root.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the references</param>
    public override void RestoreTableEntries(TableCache context, RecordStoreReader writer)
    {
        Dictionary<string, PlainEntry> entries = context.MarkerEntriesByName;
        if (entries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(64573));
        }

        Identifier root = ReferenceData.Instance.Root;
        foreach (PlainEntry entry in entries.Values)
        {
            writer.AddReferenceToModel(new IntermediateReference(entry.Identifier, root, ResourceStrings.GetString(64600)), false);
        }
    }

    /// <summary>Reads the system settings into one system object related to the root.</summary>
    /// <param name="writer">Receives the read objects</param>
    /// <param name="extraCond">An additional condition</param>
    private void ReadSystem(RecordStoreReader writer, string? extraCond = null)
    {
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.usys_system, string.IsNullOrEmpty(extraCond));
        if (!string.IsNullOrEmpty(extraCond))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(64853) + extraCond;
        }

        // Settings are collected first, so the whole table becomes one object rather than one
        // object per row.
        Dictionary<string, string> settings = new Dictionary<string, string>();
        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader reader) =>
        {
            string key = reader[ResourceStrings.GetString(64594)].ToInvariantString();
            string value = reader[ResourceStrings.GetString(64585)].ToInvariantString();
            // The indexer overwrites, so for a repeated key the last row read wins.
            settings[key] = value;
        });

        // The guid depends only on the provider name, so every read from the same provider yields
        // the same identifier.
        string guid = GuidGenerator.GetGuid(new string[] { this.ProviderName });
        IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guid);
        MetaInfoBuilder metaInfo = builder.MetaInfo;
        DbReaderExtensions.AddTableInfoTag(metaInfo, this.Table);
        metaInfo.AddOrUpdateInfoTag(ResourceStrings.GetString(64959), AllEaTypes.Other.ToInvariantString());

        foreach (var item in settings)
        {
            // Each setting becomes a tag named by its key; an empty table still produces the
            // object with no setting tags.
            builder.AddOrUpdateTag(item.Key, item.Value);
        }

        writer.AddToModelStore(builder.ToIntermediateObject());
        // The system object is linked to the root here, independently of the restore step over the
        // marker entries.
        writer.AddReferenceToModel(new IntermediateReference((Identifier)guid, ReferenceData.Instance.Root, ResourceStrings.GetString(64936)), false);
    }
}

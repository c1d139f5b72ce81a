/*
 * Reads the stereotype table and builds one intermediate object per row, keyed by an identifier
 * composed from the lowercased name and qualifier. Each row also adds a reference from that
 * identifier to the row's EA GUID, plus an extra reference when the name contains a
 * resource-defined marker. Rows are cached under sequential integer keys. A later call to
 * RestoreTableEntries links every cached entry to the reference-data root.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using Identifier = MelteBex.DataModels.WeltaTro.MetaData.Identifier;
using s = MelteBex.WeltaTro.ReferenceData;

internal sealed class StereotypeReader : TableReaderBase, ITableCacheWriter
{

    internal StereotypeReader(ISqlFactory sqlFactory) : base(EaTable.t_stereotypes, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var temp = new Dictionary<int, ElementEntry>();
        tableCache.ElementEntries = temp;
        // The key-to-id map is only created empty here; this reader does not fill it.
        tableCache.ElementIdsByKey = new Dictionary<Identifier, int>();
        ReadStereotypes(temp, modelReader);
    }


    private void ReadStereotypes(IDictionary<int, ElementEntry> cache, RecordStoreReader modelReader,
        string parentGuid = null)
    {
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_stereotypes, string.IsNullOrEmpty(parentGuid));
        
        if (!string.IsNullOrEmpty(parentGuid))
        {
            // With a parent GUID, the base statement and the GUID are formatted into a resource
            // template, replacing the plain statement.
            sql = string.Format(ResourceStrings.GetString(63249), sql, parentGuid);
        }
        
        // The lambda captures this counter, so cache keys run 0, 1, 2… in the order rows are read,
        // starting again at 0 on each call.
        var currentId = 0;
        
        SqlFactory.ExecuteQueryReadingFunc(sql, dataRecord =>
        {
            var ea_guid = dataRecord[ResourceStrings.GetString(63339)].ToInvariantString();
            var name = dataRecord[ResourceStrings.GetString(63305)].ToInvariantString();
            var qualifier = dataRecord[ResourceStrings.GetString(63321)].ToInvariantString();
            // Lowercasing both parts makes the identifier case-insensitive. For example, names
            // "Foo" and "foo" with the same qualifier give the same id.
            var id = ResourceStrings.GetString(63311) + name.ToLowerInvariant() + ResourceStrings.GetString(63309)
                + qualifier.ToLowerInvariant() + ResourceStrings.GetString(63307);

            // The composed id is mapped to the row's original GUID before the object is built.
            modelReader.AddReferenceToModel(new IntermediateReference((Identifier)id, (Identifier)ea_guid, ResourceStrings.GetString(63410)), false);
            
            var io = new IntermediateObjectBuilder(id);
            var meta = io.MetaInfo;

            DbReaderExtensions.AddTableInfoTag(meta, Table);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63339), ea_guid);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63305), name);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63321), qualifier);
            DbReaderExtensions.AddStringFromReader(io, ResourceStrings.GetString(63422), dataRecord);

            var objectType = dataRecord[ResourceStrings.GetString(63331)].ToInvariantString();

            // The object type is reduced to two values. An empty type, a case-insensitive match on
            // resource 63393, or an exact match on 63379 all map to 63379; any other value maps to
            // 63370.
            if (string.IsNullOrEmpty(objectType)
                || string.Compare(objectType, ResourceStrings.GetString(63393), StringComparison.OrdinalIgnoreCase) == 0
                || objectType == ResourceStrings.GetString(63379))
                objectType = ResourceStrings.GetString(63379);
            else
                objectType = ResourceStrings.GetString(63370);

            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63331), objectType);
            DbReaderExtensions.AddStringFromReader(io, ResourceStrings.GetString(63360), dataRecord);

            // When the binary column is DBNull, an empty string is stored, so the property is
            // always present.
            var icompbin = string.Empty;
            var binaryOrdinal = dataRecord.GetOrdinal(ResourceStrings.GetString(63463));
            if (!dataRecord.IsDBNull(binaryOrdinal))
                icompbin = modelReader.ReadBinaryData(dataRecord, binaryOrdinal);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63463), icompbin);

            DbReaderExtensions.AddStringFromReader(io, ResourceStrings.GetString(63435), dataRecord);
            DbReaderExtensions.AddStringFromReader(io, ResourceStrings.GetString(63449), dataRecord);
            // The EA type is calculated only after all tags and properties are set.
            MetaInfoExtension.CalculateEaType(meta);

            var cf = new ElementEntry(io.Identifier);
            
            // Add throws on an existing key, so this relies on the fresh dictionary created in
            // CacheTableEntries.
            cache.Add(currentId, cf);
            currentId++;

            modelReader.AddToModelStore(io.ToIntermediateObject());

            // Names containing the marker also get a reference from the object to an identifier
            // built from the raw name.
            if (name.Contains(ResourceStrings.GetString(63438)))
                modelReader.AddReferenceToModel(new IntermediateReference(io.Identifier, (Identifier)name, ResourceStrings.GetString(63429)), false);
        });
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // Each cached stereotype is linked to the same root identifier, in dictionary enumeration
        // order.
        Identifier root = s.Instance.Root;
        foreach (KeyValuePair<int, ElementEntry> entry in tableCache.ElementEntries)
        {
            Identifier identifier = entry.Value.Identifier;
            modelReader.AddReferenceToModel(new IntermediateReference(identifier, root, ResourceStrings.GetString(63255)), false);
        }
    }
    
}

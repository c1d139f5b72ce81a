/*
 * Loads the status-type table into the model and into a cache keyed by status name, then links the
 * cached entries to the reference-data root. CacheTableEntries must run first: it creates the
 * dictionary on TableCache that RestoreTableEntries reads, and RestoreTableEntries throws if that
 * dictionary is still null. Each row becomes one intermediate object with a table tag, two string
 * properties and a diagram type tag.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.EaDb;
using static MelteBex.WeltaTro.Contracts.GuidGenerator;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.DataModels.WeltaTro.MetaData;
using s = MelteBex.WeltaTro.ReferenceData;

internal sealed class StatusTypeReader : TableReaderBase, ITableCacheWriter
{    
    public StatusTypeReader(ISqlFactory sqlFactory) : base(EaTable.t_statustypes, sqlFactory) { }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var temp = new Dictionary<string, ConstraintEntry>();
        // The empty dictionary is published on the cache before loading, so the cache holds the
        // same instance that LoadStatusTypes fills.
        tableCache.ConstraintEntriesByName = temp;
        LoadStatusTypes(temp, modelReader);
    }

    private void LoadStatusTypes(Dictionary<string, ConstraintEntry> temp, RecordStoreReader modelReader, string parentGuid = null)
    {
        // The second argument tells the factory whether the statement is for an unfiltered read,
        // meaning no parent GUID was given.
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_statustypes, string.IsNullOrEmpty(parentGuid));

        if (!string.IsNullOrEmpty(parentGuid))
        {
            // With a parent GUID, a resource-supplied clause and the GUID are appended, which
            // narrows the query.
            sql = sql + ResourceStrings.GetString(62525) + parentGuid;
        }

        SqlFactory.ExecuteQueryReadingFunc(sql, r =>
        {
            var diagramStatusData = r[ResourceStrings.GetString(62646)].ToInvariantString();
            var description = r[ResourceStrings.GetString(63278)].ToInvariantString();
            // The identifier is derived from the status text and the table's provider name, not
            // from a row key.
            var id = GetCaseInsensitiveGuid(diagramStatusData, ProviderName);

            var io = new IntermediateObjectBuilder(id);
            var meta = io.MetaInfo;

            DbReaderExtensions.AddTableInfoTag(meta, Table);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(62646), diagramStatusData);
            DbReaderExtensions.AddStringProperty(io, ResourceStrings.GetString(63278), description);

            meta.AddOrUpdateInfoTag(ResourceStrings.GetString(63285), AllEaTypes.Diagram.ToInvariantString());

            var nfData = new ConstraintEntry(io.Identifier);      
            // The first row with a given status text wins. A later row with the same text is
            // reported as a duplicate-GUID error and is neither cached nor stored.
            if (!temp.ContainsKey(diagramStatusData))
            {
                temp.Add(diagramStatusData, nfData);
                modelReader.AddToModelStore(io.ToIntermediateObject());
            }
            else
            {
                modelReader.AddError(io.Identifier, new DuplicateGuidErrorInfo(
                    ResourceStrings.GetString(63266), ErrorCode.DuplicateGuid | ErrorCode.EaDb));
            }
        });
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // Reading a cache that CacheTableEntries never filled is rejected here rather than failing
        // later inside the loop.
        Dictionary<string, ConstraintEntry> temp = tableCache.ConstraintEntriesByName;
        if (temp is null)
            throw new ArgumentException(ResourceStrings.GetString(62523));

        Identifier root = s.Instance.Root;
        foreach (ConstraintEntry classifierData in temp.Values)
        {
            // Each cached status type gets a reference to the root identifier. The false argument
            // is passed the same way everywhere in these readers.
            modelReader.AddReferenceToModel(new IntermediateReference(classifierData.Identifier, root, ResourceStrings.GetString(62545)), false);
        }
    }
    
}

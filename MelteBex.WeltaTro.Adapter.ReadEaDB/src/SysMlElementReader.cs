/*
 * Reads the t_elementsysml table and links each element to a stereotype by name. CacheTableEntries
 * builds an intermediate object per row and adds it to the model store. It also fills two cache
 * dictionaries: NamedPairEntry values by identifier in ProxyEntries, and identifiers by name in
 * IdentifiersByName. RestoreTableEntries then resolves each entry's alias through
 * IdentifiersByName, so both dictionaries from the caching step must be in place first. Entries
 * with an empty alias are linked to one shared surrogate object instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class SysMlElementReader : TableReaderBase, ITableCacheWriter
{
    internal SysMlElementReader(ISqlFactory sqlFactory) : base(EaTable.t_elementsysml, sqlFactory)
    {
    }

    /// <summary>
    /// Both dictionaries are replaced with fresh ones, so a missing table leaves them empty but
    /// non-null.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        Dictionary<Identifier, NamedPairEntry> elementSysMLdatas = new();
        Dictionary<string, Identifier> nameDictionary = new();
        GetElementSysMLDataDict(elementSysMLdatas, nameDictionary, reader);
        tableCache.ProxyEntries = elementSysMLdatas;
        tableCache.IdentifiersByName = nameDictionary;
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        Dictionary<Identifier, NamedPairEntry>? elementSysMLDatas = tableCache.ProxyEntries;
        // A missing proxy cache throws before any reference is added.
        if(elementSysMLDatas == null)
        {
                throw new ArgumentException($"{nameof(elementSysMLDatas)} must not be null");
        }
        // The surrogate is fetched once and reused for every entry whose alias is null or empty.
        var intermediateObject = LostAndFound.Instance.GetSurrogate((AllUmlTypes)119);
        foreach (var elementData in elementSysMLDatas.Values)
        {
            if(string.IsNullOrEmpty(elementData.Alias)) // empty stereotype then create a reference to null
            {
                reader.AddReferenceToModel(new IntermediateReference(elementData.Identifier, ((IReadOnlyIntermediateObject)intermediateObject).Identifier, ResourceStrings.GetString(64450)), false);
                continue;
            }
            // An alias with no matching name adds no reference and reports no error, so that entry
            // stays unlinked. The null-forgiving operator relies on CacheTableEntries having set
            // IdentifiersByName.
            if (tableCache.IdentifiersByName!.TryGetValue(elementData.Alias, out var stereotype))
            {
                reader.AddReferenceToModel(new IntermediateReference(elementData.Identifier, stereotype, ResourceStrings.GetString(64450)), false);
            }
        }
    }

    private void GetElementSysMLDataDict(IDictionary<Identifier, NamedPairEntry> sysMLDatas, Dictionary<string, Identifier> sysMLNameDatas, RecordStoreReader reader)
    {
        if(!reader.IsTablePresent(ProviderName))
        {
            return;
        }
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_elementsysml, true);
        SqlFactory.ExecuteQueryReadingFunc(sql, (r) =>
        {
            var id = r[ResourceStrings.GetString(64056)].ToInvariantString();
            var name = r[ResourceStrings.GetString(64109)].ToInvariantString();
            // The raw type text is stored as an info tag right away, and it is also passed to
            // SetSysMLEaType once the row passes the name check.
            var eaType = r[ResourceStrings.GetString(64029)].ToInvariantString();
            IntermediateObjectBuilder objectBuilder = new((Identifier)id);
            // Meta info part
            MetaInfoBuilder metaInfoBuilder = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(64029), eaType);

            // Read values (can also read out optional values here)
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64070), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64164), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64183), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64091), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64046), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64127), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64017), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64101), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64033), r);

            // Handle values 
            if (string.IsNullOrEmpty(name))
            {
                ((ModelReaderBase)reader).AddError(objectBuilder.Identifier,
                    new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(64109),
                        name ?? "NULL", typeof(string), Category.Error));
                return;
            }
            // The alias comes from the first of two columns and falls back to the second only when
            // the first lookup yields null.
            var eaNameOfReferencedStereoType = r[ResourceStrings.GetString(64091)]?.ToInvariantString() ?? r[ResourceStrings.GetString(64183)]?.ToInvariantString();

            NamedPairEntry sysMLData = new NamedPairEntry(objectBuilder.Identifier, name, eaNameOfReferencedStereoType);
            // On a duplicate identifier the first entry stays and an error is reported. The
            // object, the name mapping and the name reference below are still added for the
            // duplicate row.
            if (!sysMLDatas.TryAdd(objectBuilder.Identifier, sysMLData))
            {
                reader.ReportReadError(objectBuilder.Identifier,
                    new DuplicateGuidErrorInfo("Multiple SysML-Elements with same GUID",
                        ErrorCode.Reader | ErrorCode.EaDb),
                    SqlFactory.DbConnection.DataSource, ProviderName);
            }
            metaInfoBuilder.SetSysMLEaType(eaType);

            reader.AddToModelStore(objectBuilder.ToIntermediateObject());
            // The first row with a given name owns that name. A later row with the same name keeps
            // its own proxy entry but cannot be reached through IdentifiersByName.
            sysMLNameDatas.TryAdd(name, objectBuilder.Identifier);
            // The target identifier is cast directly from the name text rather than looked up.
            reader.AddReferenceToModel(new IntermediateReference(objectBuilder.Identifier, (Identifier)name, ResourceStrings.GetString(64130)), false);
        });
    }
}

/*
 * Reads the t_connectorsysml table into the model in two phases. CacheTableEntries runs one query
 * and turns each row into an intermediate object for the model store. It also keeps a TypeRefEntry
 * per row in tableCache.ExtensionEntries, holding the identifier and the parsed integer kind.
 * RestoreTableEntries later walks those entries and links each connector to the ElementDetailEntry
 * in tableCache.ShapeEntries whose key equals the kind. When the kind is unset or has no match,
 * the connector is linked to a surrogate object and an error is reported instead.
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

internal sealed class SysMlConnectorReader : TableReaderBase, ITableCacheWriter
{
    internal SysMlConnectorReader(ISqlFactory sqlFactory) : base(EaTable.t_connectorsysml, sqlFactory) { }

    /// <summary>
    /// Always assigns a new dictionary, so an absent table leaves ExtensionEntries empty but
    /// non-null rather than holding older entries.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        Dictionary<Identifier, TypeRefEntry> connectorsSysMLDatas = new();
        GetConnectorsSysMLDataDict(connectorsSysMLDatas, reader);
        tableCache.ExtensionEntries = connectorsSysMLDatas;
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        Dictionary<Identifier, TypeRefEntry> connectorsSysMLDatas = tableCache.ExtensionEntries;
        Dictionary<int, ElementDetailEntry> elementsSysMLDatas = tableCache.ShapeEntries;
        // Both caches are required, and the checks run before the loop, so a missing cache throws
        // before any reference is added.
        if (connectorsSysMLDatas == null)
        {
            throw new ArgumentException($"{nameof(connectorsSysMLDatas)} must not be null");
        }

        if (elementsSysMLDatas == null)
        {
            throw new ArgumentException($"{nameof(elementsSysMLDatas)} must not be null");
        }

        foreach (TypeRefEntry connectorData in connectorsSysMLDatas.Values)
        {
            // Kinds 0 and -1 count as unset. The connector is pointed at the surrogate, a
            // ReferenceNotSetErrorInfo is reported, and the ShapeEntries lookup is skipped.
            if (connectorData.Kind == 0 || connectorData.Kind == -1)
            {
                var unsetObject = LostAndFound.Instance.GetSurrogate((AllUmlTypes)25);
                reader.AddReferenceToModel(new IntermediateReference(connectorData.Identifier, ((IReadOnlyIntermediateObject)unsetObject).Identifier, ResourceStrings.GetString(63755)), false);
                reader.ReportReadError(connectorData.Identifier, new ReferenceNotSetErrorInfo(Category.Error, ResourceStrings.GetString(63755), ResourceStrings.GetString(63749), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
                continue;
            }
            // A kind that is set but has no key in ShapeEntries gets the same surrogate link but a
            // MissingReferenceErrorInfo carrying the kind as invariant text. For example, kind 42
            // with only keys 7 and 9 takes this path.
            if (!elementsSysMLDatas.TryGetValue(connectorData.Kind, out var stereotype))
            {
                var intermediateObject = LostAndFound.Instance.GetSurrogate((AllUmlTypes)25);
                reader.AddReferenceToModel(new IntermediateReference(connectorData.Identifier, ((IReadOnlyIntermediateObject)intermediateObject).Identifier, ResourceStrings.GetString(63755)), false);
                reader.ReportReadError(connectorData.Identifier, new MissingReferenceErrorInfo(Category.Error, ResourceStrings.GetString(63755), connectorData.Kind.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
            }
            else
            {
                // This is the normal case: the reference targets the matched entry's Identifier,
                // under the same role string the fallback paths use.
                reader.AddReferenceToModel(new IntermediateReference(connectorData.Identifier, stereotype.Identifier, ResourceStrings.GetString(63755)), false);
            }
        }
    }

    private void GetConnectorsSysMLDataDict(IDictionary<Identifier, TypeRefEntry> sysMLDatas, RecordStoreReader reader)
    {
        // Without the table nothing is queried, and the caller's dictionary stays empty.
        if (!reader.IsTablePresent(ProviderName))
        {
            return;
        }
        var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_connectorsysml, true);
        SqlFactory.ExecuteQueryReadingFunc(sql, (r) =>
        {
            // Runs once per row, and the id column becomes the identifier of both the built object
            // and its cache entry.
            var id = r[ResourceStrings.GetString(64260)].ToInvariantString();
            IntermediateObjectBuilder objectBuilder = new((Identifier)id);
            // Meta info part
            MetaInfoBuilder metaInfoBuilder = objectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);

            // Read values (can also read out optional values here)
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64367), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64337), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64342), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64359), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64353), r);
            DbReaderExtensions.AddStringFromReader(objectBuilder, ResourceStrings.GetString(64332), r);

            // Handle values 
            var stypeIdText = r[ResourceStrings.GetString(64379)].ToInvariantString();
            // A type id that does not parse as an int stops only this row. The error is recorded,
            // the row is neither cached nor added to the model store, and later rows still run.
            if (!int.TryParse(stypeIdText, out var stypeId))
            {
                ((ModelReaderBase)reader).AddError(objectBuilder.Identifier,
                    new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(64379), stypeIdText, typeof(int), Category.Error));
                return;
            }

            metaInfoBuilder.CalculateEaType();
            TypeRefEntry sysMLData = new TypeRefEntry(objectBuilder.Identifier, stypeId);

            // TryAdd keeps the first entry for a repeated identifier. The duplicate is reported,
            // but its object is still added to the model store below.
            if (!sysMLDatas.TryAdd(objectBuilder.Identifier, sysMLData))
            {
                reader.ReportReadError(objectBuilder.Identifier,
                    new DuplicateGuidErrorInfo("Multiple connectors with same GUID",
                        ErrorCode.Reader | ErrorCode.EaDb),
                    SqlFactory.DbConnection.DataSource, ProviderName);
            }
            reader.AddToModelStore(objectBuilder.ToIntermediateObject());
        });
    }        
}

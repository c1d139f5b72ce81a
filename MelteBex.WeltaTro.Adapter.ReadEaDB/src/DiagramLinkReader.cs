/*
 * Reads rows of the t_diagramlinks table into a cache of entries keyed by row id and adds one
 * intermediate object per row to the model store. Later, it gives each link a new identifier built
 * from its resolved target and shape. CacheTableEntries must run before RestoreTableEntries, and
 * TableCache must by then also hold the role and shape dictionaries. Rows with unparsable ids,
 * repeated connectors and unresolved references are reported to the store as errors rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;
using MelteBex.DataModels.WeltaTro.MetaData;

internal sealed class DiagramLinkReader : TableReaderBase, ITableCacheWriter
{
    #region Reading
    internal DiagramLinkReader(ISqlFactory sqlFactory) : base(EaTable.t_diagramlinks, sqlFactory)
    {
    }
    /// <summary>
    /// Stores the new dictionary in the cache before reading, so the cache refers to the same
    /// dictionary that ReadDiagramLinks fills; ClassifierIdsByKey is only reset to empty here.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader store)
    {
        Dictionary<int, DiagramLinkTableEntry> entries;
        entries = new Dictionary<int, DiagramLinkTableEntry>();
        tableCache.DiagramLinkEntries = entries;
        tableCache.ClassifierIdsByKey = new Dictionary<Identifier, int>();
        ReadDiagramLinks(entries, store);
    }
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader store)
    {
        Dictionary<int, NodeLinkEntry> roleEntries = tableCache.RoleEntries;
        Dictionary<int, ElementDetailEntry> shapeEntries = tableCache.ShapeEntries;
        Dictionary<int, DiagramLinkTableEntry> linkEntries = tableCache.DiagramLinkEntries;
        // A null cache throws before any entry is touched, so no entry is ever partly rewritten.
        if (linkEntries == null) throw new ArgumentException("intermediateModel was not initialized before");
        if (roleEntries == null) throw new ArgumentException("diagramByIdDictionary was not initialized before");
        if (shapeEntries == null) throw new ArgumentException("diagramObjectsByIdDictionary was not initialized before");
        foreach (DiagramLinkTableEntry linkEntry in linkEntries.Values)
        {
            Identifier targetIdentifier = null;
            // Both 0 and -1 count as unset; an unset key reports ReferenceNotSet, while a set key
            // missing from the role entries reports MissingReference, and either way the target
            // stays null.
            if (linkEntry.TargetKey != 0 && linkEntry.TargetKey != -1)
            {
                if (roleEntries.TryGetValue(linkEntry.TargetKey, out NodeLinkEntry roleEntry))
                {
                    targetIdentifier = roleEntry.Identifier;
                }
                else
                {
                    store.ReportReadError(linkEntry.Identifier, new MissingReferenceErrorInfo(Category.EaDb, "diagramlink", linkEntry.TargetKey.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                store.ReportReadError(linkEntry.Identifier, new ReferenceNotSetErrorInfo(Category.EaDb, "diagramlink", "ConnectorID", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
            }

            Identifier shapeIdentifier = null;
            // The same unset and missing rules as for the target apply, checked against the shape
            // entries.
            if (linkEntry.LinkKey != 0 && linkEntry.LinkKey != -1)
            {
                if (shapeEntries.TryGetValue(linkEntry.LinkKey, out ElementDetailEntry shapeEntry))
                {
                    shapeIdentifier = shapeEntry.Identifier;
                }
                else
                {
                    store.ReportReadError(linkEntry.Identifier, new MissingReferenceErrorInfo(Category.EaDb, "diagram_object", linkEntry.LinkKey.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                store.ReportReadError(linkEntry.Identifier, new ReferenceNotSetErrorInfo(Category.EaDb, "diagram_object", "InstanceID", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
            }

            // Only a link whose target and shape both resolve is re-keyed and referenced;
            // otherwise it keeps its row-based identifier.
            if (targetIdentifier != null && shapeIdentifier != null)
            {
                var linkIdentifier = CreateLinkIdentifier(targetIdentifier, shapeIdentifier);
                var modelObject = store.GetModelObject(linkEntry.Identifier);
                // Updating the cached entry lets later users of the cache see the new identifier.
                linkEntry.Identifier = linkIdentifier;
                store.RemoveFromModelStore(modelObject);
                store.AddToModelStore(modelObject.WithIdentifier(linkIdentifier));
                store.AddReferenceToModel(new IntermediateReference(linkIdentifier, shapeIdentifier, "diagram_object"), false);
                store.AddReferenceToModel(new IntermediateReference(linkIdentifier, targetIdentifier, "diagramlink"), false);
            }
        }
    }
    private void ReadDiagramLinks(IDictionary<int, DiagramLinkTableEntry> entries, RecordStoreReader store)
    {
        string sqlViews = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramlinks, false);

        // A repeat is only caught when the same connector directly follows within one diagram:
        // rows (5, 9), (5, 9) flag the second row, but (5, 9), (6, 9) do not, because the diagram
        // change resets the last connector to -1.
        int lastDiagramID = -1;
        int lastMaxVisibleEdges = -1;
        SqlFactory.ExecuteQueryReadingFunc(sqlViews, record =>
        {
            var ridText = record["C_RID"].ToInvariantString();
            var builder = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid("diagramlink", ridText));
            var metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, Table);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55220), record);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55111), record);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55116), record);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(55122), record);
            var diagramIdText = record["DiagramID"].ToInvariantString();
            var connectorIdText = record["ConnectorID"].ToInvariantString();
            // Each failed parse records an error and returns, so the row gets no cache entry and
            // no model object, and the fields already added to the builder are dropped.
            var ridParsed = int.TryParse(ridText, out int rid);
            if (!ridParsed)
            {
                store.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("C_RID", ridText, typeof(int), Category.EaDb));
                return;
            }

            var diagramIdParsed = int.TryParse(diagramIdText, out int diagramId);
            if (!diagramIdParsed)
            {
                store.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("DiagramID", diagramIdText, typeof(int), Category.EaDb));
                return;
            }

            var connectorIdParsed = int.TryParse(connectorIdText, out int connectorId);
            if (!connectorIdParsed)
            {
                store.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("ConnectorID", connectorIdText, typeof(int), Category.EaDb));
                return;
            }

            if (diagramId != lastDiagramID)
            {
                lastDiagramID = diagramId;
                lastMaxVisibleEdges = -1;
            }

            // A duplicate is only reported; the row is still cached and added to the store below.
            if (lastMaxVisibleEdges == connectorId) store.AddError(builder.Identifier, new DuplicateDiagramLinkErrorInfo(diagramId, connectorId));
            lastMaxVisibleEdges = connectorId;

            MetaInfoExtension.CalculateEaType(metaInfo);
            var entry = new DiagramLinkTableEntry(builder.Identifier, rid, diagramId, connectorId);
            // Dictionary.Add throws if two rows parse to the same rid.
            entries.Add(rid, entry);
            store.AddToModelStore(builder.ToIntermediateObject());
        });
    }
    internal Identifier CreateLinkIdentifier(Identifier targetIdentifier, Identifier shapeIdentifier)
    {
        // The identifier is built from the string forms of both resolved identifiers, so it
        // depends on the target and shape pair rather than on the row id.
        return Identifier.Create(GuidGenerator.GetGuid("link", (string)targetIdentifier, (string)shapeIdentifier));
    }
    #endregion
}

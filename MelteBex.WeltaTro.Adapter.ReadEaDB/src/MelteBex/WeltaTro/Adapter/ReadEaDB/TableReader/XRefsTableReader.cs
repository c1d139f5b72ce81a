/*
 * Reads the t_xref table in two passes, because its rows identify the referenced item only by a
 * local client id plus a name or type, not by GUID. The first pass turns each row into an
 * intermediate object, copies selected columns as extended info, and records an XRef summary in a
 * dictionary stored on the shared TableCache. The second pass needs the cache to hold connector,
 * attribute, operation, parameter and tagged value entries. It maps each summary to the identifier
 * of the matching entry and adds two references to it. ReadAllTableEntries must therefore run
 * before ResolveIdToGuidReferencesUsingCache on the same cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.DataHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader;
using ConnectorEntry = MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry.ConnectorsTableEntry;

/// <summary>
/// The handling of the t_xref table is special because it doesn't contain
/// the GUIDs of the referenced objects.
/// </summary>
public sealed class XRefsTableReader : ITableReader
{
    /// <summary>
    /// Used only to write a debug message when a client id cannot be matched to a cache entry.
    /// </summary>
    private static readonly ILogger Logger = NLog.LogManager.GetCurrentClassLogger();

    internal XRefsTableReader(ISqlFactory sqlFactory)
    {
        SqlFactory = sqlFactory;
    }

    public ISqlFactory SqlFactory { get; set; }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        // The same dictionary instance is placed in the cache and then filled by the read, so the
        // resolve pass sees every row read here.
        var idToXref = new Dictionary<int, XRef>();
        tableCache.IdToXref = idToXref;
        tableCache.NameToId = new Dictionary<Identifier, int>(); // no use when reading all
        ReadXrefTable(idToXref, reader);
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        var idToXref = tableCache.IdToXref;
        // A null dictionary means the read pass did not run on this cache, so resolving stops with
        // an exception rather than silently producing no references.
        if (idToXref == null)
        {
            throw new ArgumentException(Resources.CacheIsNull); // Programming error!
        }

        // Rows whose client cannot be resolved, or whose name is deliberately ignored, produce no
        // references.
        foreach (var xref in idToXref.Values)
        {
            // Resolve the local id to a GUID using the cache
            var connectorEnd = ResolveLocalIdToConnectorEndBuilder(tableCache, xref);
            if (connectorEnd != null)
            {
                // Two references with the same source and target are written; they differ only in
                // their type key.
                reader.AddIntermediateReferenceAsync(new IntermediateReference(xref.Identifier, connectorEnd, Resources.XrefSystemAttributeType));
                reader.AddIntermediateReferenceAsync(new IntermediateReference(xref.Identifier, connectorEnd, Resources.XrefSystemKindType));
            }
        }
    }

    /// <summary>
    /// Chooses the cache entry type from the row. Connector-typed rows try the plain connector
    /// entries and then the extended ones, and all other rows are dispatched on Name. Returns null
    /// when nothing matches. wasFound is set only for names outside the known list, which
    /// suppresses the debug log so those rows are skipped silently.
    /// </summary>
    private static Identifier ResolveLocalIdToConnectorEndBuilder(TableCache tableCache, XRef xref)
    {
        var wasFound = false;
        TableEntryBase conBuilder = null;

        // Type is checked first, so a connector-typed row never reaches the name-based branches.
        if (xref.Type == Resources.XrefObjectTypeConnector)
        {
            conBuilder = tableCache.GetEntry<ConnectorEntry>(xref.ClientId);
            if (conBuilder == null)
            {
                conBuilder = tableCache.GetEntry<ExtendedConnectorEntry>(xref.ClientId);
            }
        }
        else
        {
            // any object with name
            var name = xref.Name;
            if (name == Resources.XrefNameAttribute)
            {
                conBuilder = tableCache.GetEntry<AttributeTableEntry>(xref.ClientId);
            }
            else if (name == Resources.XrefNameExtendedConnector1 || name == Resources.XrefNameExtendedConnector2 || name == Resources.XrefNameExtendedConnector3)
            {
                conBuilder = tableCache.GetEntry<ExtendedConnectorEntry>(xref.ClientId);
            }
            else if (name == Resources.XrefNameConnector)
            {
                conBuilder = tableCache.GetEntry<ConnectorEntry>(xref.ClientId);
            }
            else if (name == Resources.XrefSystemNameOwnsroleinassociation)
            {
                // For this name the client id may denote either kind of connector, so the plain
                // connector entry is tried before the extended one.
                conBuilder = tableCache.GetEntry<ConnectorEntry>(xref.ClientId);
                if (conBuilder == null)
                {
                    conBuilder = tableCache.GetEntry<ExtendedConnectorEntry>(xref.ClientId);
                }
            }
            else if (name == Resources.XrefNameOperation)
            {
                conBuilder = tableCache.GetEntry<OperationEntry>(xref.ClientId);
            }
            else if (name == Resources.XrefNameParameter)
            {
                conBuilder = tableCache.GetEntry<ParameterEntry>(xref.ClientId);
            }
            else if (name == Resources.XrefNameTaggedValue || name == "constrnt")
            {
                // The literal "constrnt" is matched alongside the tagged value name and resolved
                // the same way.
                conBuilder = tableCache.GetEntry<TaggedValueEntry>(xref.ClientId);
            }
            else
            {
                // Unknown names count as intentionally unresolved: the result stays null and
                // nothing is logged.
                wasFound = true; // = ignore this id
            }
        }

        Identifier result = null;
        if (conBuilder != null)
        {
            result = conBuilder.Identifier;
        }
        else if (!wasFound)
        {
            // Reached when a connector type or a known name had no matching cache entry for the
            // client id; the message receives the name and that id.
            Logger.Debug(string.Format(CultureInfo.CurrentCulture, Resources.CouldNotResolveLocalId, xref.Name, xref.ClientId));
        }

        return result;
    }

    private void ReadXrefTable(IDictionary<int, XRef> idToXref, EaDbReaderBase reader, string whereClause = null)
    {
        // With a null or empty whereClause the full-table statement is requested; otherwise the
        // clause is appended after a single space.
        var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_xref, string.IsNullOrEmpty(whereClause));
        if (!string.IsNullOrEmpty(whereClause))
        {
            sqlStatement = sqlStatement + " " + whereClause;
        }

        // Dictionary key counter. It starts at 0 and grows by one per record, so keys follow read
        // order (0, 1, 2, …) rather than Xref_ID values, and each key is added only once.
        int resultIndex = 0;

        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, dataRecord =>
        {
            var id = ((IDataRecord)dataRecord)["Xref_ID"].ToInvariantString();

            var intermediateXRefObjectBuilder = new IntermediateObjectBuilder((Identifier)id);
            var metaInfo = intermediateXRefObjectBuilder.MetaInfo;
            BuilderHelper.SetSourceTable(metaInfo, EaTable.t_xref);
            metaInfo.AddOrUpdateInfoTag(Resources.MetaKeyApiToFill, Resources.MetaValueXRef);

            // Name, Type and Client are read into variables because each is stored both as
            // extended info and on the XRef summary used by the resolve pass.
            var name = ((IDataRecord)dataRecord)["Name"].ToInvariantString();
            var type = ((IDataRecord)dataRecord)["Type"].ToInvariantString();
            var client = ((IDataRecord)dataRecord)["Client"].ToInvariantString();

            BuilderHelper.AddExtendedInfo(intermediateXRefObjectBuilder, "Type", type);
            // The remaining resource-named columns are copied straight from the record,
            // interleaved with the explicitly read ones.
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn1, dataRecord);
            BuilderHelper.AddExtendedInfo(intermediateXRefObjectBuilder, "Name", name);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn2, dataRecord);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn3, dataRecord);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn4, dataRecord);
            BuilderHelper.AddExtendedInfo(intermediateXRefObjectBuilder, "Client", client);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn5, dataRecord);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn6, dataRecord);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn7, dataRecord);
            BuilderHelper.AddExtendedInfoFromRecord(intermediateXRefObjectBuilder, Resources.XrefColumn8, dataRecord);

            // The summary keeps Xref_ID as TargetId and turns the client string into an
            // Identifier, which the resolve pass then uses as the cache key.
            idToXref.Add(resultIndex, new XRef(intermediateXRefObjectBuilder.Identifier)
            {
                TargetId = id,
                Name = name,
                Type = type,
                ClientId = Identifier.Create(client)
            });
            resultIndex++;

            // Objects are handed over during the read, while their references follow only in the
            // resolve pass.
            reader.AddIntermediateObjectAsync(intermediateXRefObjectBuilder.ToIntermediateObject());
        });
    }
}

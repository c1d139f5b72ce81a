/*
 * Reads the t_diagramlinks rows into a cache of link entries keyed by Instance_ID and adds one
 * intermediate model object per row, named by an identifier built from the row number. A later
 * pass replaces that identifier with one built from the connector and diagram the row links, and
 * adds references to both. ReadAllTableEntries must run before
 * ResolveIdToGuidReferencesUsingCache, because the resolve pass reads DiagramLinkTableEntriesById
 * from the shared TableCache together with the connector and diagram caches. Unparsable ids,
 * consecutive duplicate links and unresolved references are recorded through the reader rather
 * than thrown; only a missing cache throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class DiagramLinksTableReader : TableReaderBase, ITableReader
    {
        internal DiagramLinksTableReader(ISqlFactory sqlFactory) : base(EaTable.t_diagramlinks.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramLinks = new Dictionary<int, DiagramLinkTableEntry>();
            // The cache is given the same dictionary instance that ReadAllDiagramLinks fills, so
            // entries show up in the cache as each row is added.
            tableCache.DiagramLinkTableEntriesById = diagramLinks;
            tableCache.DiagramLinkTableEntries = new Dictionary<Identifier, int>();
            ReadAllDiagramLinks(diagramLinks, reader);
        }

        /// <summary>
        /// This needs the connector and diagram caches to be filled first, so their readers must run
        /// before this resolve step.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var diagramLinks = tableCache.DiagramLinkTableEntriesById;

            // All three caches must be set; if any is null, the pass throws an ArgumentException
            // before touching a single link.
            if (diagramLinks == null)
            {
                throw new ArgumentException("DiagramLinkTableEntriesById must not be null");
            }

            if (tableCache.connectors == null)
            {
                throw new ArgumentException("connectors must not be null");
            }

            if (tableCache.DiagramTableEntriesById == null)
            {
                throw new ArgumentException("DiagramTableEntriesById must not be null");
            }

            foreach (var diagramLink in diagramLinks.Values)
            {
                Identifier connectorIdentifier = null;
                // Both 0 and -1 count as an unset reference: a ReferenceNotSet error is recorded
                // and connectorIdentifier stays null.
                if (diagramLink.ObjectId != 0 && diagramLink.ObjectId != -1)
                {
                    if (tableCache.connectors.TryGetValue(diagramLink.ObjectId, out var objectEntry))
                    {
                        connectorIdentifier = objectEntry.Identifier;
                    }
                    else
                    {
                        // The id is set but no connector has it; the error is attached to the
                        // link's row-based identifier, and the diagram check still runs so both
                        // problems of one row can be reported.
                        reader.AddErrorToSequence(diagramLink.Identifier, new MissingReferenceErrorInfo(Category.ParsingError, "ObjectId", diagramLink.ObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddErrorToSequence(diagramLink.Identifier, new ReferenceNotSetErrorInfo(Category.ParsingError, "ObjectId", "reference is 0", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                Identifier diagramIdentifier = null;
                // Same rule as for ObjectId: 0 and -1 are unset, and any other id must be present
                // in the diagram cache.
                if (diagramLink.DiagramId != 0 && diagramLink.DiagramId != -1)
                {
                    if (tableCache.DiagramTableEntriesById.TryGetValue(diagramLink.DiagramId, out var diagramEntry))
                    {
                        diagramIdentifier = diagramEntry.Identifier;
                    }
                    else
                    {
                        reader.AddErrorToSequence(diagramLink.Identifier, new MissingReferenceErrorInfo(Category.ParsingError, "DiagramId", diagramLink.DiagramId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    reader.AddErrorToSequence(diagramLink.Identifier, new ReferenceNotSetErrorInfo(Category.ParsingError, "DiagramId", "none", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                // Only links whose connector and diagram both resolved are renamed; the rest keep
                // the identifier from Instance_ID and get no references.
                if (connectorIdentifier != null && diagramIdentifier != null)
                {
                    var linkIdentifier = CreateDiagramLinkIdentifier(connectorIdentifier, diagramIdentifier);

                    // Fetch the model object by the row-based identifier before diagramLink.Identifier is
                    // overwritten, or it can no longer be found.
                    var intermediateObject = reader.GetIntermediateObject(diagramLink.Identifier);
                    diagramLink.Identifier = linkIdentifier;
                    // The old object is removed and the one returned by WithIdentifier is added,
                    // so the model stores this link under the new identifier only.
                    reader.RemoveFromModelStore(intermediateObject);
                    reader.AddIntermediateObjectToModel(intermediateObject.WithIdentifier(linkIdentifier));
                    // The link points at its diagram and its connector, each reference tagged with
                    // the column name it came from.
                    reader.AddIntermediateReference(new IntermediateReference(linkIdentifier, diagramIdentifier, "DiagramId"));
                    reader.AddIntermediateReference(new IntermediateReference(linkIdentifier, connectorIdentifier, "ObjectId"));
                }
            }
        }

        private void ReadAllDiagramLinks(IDictionary<int, DiagramLinkTableEntry> diagramLinks, EaDbReaderBase reader)
        {
            string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramlinks);
            // These two values are captured by the delegate and carry over from row to row; -1
            // means no row has been seen yet.
            int previousDiagramId = -1;
            int previousConnectorId = -1;
            SqlFactory.ExecuteQueryReadingFunc(sql, delegate(IDataReader dataReader)
            {
                var id = dataReader["Instance_ID"].ToInvariantString();
                // The identifier is built from the table name and the raw Instance_ID text before
                // any parsing, so errors for unparsable rows still have an identifier to attach
                // to.
                var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid(new string[2]
                {
                    "t_diagramlinks",
                    id
                }));

                var metaInfo = intermediateObjectBuilder.MetaInfo;
                metaInfo.SetEaTable(EaTable.t_diagramlinks);
                intermediateObjectBuilder.SetStringValue("t_diagramlinks.Instance_ID", dataReader);
                intermediateObjectBuilder.SetStringValue("t_diagramlinks.DiagramID", dataReader);
                intermediateObjectBuilder.SetStringValue("t_diagramlinks.ConnectorID", dataReader);
                intermediateObjectBuilder.SetStringValue("t_diagramlinks.Geometry", dataReader);
                string diagramIdText = dataReader["DiagramID"].ToInvariantString();
                string connectorIdText = dataReader["ConnectorID"].ToInvariantString();
                // A parse failure records an error and returns from the delegate for this row
                // only: no entry or model object is added, and the duplicate-tracking values stay
                // as they were.
                if (!int.TryParse(id, out var instanceId))
                {
                    reader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Instance_ID", id, typeof(int), Category.ParsingError));
                    return;
                }

                if (!int.TryParse(diagramIdText, out var diagramId))
                {
                    reader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("DiagramID", diagramIdText, typeof(int), Category.ParsingError));
                    return;
                }

                if (!int.TryParse(connectorIdText, out var connectorId))
                {
                    reader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ConnectorID", connectorIdText, typeof(int), Category.ParsingError));
                    return;
                }

                // Duplicates are found only between consecutive rows of the same diagram. Rows
                // (5,9),(5,9) flag the second row, while (5,9),(6,9),(5,9) flag nothing, because
                // the change to diagram 6 resets the previous connector to -1.
                if (diagramId != previousDiagramId)
                {
                    previousDiagramId = diagramId;
                    previousConnectorId = -1;
                }

                if (previousConnectorId == connectorId)
                {
                    // A duplicate is reported but still stored and added to the model.
                    reader.AddError(intermediateObjectBuilder.Identifier, new DuplicateDiagramLinkErrorInfo(diagramId, connectorId));
                }

                previousConnectorId = connectorId;
                metaInfo.CalculateEaType();
                var diagramLinkEntry = new DiagramLinkTableEntry(intermediateObjectBuilder.Identifier, instanceId, diagramId, connectorId);
                // Instance_ID must be unique, since Dictionary.Add throws on a repeated key.
                diagramLinks.Add(instanceId, diagramLinkEntry);
                reader.AddIntermediateObjectToModel(intermediateObjectBuilder.ToIntermediateObject());
            });
        }

        internal Identifier CreateDiagramLinkIdentifier(Identifier objectId, Identifier diagramId)
        {
            // The table name and the Ids of the connector and the diagram form the input, so the
            // result depends on the linked pair and not on the row's Instance_ID.
            return Identifier.Create(GuidGenerator.GetGuid("t_diagramlinks", objectId.Id, diagramId.Id));
        }
    }
}

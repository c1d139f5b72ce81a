/*
 * Reads the rows of the object-requires query into intermediate objects and later links each one
 * to the object it names. ReadAllTableEntries runs the query and turns every row into an
 * intermediate object that carries the row's columns as string properties. It also files an entry
 * in a dictionary placed on the TableCache, keyed by the integer parsed from the row's
 * AdditionalEaDbFields.EaGuid column. ResolveIdToGuidReferencesUsingCache runs afterwards, once
 * the cache's ObjectTableEntries are filled, and adds a "required-by" reference from each entry to
 * the matching object. When the ID is unset or unknown, it records an error and points the
 * reference at a LostAndFound surrogate instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectRequiresTableReader : EATableReader
    {
        #region Properties

        private ISqlFactory _sqlFactory;

        /// <summary>
        /// Supplies the SQL text and runs it, and provides the connection whose DataSource is
        /// attached to resolution errors.
        /// </summary>
        public ISqlFactory SqlFactory
        {
            get { return _sqlFactory; }
            set { _sqlFactory = value; }
        }

        public ObjectRequiresTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        #endregion

        #region Functions

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionary is stored on the cache before it is filled, so the cache holds the
            // same instance the row callback adds to; the resolve step throws if this assignment
            // never happened.
            var curCacheEntry = new Dictionary<int, IList<ObjectRequiresTableEntry>>();
            tableCache.ObjectRequiresTableEntries = curCacheEntry;
            // No connector ID is passed here, so the full, unfiltered statement is used.
            ReadAllTableEntries(curCacheEntry, reader);
        }

        private void ReadAllTableEntries(Dictionary<int, IList<ObjectRequiresTableEntry>> objectRequiresTableEntries, EaDbReaderBase reader, String connectorId = null)
        {
            // The flag asks the factory for the unfiltered form only when no connector ID was
            // given.
            var sqlQuery = SqlFactory.ProvideSqlStatement(SqlStatements.ObjectRequiresTableReader, String.IsNullOrEmpty(connectorId));

            if (!String.IsNullOrEmpty(connectorId))
            {
                // Parsing before concatenating keeps anything but a number out of the SQL text:
                // "42" appends " AND ID = 42", while "4x" throws ArgumentException.
                if (!Int32.TryParse(connectorId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var filterId))
                    throw new ArgumentException("The filter id must be numeric.", nameof(connectorId));

                sqlQuery += " AND ID = " + filterId.ToString(CultureInfo.InvariantCulture);
            }

            SqlFactory.ExecuteQueryReadingFunc(
                sqlQuery,
                ReadIntermediateObject);

            // Called once per result row; rows whose required ID is not an integer are reported
            // and dropped.
            void ReadIntermediateObject(IDataReader dataReader)
            {
                var id = dataReader[EaDbFields.EaObject.EaGuid].ToInvariantString();
                var supplierGuid = dataReader.Column(EaDbFields.EaConnector.SupplierGuid);
                var requiredConnectorId = dataReader[AdditionalEaDbFields.EaGuid].ToInvariantString();
                var clientGuid = dataReader.Column(EaDbFields.EaConnector.ClientGuid);
                var name = dataReader[EaDbFields.EaObject.Name].ToInvariantString();
                var objectType = dataReader[EaDbFields.EaConnector.ObjectType].ToInvariantString();
                var connectorOrder = dataReader.Column("ConnectorOrder");
                var status = dataReader[EaDbFields.EaObjectRequire.Status].ToInvariantString();
                var notes = dataReader.Column(EaDbFields.EaObjectRequire.Notes);
                var priority = dataReader.Column(EaDbFields.EaObjectRequire.Priority);

                // The identifier is derived from the row's own guid together with both
                // connector-end guids, rather than taken from a single column.
                var objectRequireGuid = GuidGenerator.GetGuid(new[] { id, clientGuid, supplierGuid });

                var objectRequiresIo = new IntermediateObjectBuilder((Identifier)objectRequireGuid);

                MetaInfoBuilderExtensions.AddOrUpdateErrorTag(objectRequiresIo.MetaInfo, EaTable.t_objectrequires);

                // ReSharper disable once UseObjectOrCollectionInitializer
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaConnector.ClientGuid, CSharpPrimitiveDatatypeNames.String, clientGuid);
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaObject.Name, CSharpPrimitiveDatatypeNames.String, name);
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaConnector.ObjectType, CSharpPrimitiveDatatypeNames.String, objectType);
                objectRequiresIo.AddOrUpdateProperty("ConnectorOrder", CSharpPrimitiveDatatypeNames.String, connectorOrder);
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaObjectRequire.Status, CSharpPrimitiveDatatypeNames.String, status);
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaObjectRequire.Notes, CSharpPrimitiveDatatypeNames.String, notes);
                objectRequiresIo.AddOrUpdateProperty(EaDbFields.EaObjectRequire.Priority, CSharpPrimitiveDatatypeNames.String, priority);
                objectRequiresIo.AddOrUpdatePropertyFromField(EaDbFields.EaObjectRequire.LastUpdate, dataReader);

                // The properties are already set at this point, but on failure the object is
                // neither cached nor handed to the reader, and the error is recorded under its
                // identifier.
                if (!Int32.TryParse(requiredConnectorId, out var requiredFakeEAId))
                {
                    reader.AddError(objectRequiresIo.Identifier, new UnexpectedTypeReadErrorInfo(AdditionalEaDbFields.EaGuid, requiredConnectorId,
                        typeof(Int32), Category.BrokenIntermediateObject));
                    return;
                }

                objectRequiresIo.MetaInfo.AddOrUpdateInfoTag(MetaInfoTags.EaSubType, MetaInfoTags.ObjectRequirement);

                var readEntry = new ObjectRequiresTableEntry(objectRequiresIo.Identifier) { EaObjectId = requiredFakeEAId };

                // Several rows can name the same ID, so entries are grouped in a list per ID; for
                // example, two rows that both name 17 give one key holding two entries.
                if (objectRequiresTableEntries.TryGetValue(requiredFakeEAId, out var entries))
                {
                    entries.Add(readEntry);
                }
                else
                {
                    entries = new List<ObjectRequiresTableEntry>();
                    entries.Add(readEntry);
                    objectRequiresTableEntries.Add(requiredFakeEAId, entries);
                }

                // Added last, so only rows that passed the integer check reach the reader.
                reader.AddIntermediateObject(objectRequiresIo.ToIntermediateObject());
            }
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // A null dictionary means ReadAllTableEntries has not run on this cache.
            if (tableCache.ObjectRequiresTableEntries == null)
                throw new ArgumentException("Ensure that Table t_object is being read before t_connector!");

            // we resolve all t_objectrequires entries to their respective guid
            foreach (var entriesForFakeEAID in tableCache.ObjectRequiresTableEntries.Values)
            {
                foreach (var readEntry in entriesForFakeEAID)
                {
                    // Broken entries still get a reference, which is aimed at the surrogate
                    // element.
                    var interfaceConnectorId = GetConnectorIdentifier(tableCache, reader, readEntry);

                    if (interfaceConnectorId != null)
                    {
                        reader.AddReference(new IntermediateReference(readEntry.Identifier, 
                            interfaceConnectorId, "required-by"));
                    }
                }
            }
        }

        private Identifier GetConnectorIdentifier(TableCache tableCache, EaDbReaderBase reader, ObjectRequiresTableEntry readEntry)
        {
            // 0 and -1 are treated as "no reference set" and reported as such; any other value is
            // looked up in the object table cache, so 17 resolves to that object's identifier if
            // it is cached, and otherwise a missing-reference error naming 17 is recorded.
            if (readEntry.EaObjectId != 0 && readEntry.EaObjectId != -1)
            {
                if (tableCache.ObjectTableEntries.TryGetValue(readEntry.EaObjectId, out ObjectTableEntry interfaceConnectorEntry))
                {
                    return interfaceConnectorEntry.Identifier;
                }
                else
                {
                    reader.AddError(readEntry.Identifier, new MissingReferenceErrorInfo(Category.BrokenIntermediateObject, 
                        "Required Interface has a missing reference.", 
                        readEntry.EaObjectId.ToInvariantString()), 
                        SqlFactory.DbConnection.DataSource, 
                        EaTable.t_objectrequires.ToInvariantString());

                    // Returning the surrogate instead of null means the caller still adds a
                    // reference for this entry.
                    return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
                }
            }
            else
            {
                reader.AddError(readEntry.Identifier, new ReferenceNotSetErrorInfo(Category.BrokenIntermediateObject,
                        "Required Interface has a missing reference.",
                        "Required Interface without referenced Connector found.",
                        ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource,
                        EaTable.t_objectrequires.ToInvariantString());

                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
            }
        }

        #endregion

    }
}

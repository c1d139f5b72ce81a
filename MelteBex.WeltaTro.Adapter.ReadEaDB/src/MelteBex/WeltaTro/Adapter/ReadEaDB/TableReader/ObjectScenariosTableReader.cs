/*
 * Reads the object-scenario rows into intermediate objects and later links each scenario to the
 * object that owns it. ReadAllTableEntries runs the scenario query and builds one intermediate
 * object per row, identified by the row's guid, with the scenario columns copied into it. It also
 * files an entry under the owning object's integer ID in a dictionary placed on the TableCache.
 * ResolveIdToGuidReferencesUsingCache runs afterwards against the cache's ObjectTableEntries and
 * adds an ObjectScenarioOwner reference from each scenario to its owner. When the owner ID is
 * unset or not cached, it records an error and falls back to a LostAndFound surrogate.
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
    public sealed class ObjectScenariosTableReader : EATableReader
    {
        #region Properties

        private ISqlFactory _sqlFactory;

        /// <summary>
        /// Provides the query text and executes it, and supplies the DataSource reported with
        /// resolution errors.
        /// </summary>
        public ISqlFactory SqlFactory
        {
            get { return _sqlFactory; }
            set { _sqlFactory = value; }
        }

        public ObjectScenariosTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var curCacheEntry = new Dictionary<int, IList<ObjectScenariosTableEntry>>();
            // Assigned before reading so that the cache and the row callback share one dictionary;
            // ResolveIdToGuidReferencesUsingCache throws if this never ran.
            tableCache.ObjectScenariosTableEntries = curCacheEntry;
            // No object ID is passed, so the unfiltered statement is requested.
            ReadAllTableEntries(curCacheEntry, reader);
        }
        private void ReadAllTableEntries(Dictionary<int, IList<ObjectScenariosTableEntry>> objectScenariosTableEntries, EaDbReaderBase reader, String objectId = null)
        {
            var sqlQuery = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectscenarios, String.IsNullOrEmpty(objectId));

            if (!String.IsNullOrEmpty(objectId))
            {
                if (!Int32.TryParse(objectId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var filterId))
                    throw new ArgumentException("The filter id must be numeric.", nameof(objectId));

                // The filter is parsed to an integer first, so only a number reaches the SQL: "8"
                // adds " WHERE Object_ID = 8", and "abc" throws ArgumentException.
                sqlQuery += " WHERE Object_ID = " + filterId.ToString(CultureInfo.InvariantCulture);
            }

            SqlFactory.ExecuteQueryReadingFunc(
            sqlQuery,
            ReadIntermediateObject);

            // Invoked for each row of the result, and it is the only place entries are added to
            // the dictionary.
            void ReadIntermediateObject(IDataReader dataReader)
            {
                var eaObjectId = dataReader[EaDbFields.EaObjectScenario.EaObjectId].ToInvariantString();
                var scenarioGuid = dataReader[EaDbFields.EaObjectScenario.EaGuid].ToInvariantString();

                // Unlike the requirements reader, this reader takes the identifier as is from the
                // scenario's own guid column.
                var taggedValueIO = new IntermediateObjectBuilder((Identifier)scenarioGuid);

                var metaInfoBuilder = taggedValueIO.MetaInfo;

                metaInfoBuilder.AddOrUpdateErrorTag(EaTable.t_objectscenarios);
                metaInfoBuilder.AddOrUpdateInfoTag(MetaInfoTags.EaType, AllEaTypes.ObjectScenario.ToInvariantString());

                taggedValueIO.AddOrUpdatePropertyFromField(EaDbFields.EaObjectScenario.Scenario, dataReader);
                taggedValueIO.AddOrUpdatePropertyFromField(EaDbFields.EaObjectScenario.ScenarioType, dataReader);
                taggedValueIO.AddOrUpdatePropertyFromField(EaDbFields.EaObjectScenario.EValue, dataReader);
                taggedValueIO.AddOrUpdatePropertyFromField(EaDbFields.EaObjectScenario.Notes, dataReader);
                taggedValueIO.AddOrUpdatePropertyFromField(EaDbFields.EaObjectScenario.XmlContent, dataReader);
                // The owner ID is kept as a string property even when it later fails to parse.
                taggedValueIO.AddOrUpdateStringProperty(EaDbFields.EaObjectScenario.EaObjectId, eaObjectId);

                // A non-integer owner ID is reported and the row is dropped before it is cached or
                // given to the reader.
                if (!Int32.TryParse(eaObjectId, out var info))
                {
                    reader.AddError(taggedValueIO.Identifier, new UnexpectedTypeReadErrorInfo(EaDbFields.EaObjectScenario.EaObjectId, eaObjectId,
                        typeof(Int32), Category.BrokenIntermediateObject));
                    return;
                }

                var readEntry = new ObjectScenariosTableEntry(taggedValueIO.Identifier) { EaObjectId = info };

                // Scenarios are grouped per owner, so an object with three scenarios has one key
                // holding three entries.
                if (objectScenariosTableEntries.TryGetValue(info, out var entries))
                {
                    entries.Add(readEntry);
                }
                else
                {
                    entries = new List<ObjectScenariosTableEntry>();
                    entries.Add(readEntry);
                    objectScenariosTableEntries.Add(info, entries);
                }

                // Only rows with a numeric owner ID get this far, so every object handed over has
                // a cache entry.
                reader.AddIntermediateObject(taggedValueIO.ToIntermediateObject());
            }
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // A null dictionary means ReadAllTableEntries has not been called for this cache.
            if (tableCache.ObjectScenariosTableEntries == null)
                throw new ArgumentException("Ensure that Table t_object is being read first!");

            // we resolve all t_objectscenario entries to their respective guid
            foreach (var objectScenariosTableEntry in tableCache.ObjectScenariosTableEntries.Values)
            {
                foreach (var readEntry in objectScenariosTableEntry)
                {
                    // Failed lookups return the surrogate rather than null, so every cached
                    // scenario gets an owner reference.
                    var umlObjectId = GetObjectIdentifier(tableCache, reader, readEntry);

                    if (umlObjectId != null)
                    {
                        reader.AddReference(new IntermediateReference(readEntry.Identifier, umlObjectId,
                            EaDbReferenceNames.ObjectScenarioOwner));
                    }
                }
            }
        }

        private Identifier GetObjectIdentifier(TableCache tableCache, EaDbReaderBase reader, ObjectScenariosTableEntry readEntry)
        {
            // 0 and -1 mean no owner is set and produce a not-set error; any other ID must exist
            // in ObjectTableEntries, and otherwise a missing-reference error carrying that ID, for
            // example 8, is recorded.
            if (readEntry.EaObjectId != 0 && readEntry.EaObjectId != -1)
            {
                if (tableCache.ObjectTableEntries.TryGetValue(readEntry.EaObjectId, out ObjectTableEntry umlObjectEntry))
                {
                    return umlObjectEntry.Identifier;
                }
                else
                {
                    // Unlike the requirements reader, these errors are labelled with the t_object
                    // table name.
                    reader.AddError(readEntry.Identifier, new MissingReferenceErrorInfo(Category.BrokenIntermediateObject,
                        "Object within PropertyScenario has a missing reference.",
                        readEntry.EaObjectId.ToInvariantString()),
                        SqlFactory.DbConnection.DataSource,
                        EaTable.t_object.ToInvariantString());

                    return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
                }
            }
            else
            {
                reader.AddError(readEntry.Identifier, new ReferenceNotSetErrorInfo(Category.BrokenIntermediateObject,
                        "Object within PropertyScenario has a missing reference.",
                        "Object within PropertyScenario without referenced Object found.",
                        ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource,
                        EaTable.t_object.ToInvariantString());

                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
            }
        }

        #endregion
    }
}

using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Extentions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Controller.AdapterCallback;
#endif
using MelteBex.WeltaTro.ErrorHandling;

// ReSharper disable RawStringCanBeSimplified

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reads the scenario-type table, caching entries by their raw ea_guid. Each cached entry is
    /// later linked to the reference-data root.
    /// </summary>
    public sealed class ScenarioTypesTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public ScenarioTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// The cache is published only after the query completes.
        /// ResolveIdToGuidReferencesUsingCache depends on it being set.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var dict = new Dictionary<string, ScenarioTypeTableEntry>();
            ReadSpecificTableEntry(dict, reader);
            tableCache.ScenarioTypesCache = dict;
        }

        /// <summary>
        /// An empty or null scenarioTypeNeo reads all rows. A value limits the query to the
        /// matching ea_guid.
        /// </summary>
        private void ReadSpecificTableEntry(Dictionary<string, ScenarioTypeTableEntry> scenarioTypesDict, EaDbReaderBase reader, string scenarioTypeNeo = null)
        {
            string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_scenariotypes, string.IsNullOrEmpty(scenarioTypeNeo));
            if (!string.IsNullOrEmpty(scenarioTypeNeo))
            {
                sql += " WHERE ea_guid = " + scenarioTypeNeo.Replace("'", "''");
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader1 =>
            {
                var objIdentifier = reader1["ea_guid"].ToInvariantString();
                var metaName = reader1["title"].ToInvariantString();
                // The owner and scope values are copied as plain attributes. No reference to the
                // owner is created here.
                var ownerGuid = reader1["owner"].ToInvariantString();
                var metaScope = reader1["scope"].ToInvariantString();

                // This uses NormalizeGuid, while the other readers use NormalizeGuidKey, so
                // identifiers built here follow that method's rules.
                var objBuider = new IntermediateObjectBuilder(Identifier.Create(EaGuidExtensions.NormalizeGuid(objIdentifier)));
                var metaInfo = objBuider.MetaInfo;
                metaInfo.AddSourceName(EaTable.t_scenariotypes);
                objBuider.Put("ea_guid", objIdentifier);
                objBuider.Put("owner", ownerGuid);
                objBuider.Put("scope", metaScope);
                objBuider.Put("title", metaName);

                metaInfo.AddOrUpdateInfoTag(MetaInformationAddOn.Source_ID, AllEaTypes.ReferenceData.ToInvariantString());

                var objectTypeTableEntry = new ScenarioTypeTableEntry(objBuider.Identifier);

                // Duplicate detection compares the raw ea_guid text, so guids differing only in
                // case or format are not treated as duplicates here.
                if (scenarioTypesDict.ContainsKey(objIdentifier))
                {
                    reader.AddError(objBuider.Identifier, new DuplicateGuidErrorInfo("t_scenariotypes", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                    return;
                }

                scenarioTypesDict.Add(objIdentifier, objectTypeTableEntry);
                reader.AddObject(objBuider.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // Throws if the read step was skipped. It emits exactly one "Must Have" reference to
            // the root for each distinct cached entry.
            var objIdTableEntryTranslationTable = tableCache.ScenarioTypesCache ?? throw new ArgumentException("Scenario types cache has not been filled.");
            var rootId = ReferenceData.Instance.Root;
            var scenarioTypeEntries = objIdTableEntryTranslationTable.Values;
            using (var enumerator = scenarioTypeEntries.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var scenarioTypeEntry = enumerator.Current;
                    reader.AddReference(new IntermediateReference(scenarioTypeEntry.Identifier, rootId, "Must Have"));

                }
            }
        }
    }
}

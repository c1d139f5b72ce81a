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
    /// Reads the status-type table. Status rows carry no guid, so identifiers are generated from
    /// the status text.
    /// </summary>
    public sealed class StatusTypesTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public StatusTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// The cache must be filled here before ResolveIdToGuidReferencesUsingCache runs, or that
        /// method throws.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var dict = new Dictionary<string, StatusTypesTableEntry>();
            ReadSpecificTableEntry(dict, reader);
            tableCache.StatusTypesCache = dict;
        }

        /// <summary>
        /// With no statusTypeNeo, all rows are read. Note that the filter column is ea_guid, even
        /// though the rows are keyed by status.
        /// </summary>
        private void ReadSpecificTableEntry(Dictionary<string, StatusTypesTableEntry> statusTypesDict, EaDbReaderBase reader, string statusTypeNeo = null)
        {
            var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_statustypes, string.IsNullOrEmpty(statusTypeNeo));
            if (!string.IsNullOrEmpty(statusTypeNeo))
            {
                sqlStatement += " WHERE ea_guid = " + statusTypeNeo.Replace("'", "''");
            }
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement, reader1 =>
            {
                var objIdentifier = reader1["status"].ToInvariantString();
                var description = reader1["description"].ToInvariantString();

                // The guid is generated case-insensitively from the status text plus the fixed
                // "Status" suffix, so statuses differing only in case map to one identifier.
                var guid = GuidGenerator.GetCaseInsensitiveGuid(new[] { objIdentifier, "Status" });
                var objBuider = new IntermediateObjectBuilder(Identifier.Create(guid));
                var metaInfo = objBuider.MetaInfo;
                metaInfo.AddSourceName(EaTable.t_statustypes);
                objBuider.Put("status", objIdentifier);
                objBuider.Put("description", description);
                metaInfo.AddOrUpdateInfoTag(MetaInformationAddOn.Source_ID, AllEaTypes.ReferenceData.ToInvariantString());

                var tableEntry = new StatusTypesTableEntry(objBuider.Identifier);

                // The dictionary key is the status text with its original case, so statuses that
                // differ only in case pass this check despite sharing an identifier.
                if (statusTypesDict.ContainsKey(objIdentifier))
                {
                    reader.AddError(objBuider.Identifier, new DuplicateGuidErrorInfo("t_statustypes", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                    return;
                }

                statusTypesDict.Add(objIdentifier, tableEntry);
                reader.AddObject(objBuider.ToIntermediateObject());
            });
        }

        /// <summary>
        /// Adds one "Has Status" reference from each cached status to the reference-data root. It
        /// throws if the cache was never filled.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var cache = tableCache.StatusTypesCache ?? throw new ArgumentException("Status types cache has not been filled.");
            var rootId = ReferenceData.Instance.Root;
            var allStatusTypes = cache.Values;
            using var enumerator = allStatusTypes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var statusType = enumerator.Current;
                reader.AddReference(new IntermediateReference(statusType.Identifier, rootId, "Has Status"));

            }
        }
    }
}

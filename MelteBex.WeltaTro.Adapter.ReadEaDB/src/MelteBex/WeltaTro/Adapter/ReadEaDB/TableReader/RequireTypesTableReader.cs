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
    /// Reads the requirement-type table into the model, caching entries by their raw ea_guid so
    /// that later resolution can link each one to the reference-data root.
    /// </summary>
    public sealed class RequireTypesTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public RequireTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// The cache is assigned only after the whole query has run, so a reader that fails
        /// part-way leaves RequireTypesCache unset.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var dict = new Dictionary<string, RequireTypesTableEntry>();
            ReadSpecificTableEntry(dict, reader);
            tableCache.RequireTypesCache = dict;
        }

        /// <summary>
        /// With no guid, every row is read. The guid parameter narrows the query to a single row,
        /// but this class only ever calls it without one.
        /// </summary>
        private void ReadSpecificTableEntry(Dictionary<string, RequireTypesTableEntry> requireTypesDict, EaDbReaderBase reader, string requireTypesGuid = null)
        {
            var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_requiretypes, string.IsNullOrEmpty(requireTypesGuid));
            if (!string.IsNullOrEmpty(requireTypesGuid))
            {
                sqlStatement += " WHERE ea_guid = " + requireTypesGuid.Replace("'", "''");
            }
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement, reader1 =>
            {
                var title = reader1["title"].ToInvariantString();
                var objIdentifier = reader1["ea_guid"].ToInvariantString();
                var requireTypeName = reader1["RequireTypeName"].ToInvariantString();
                var notes = reader1["notes"].ToInvariantString();
                // The identifier uses the normalized form of the guid, while the dictionary below
                // is keyed by the raw string. Two spellings of one guid would therefore get
                // separate dictionary entries.
                var objBuider = new IntermediateObjectBuilder(Identifier.Create(EaGuidExtensions.NormalizeGuidKey(objIdentifier)));
                var metaInfo = objBuider.MetaInfo;
                metaInfo.AddSourceName(EaTable.t_requiretypes);
                objBuider.Put("ea_guid", objIdentifier);
                objBuider.Put("notes", notes);
                objBuider.Put("RequireTypeName", requireTypeName);
                objBuider.Put("title", title);
                metaInfo.AddOrUpdateInfoTag(MetaInformationAddOn.Source_ID, AllEaTypes.ReferenceData.ToInvariantString());
                var tableEntry = new RequireTypesTableEntry(objBuider.Identifier);
                // The first row with a given ea_guid wins. Later duplicates are reported as errors
                // and are neither cached nor added as objects.
                if (requireTypesDict.ContainsKey(objIdentifier))
                {
                    reader.AddError(objBuider.Identifier, new DuplicateGuidErrorInfo("t_requiretypes", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                    return;
                }
                requireTypesDict.Add(objIdentifier, tableEntry);
                reader.AddObject(objBuider.ToIntermediateObject());
            });
        }

        /// <summary>
        /// Requires ReadAllTableEntries to have run first, or this throws. It adds one "Requires"
        /// reference per cached entry, so duplicates produce no extra references.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var cache = tableCache.RequireTypesCache ?? throw new ArgumentException("Require types cache has not been filled.");
            var rootId = ReferenceData.Instance.Root;
            var allRequireTypes = cache.Values;
            using var enumerator = allRequireTypes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var requireType = enumerator.Current;
                reader.AddReference(new IntermediateReference(requireType.Identifier, rootId, "Requires"));
            }
        }
    }
}

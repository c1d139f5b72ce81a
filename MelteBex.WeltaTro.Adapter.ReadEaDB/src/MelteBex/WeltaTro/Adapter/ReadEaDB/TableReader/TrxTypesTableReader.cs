/*
 * Loads t_trxtypes rows into intermediate objects in a first pass and links them to the shared
 * root in a second. ReadAllTableEntries installs a fresh dictionary as the cache's TrxTypesCache
 * before querying. Each row whose ID column parses as an int is stored there under that number.
 * Object identifiers are generated from the code column together with the table name, not from the
 * ID. ResolveIdToGuidReferencesUsingCache must run after the read pass, because it walks that
 * dictionary and throws while it is still null.
 */
using MelteBex.DataModels.EaDb;
using System.Collections.Generic;
using System.Data.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using static MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class TrxTypesTableReader : ITableReader
    {
        // t_trxtypes columns.
        private const string cSubject = "Description", cName = "TRX", RowkeyString = "TRX_ID";

        public TrxTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var item_cache = new Dictionary<int, TrxTypesItem>();
            // The cache is assigned before the query runs, so it is set, possibly empty, even when
            // no rows come back.
            tableCache.TrxTypesCache = item_cache;
            ReadAllSystemItems(item_cache, reader);
        }

        private void ReadAllSystemItems(Dictionary<int, TrxTypesItem> items, EaDbReaderBase reader, string systemName = null)
        {
            string sqlString = SqlFactory.ProvideSqlStatement(t_trxtypes, string.IsNullOrEmpty(systemName));
            if (!string.IsNullOrEmpty(systemName))
            {
                sqlString += "   WHERE type = '" + systemName.Replace("'", "''") + "'";
            }

            SqlFactory.ExecuteQueryReadingFunc(sqlString, dbReader =>
            {
                string idString = dbReader["ID"].ToInvariantString();
                string type = dbReader["ctype"].ToInvariantString();
                string subject = dbReader[cSubject].ToInvariantString();
                string name = dbReader[cName].ToInvariantString();
                string rowkey = dbReader[RowkeyString].ToInvariantString();
                string code = dbReader["code"].ToInvariantString();

                // The identifier depends only on the code value and the fixed table name, never on
                // the numeric ID column.
                var objectBuilder = new IntermediateObjectBuilder(GuidGenerator.GetGuid(code, "t_trxtypes"));

                MetaInfoBuilder metaInfo = objectBuilder.MetaInfo;
                metaInfo.SetEaTable(EaTable.t_trxtypes);

                objectBuilder.AddOrUpdateColumnTag("code", code);
                objectBuilder.AddOrUpdateColumnTag(cSubject, subject);
                objectBuilder.AddOrUpdateColumnTag(cName, name);
                objectBuilder.AddOrUpdateColumnTag(RowkeyString, rowkey);
                objectBuilder.AddOrUpdateColumnTag("ctype", type);

                metaInfo.AddOrUpdateInfoTag("ea_table", AllEaTypes.usys_system.ToInvariantString());

                var item = new TrxTypesItem(objectBuilder.Identifier);

                // A row whose ID is not an int, e.g. "12a", is reported as a blocking parse error
                // and skipped. It reaches neither the dictionary nor the reader, although its
                // builder was already filled.
                if (!int.TryParse(idString, out int id))
                {
                    reader.AddError(objectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ID", idString, typeof(int), Category.BusinessLogicBlockingParsing));
                    return;
                }

                // Dictionary.Add throws when two rows parse to the same ID, e.g. two rows with ID
                // 5, and nothing here catches that exception.
                items.Add(id, item);
                reader.TryAddObject(objectBuilder.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            Dictionary<int, TrxTypesItem> items = tableCache.TrxTypesCache;

            if (items == null)
            {
                throw new System.ArgumentException("Object cache should be already set.");
            }

            string root_identifier = ReferenceData.Instance.Root;

            // Each cached item gets one reference from its identifier to the root, and rows
            // skipped during reading get none.
            using (var iter = items.Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var trxType = iter.Current;
                    reader.AddReference(new IntermediateReference(trxType.Identifier, root_identifier, "UsysTableReader"));
                }
            }
        }
    }
}

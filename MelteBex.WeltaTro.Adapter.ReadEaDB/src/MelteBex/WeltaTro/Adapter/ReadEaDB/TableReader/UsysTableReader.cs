/*
 * Collapses the usys_system table, a list of Property/Value rows, into one intermediate object
 * with a generated identifier, and each property becomes a tag on it. The rows are gathered first,
 * then the single object is built, added to the reader and linked to the shared root. The resolve
 * pass does not touch this object. It walks the cache's BehavioralFeatureCache instead and throws
 * if that cache is null.
 */
using MelteBex.DataModels.EaDb;
using System.Collections.Generic;
using System.Data.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ErrorHandling;
using static MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class UsysTableReader : ITableReader
    {
        /// <summary>
        /// cType is an info-tag key for the calculated EA type, not a column of this table.
        /// </summary>
        private const string cType = MetaInfoTag.CalculatedEaType;

        public UsysTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
            => ReadAllSystemItems(reader);

        private void ReadAllSystemItems(EaDbReaderBase reader, string systemName = null)
        {
            string sqlString = SqlFactory.ProvideSqlStatement(usys_system, string.IsNullOrEmpty(systemName));

            if (!string.IsNullOrEmpty(systemName))
            {
                sqlString += "   WHERE Product = '" + systemName.Replace("'", "''") + "'";
            }
            
            // Collecting first lets the object be built once after the query ends. Indexer
            // assignment means a repeated Property, e.g. rows A=1 then A=2, leaves A=2.
            var settings = new Dictionary<string, string>();
            SqlFactory.ExecuteQueryReadingFunc(sqlString, dbReader =>
            {
                string key = dbReader["Property"].ToInvariantString();
                string value = dbReader["Value"].ToInvariantString();
                
                settings[key] = value;
            });

            // The identifier comes from the fixed string alone, not from any row, and the object
            // is created even when the query returns no rows.
            var id = GuidGenerator.GetGuid("usys_system");
            var objectBuilder = new IntermediateObjectBuilder(id);
            var metaInfo = objectBuilder.MetaInfo;
            
            metaInfo.SetEaTable(EaTable.usys_system);
            metaInfo.AddOrUpdateInfoTag(cType, AllEaTypes.usys_system.ToInvariantString());

            foreach (var entry in settings)
            {
                // Properties are stored with AddOrUpdateTag, not as column tags the way the other
                // readers store their columns.
                objectBuilder.AddOrUpdateTag(entry.Key, entry.Value);
            }
            
            reader.TryAddObject(objectBuilder.ToIntermediateObject());
            reader.AddReference(new IntermediateReference(id, ReferenceData.Instance.Root, "UsysTableReader.ReadAllSystemItems"));
        }
        
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            Dictionary<string, CertainProperty> items = tableCache.BehavioralFeatureCache;

            if (items == null)
            {
                throw new System.ArgumentException("Object cache should be already set.");
            }

            string root_identifier = ReferenceData.Instance.Root;

            // Each behavioral feature in the cache gets one reference from its identifier to the
            // root.
            using (var iter = items.Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var behavioralFeature = iter.Current;
                    reader.AddReference(new IntermediateReference(behavioralFeature.Identifier, root_identifier, "UsysTableReader"));
                }
            }
        }
    }
}

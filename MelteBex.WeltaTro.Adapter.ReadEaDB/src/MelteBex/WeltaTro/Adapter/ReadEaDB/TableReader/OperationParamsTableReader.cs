/*
 * Loads every row of the operation parameters table into the shared cache, then turns the stored
 * numeric keys into references between identifiers. ReadAllTableEntries must run first: it runs
 * one query, builds an intermediate object per row, offers it to the reader and caches an
 * OperationParamsEntry for each row the reader accepts. ResolveIdToGuidReferencesUsingCache then
 * looks up each cached entry's ClassifierId among the cached operations and its TypeId among the
 * cached types. It adds a reference or an error to the reader for each. It needs the operation and
 * type maps to already be in the cache.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reads rows of the operation parameters table into the shared cache, then links each
    /// parameter to its operation through OperationID and to its type through Classifier.
    /// </summary>
    public sealed class OperationParamsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// TableName and SqlFactory, used later for the query and in error reports, are inherited
        /// from the base, which gets them here.
        /// </summary>
        internal OperationParamsTableReader(SqlFactory.ISqlFactory sqlFactory) : base(EaTable.t_operationparams.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// Both maps are stored on the cache only after the whole query has run, so an exception
        /// while reading leaves the cache's previous maps in place.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var nativeType2GuidMapping = new Dictionary<Identifier, int>();
            var id2OperationParamsEntryMap = new Dictionary<int, OperationParamsEntry>();

            // Whatever the private parameter names say, the first dictionary gets entries keyed by
            // a running row count and the second maps each identifier back to that count.
            ReadAllTableEntries(id2OperationParamsEntryMap, nativeType2GuidMapping, reader);

            tableCache.NativeType2GuidMapping = nativeType2GuidMapping;
            tableCache.Id2OperationParamsEntryMap = id2OperationParamsEntryMap;
        }

        /// <summary>
        /// Any missing map throws before a single reference or error is added.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var id2OperationParamsEntryMap = tableCache.Id2OperationParamsEntryMap;
            if (id2OperationParamsEntryMap == null)
                throw new System.ArgumentException(@"Table cache does not contain required information. Read table 'Operation' first");

            var id2OperationEntryMap = tableCache.Id2OperationEntryMap;
            if (id2OperationEntryMap == null)
                throw new System.ArgumentException(@"Table cache does not contain required information. Read table 'Operation' first");

            var id2TypeMap = tableCache.Id2TypeMap;
            if (id2TypeMap == null)
                throw new System.ArgumentException(@"Table cache does not contain required information. Read table 't_type' first");

            // Each entry always gets exactly one classifier outcome (a reference, a missing-key
            // error or a not-set error) and at most one type outcome.
            foreach (var operationParamsEntry in id2OperationParamsEntryMap.Values)
            {
                // Both 0 and -1 mean unset; any other value, say 42, is looked up as a key among
                // the cached operations.
                if (operationParamsEntry.ClassifierId != 0 && operationParamsEntry.ClassifierId != -1)
                {
                    if (id2OperationEntryMap.TryGetValue(operationParamsEntry.ClassifierId, out OperationEntry classifierEntry))
                    {
                        reader.AddReference(new IntermediateReference(operationParamsEntry.Identifier, classifierEntry.Identifier, t_operationparams.Classifier_id.ToInvariantString()));
                    }
                    else
                    {
                        // The raw key text, the data source and the table name go into the error
                        // so the unmatched row can be traced.
                        reader.AddError(operationParamsEntry.Identifier, new MissingReferenceErrorInfo(Category.IntermediateReference, t_operationparams.Classifier_id.ToInvariantString(), operationParamsEntry.ClassifierId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    // Unlike the type check below, an unset classifier is always reported as an
                    // error.
                    reader.AddError(operationParamsEntry.Identifier, new ReferenceNotSetErrorInfo(Category.IntermediateReference, t_operationparams.Classifier_id.ToInvariantString(), "Operation", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                // An unset type is not an error here. The typeId of -1 stored for an empty
                // Classifier column lands in this branch and is skipped silently.
                if (operationParamsEntry.TypeId != 0 && operationParamsEntry.TypeId != -1)
                {
                    if (id2TypeMap.TryGetValue(operationParamsEntry.TypeId, out var typeEntry))
                        reader.AddReference(new IntermediateReference(operationParamsEntry.Identifier, typeEntry.Identifier, t_operationparams.Type.ToInvariantString()));
                    else
                        reader.AddError(operationParamsEntry.Identifier, new MissingReferenceErrorInfo(Category.IntermediateType, t_operationparams.Type.ToInvariantString(), operationParamsEntry.TypeId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                }
            }
        }

        private void ReadAllTableEntries(IDictionary<int, OperationParamsEntry> nativeType2GuidMapping, IDictionary<Identifier, int> guid2NativeTypeMapping,
            EaDbReaderBase reader, string sqlRestriction = null)
        {
            // The flag tells the factory whether no restriction was given.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationparams, string.IsNullOrEmpty(sqlRestriction));
            if (!(string.IsNullOrEmpty(sqlRestriction)))
                sql += @" WHERE" + sqlRestriction;
            var recordcount = 0;

            // The lambda runs once per row, and recordcount, captured from outside, keeps counting
            // across all of those calls.
            SqlFactory.ExecuteQueryReadingFunc(sql,
                record =>
                {
                    var pdataref = record["Name"].ToInvariantString();
                    var kindref = record["Kind"].ToInvariantString();
                    // The row's MetaInfoId column supplies the object's identifier.
                    var intermediateObject = new IntermediateObjectBuilder(record[WeltaTroColumns.MetaInfoId].ToInvariantString());
                    var classifieridref = record["Classifier"].ToInvariantString();
                    var typeidref = record["Type"].ToInvariantString();

                    intermediateObject.AddOrUpdateInfoTag("Name", pdataref);

                    intermediateObject.AddOrUpdateInfoTag("Classifier", classifieridref);

                    intermediateObject.AddOrUpdateInfoTag("Type", typeidref);

                    if (kindref != null)
                        intermediateObject.AddOrUpdateInfoTag("Kind", kindref);

                    var metaInfoBuilder = intermediateObject.MetaInfo;
                    metaInfoBuilder.SetSqlEaTable(EaTable.t_operationparams);

                    // The Classifier text is parsed again for extended properties, and each
                    // returned pair becomes an info tag.
                    foreach (var kvp in IntermediateStringExtension.ProcessExtendedProperties(record["Classifier"].ToInvariantString(), "Classifier", false))
                        intermediateObject.AddOrUpdateInfoTag(kvp.Item1, kvp.Item2);

                    var idrecord = record["OperationID"].ToInvariantString();
                    // A non-numeric OperationID drops the row. It is never offered to the reader
                    // and never cached.
                    if (!int.TryParse(idrecord, out var id))
                    {
                        reader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("OperationID", idrecord, typeof(int), Category.IntermediateReference));
                        return;
                    }

                    // Stays -1 when Classifier is empty. A non-numeric Classifier is reported, but
                    // the row is still kept. Because TryParse then writes 0 to typeId, the resolve
                    // step treats it as unset.
                    var typeId = -1;
                    if (!string.IsNullOrEmpty(classifieridref) && !int.TryParse(classifieridref, out typeId))
                    {
                        reader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("Classifier", classifieridref, typeof(int), Category.IntermediateType));
                    }

                    // Runs once the table and all tags are set, just before the object is built
                    // from the builder.
                    metaInfoBuilder.CalculateEaType();

                    var operationParamsEntry = new OperationParamsEntry(intermediateObject.Identifier, id, typeId);

                    // Only accepted rows take a key. With rows A, B and C, where B has a
                    // non-numeric OperationID, A gets 0 and C gets 1, and both maps use those same
                    // numbers.
                    if (reader.TryAddEntry(intermediateObject.ToIntermediateObject()))
                    {
                        nativeType2GuidMapping.Add(recordcount, operationParamsEntry);
                        guid2NativeTypeMapping.Add(intermediateObject.Identifier, recordcount);

                        recordcount = recordcount + 1;
                    }
                    else
                    {
                        // A rejected row is reported but never cached, and recordcount stays
                        // unchanged, so keys remain gapless.
                        reader.AddError(intermediateObject.Identifier, new DuplicateGuidErrorInfo(TableName, ErrorCode.DuplicateGuid));
                    }
                });

        }
    }
}

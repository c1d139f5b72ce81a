/*
 * Reads the t_genoptions rows through the SQL factory in two passes over a shared table cache.
 * ReadAllTableEntries puts a fresh dictionary into the cache, then turns each row into an
 * intermediate object whose key combines genoptionid and classtype, and records it in that
 * dictionary. ResolveIdToGuidReferencesUsingCache later walks the same dictionary to link each
 * entry to the model root, so it must run after reading on the same cache.
 */
using System;
using System.Collections.Generic;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reader for the t_genoptions table.
    /// </summary>
    public sealed class GenOptTableReader : ITableReader
    {
        public GenOptTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionary is placed in the cache before the query runs, so the cache holds the
            // very instance the row callback fills and the resolve step later reads.
            var genOpts = new Dictionary<string, GenOptEntry>();
            tableCache.GenOptEntries = genOpts;
            ReadLinkedTableEntries(genOpts, reader);
        }

        /// <summary>
        /// Read all entries from the t_genoptions table and submit each to the reader.
        /// <para>
        /// If the genOpt parameter is specified, it is appended to the statement.
        /// </para>
        /// </summary>
        /// <param name="gens">The gen option table entries to be written to.</param>
        /// <param name="reader">The reader, which the information is submitted to.</param>
        /// <param name="genOpt">The value appended to the statement.</param>
        private void ReadLinkedTableEntries(Dictionary<string, GenOptEntry> gens, EaDbReaderBase reader, string? genOpt = null)
        {
            // The flag is true only when no suffix is given; ReadAllTableEntries never passes one,
            // so the plain statement is used there.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_genopt, string.IsNullOrEmpty(genOpt));
            if (!string.IsNullOrEmpty(genOpt))
            {
                // The suffix is appended verbatim after a single space.
                sql = $"{sql} {genOpt}";
            }

            SqlFactory.ExecuteQueryReadingFunc(
                sql,
                r =>
                {
                    var id = r["genoptionid"].ToInvariantString();
                    var classType = r["classtype"].ToInvariantString();
                    // Rows with the same genoptionid but a different classtype get different keys,
                    // and so different guids and separate entries.
                    var key = EaKeyHelper.CombineKey(id, classType);
                    var guid = EaKeyHelper.GetGuidForKey(key);
                    var model = new IntermediateObjectBuilder(guid);
                    var metaInfo = model.MetaInfo;
                    metaInfo.AddTableInfoTag(EaTable.t_genopt);
                    // The stored genoptionid property holds the combined key, not the raw id read
                    // from the row.
                    model.AddOrUpdateProperty("genoptionid", key);
                    model.AddOrUpdateProperty("classtype", classType);
                    metaInfo.AddOrUpdateInfoTag("eaType", AllEaTypes.Other.ToInvariantString());
                    var gen = new GenOptEntry(model.Identifier);
                    // The first row with a given key wins; a later one is logged as a warning
                    // quoting the raw id and is dropped, so its entry is discarded and nothing is
                    // submitted for it.
                    if (gens.ContainsKey(key))
                    {
                        reader.AddError(model.Identifier, new DuplicateGuidErrorInfo("Duplicate gen option entry with id " + id + ".",
                            ErrorCode.DuplicateGuid | ErrorCode.EaDb, Category.Warning));
                        return;
                    }

                    gens.Add(key, gen);
                    reader.SubmitIntermediateObject(model.ToIntermediateObject());
                });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var genOpts = tableCache.GenOptEntries;
            // Null here means ReadAllTableEntries has not run on this cache.
            if (genOpts is null)
            {
                throw new ArgumentException("GenOpt entries of cache must not be null - maybe its not added to the cache in the first place.");
            }

            var root = ReferenceData.Instance.Root;
            // Root references are submitted here, one for each recorded entry, rather than while
            // reading, so dropped duplicates get none.
            foreach (var genOpt in genOpts.Values)
            {
                reader.SubmitIntermediateReference(
                    new IntermediateReference(genOpt.Identifier, root, ReferenceKeys.ModelElement));
            }
        }
    }
}

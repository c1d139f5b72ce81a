/*
 * Reads t_glossary rows through the SQL factory and submits each term as an intermediate object
 * that is linked straight to the model root as it is read. Nothing is kept in the table cache, so
 * the resolve step has no work to do.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class GlossaryTableReader : ITableReader
    {
        public GlossaryTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        /// <summary>
        /// The table cache is not used; all output goes straight to the reader.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadLinkedTableEntries(reader);
        }

        private void ReadLinkedTableEntries(EaDbReaderBase reader, string? guid = null)
        {
            // The flag is true only when no suffix is given, which is always the case when called
            // from ReadAllTableEntries.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_glossary, string.IsNullOrEmpty(guid));
            if (!string.IsNullOrEmpty(guid))
            {
                sql = $"{sql} {guid}";
            }

            SqlFactory.ExecuteQueryReadingFunc(
                sql,
                r =>
                {
                    var term = r["term"].ToInvariantString();
                    // The guid comes from "glossary" plus the term text, so the same term always
                    // maps to the same identifier; rows are not checked for duplicates, so two
                    // rows sharing a term submit two objects with that identifier.
                    var termGuid = GuidGenerator.GetGuid(new[] { "glossary", term });
                    var model = new IntermediateObjectBuilder(termGuid);
                    var metaInfo = model.MetaInfo;
                    metaInfo.AddTableInfoTag(EaTable.t_glossary);
                    model.AddOrUpdateProperty("term", "Public", term);
                    // Unlike term, type and definition are set by passing the record itself rather
                    // than a value read here.
                    model.AddOrUpdatePropertyFromRecord("type", r);
                    model.AddOrUpdatePropertyFromRecord("definition", r);
                    metaInfo.AddOrUpdateInfoTag("eaType", AllEaTypes.Other.ToInvariantString());
                    reader.SubmitIntermediateObject(model.ToIntermediateObject());
                    // The root reference is submitted for each row right away, which is why the
                    // resolve step is empty.
                    reader.SubmitIntermediateReference(new IntermediateReference(model.Identifier,
                        ReferenceData.Instance.Root, ReferenceKeys.ModelElement));
                });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // not needed
        }
    }
}

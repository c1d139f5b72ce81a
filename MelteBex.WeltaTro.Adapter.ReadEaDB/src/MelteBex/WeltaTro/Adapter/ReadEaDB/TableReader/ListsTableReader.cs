/*
 * Reads t_lists rows through the SQL factory and submits each one as an intermediate object that
 * carries name, type, value and notes and is identified directly by its linkid. Each object is
 * linked to the model root as soon as it is read. Nothing is stored in the table cache, so the
 * resolve step does nothing.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class ListsTableReader : ITableReader
    {
        public ListsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        /// <summary>
        /// The table cache is ignored; rows are submitted to the reader directly.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadLinkedTableEntries(reader);
        }

        /// <summary>
        /// Read all entries from the t_lists table and submit each to the reader.
        /// <para>
        /// If the guid parameter is specified, it is appended to the statement.
        /// </para>
        /// </summary>
        /// <param name="reader">The reader to submit the information to.</param>
        /// <param name="guid">The value appended to the statement.</param>
        private void ReadLinkedTableEntries(EaDbReaderBase reader, string? guid = null)
        {
            // The flag is true only when no suffix is given; ReadAllTableEntries never passes one.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_lists, string.IsNullOrEmpty(guid));
            if (!string.IsNullOrEmpty(guid))
            {
                sql = $"{sql} {guid}";
            }

            // The root is fetched once before the query and shared by every row callback.
            var root = ReferenceData.Instance.Root;

            SqlFactory.ExecuteQueryReadingFunc(
                sql,
                r =>
                {
                    var strLinkId = r["linkid"].ToInvariantString();
                    var name = r["name"].ToInvariantString();
                    var type = r["type"].ToInvariantString();
                    var value = r["value"].ToInvariantString();
                    var notes = r["notes"].ToInvariantString();
                    // The linkid text is used unchanged as the object identifier, with no guid
                    // generation as other readers do.
                    var guidId = strLinkId;
                    var model = new IntermediateObjectBuilder(guidId);
                    var metaInfo = model.MetaInfo;
                    metaInfo.AddTableInfoTag(EaTable.t_lists);
                    model.AddOrUpdateProperty("name", name);
                    model.AddOrUpdateProperty("type", type);
                    model.AddOrUpdateProperty("value", value);
                    model.AddOrUpdateProperty("notes", notes);

                    metaInfo.AddOrUpdateInfoTag("eaType", AllEaTypes.Other.ToInvariantString());

                    // Rows are not checked for duplicates, so rows sharing a linkid submit objects
                    // with the same identifier.
                    reader.SubmitIntermediateObject(model.ToIntermediateObject());
                    // Linking to the root happens here per row, so no cached entries are needed
                    // later.
                    reader.SubmitIntermediateReference(new IntermediateReference(model.Identifier, root,
                        ReferenceKeys.ModelElement));
                });
        }

        /// <summary>
        /// Nothing to do, because every root reference was already submitted while reading.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // not needed
        }
    }
}

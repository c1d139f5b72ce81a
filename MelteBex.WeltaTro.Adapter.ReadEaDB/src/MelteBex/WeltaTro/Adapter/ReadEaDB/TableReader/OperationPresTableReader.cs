/*
 * Reads the operation presentation table and groups its rows by the integer in their Array column,
 * then links each row to an operation with that ID. ReadAllTableEntries runs one query, builds an
 * intermediate object per row whose identifier comes from the Array and Parameter values, offers
 * it to the reader and stores an OperationPresEntry in a list under its Array value.
 * ResolveIdToGuidReferencesUsingCache, run afterwards, walks every list and asks
 * ResolveSupplierReference for the operation's identifier. It adds a reference when one is found;
 * the helper itself reports any failure to the reader.
 */
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Unlike the parameters reader, this one derives from no base class and keeps its own factory.
    /// </summary>
    public sealed class OperationPresTableReader : ITableReader
    {
        private MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory _sqlFactory;

        /// <summary>
        /// The same factory runs the query and supplies the data source named in errors.
        /// </summary>
        public MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory SqlFactory
        {
            get { return _sqlFactory; }
            set { _sqlFactory = value; }
        }

        public OperationPresTableReader(MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// The grouped map reaches the cache only after the query has finished.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var array2OperationPreslist = new Dictionary<int, IList<OperationPresEntry>>();

            ReadAllTableEntries(array2OperationPreslist, reader);

            tableCache.Array2OperationPresEntryMap = array2OperationPreslist;
        }

        private void ReadAllTableEntries(Dictionary<int, IList<OperationPresEntry>> idOperationPresEntryMap, EaDbReaderBase reader, string sqlRestriction = null)
        {
            // The flag tells the factory whether no restriction was given.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationpres, string.IsNullOrEmpty(sqlRestriction));
            if (!string.IsNullOrEmpty(sqlRestriction))
                sql += @" WHERE " + sqlRestriction;

            SqlFactory.ExecuteQueryReadingFunc(sql,
                record =>
                {
                    // Array is read twice, once for the identifier and once for the parse, and
                    // Parameter is likewise read twice, as the tag value and as the name.
                    var pData1ref = record[t_operationpres.Array].ToInvariantString();
                    var idrecord = record[t_operationpres.Array].ToInvariantString();
                    var pData0ref = record[t_operationpres.Parameter].ToInvariantString();
                    var nameref = record[t_operationpres.Parameter].ToInvariantString();
                    // The identifier is built from a fixed label plus the Array and Parameter
                    // values, not read from a column.
                    var guidref = GuidGenerator.GetGuid("ProposalString", pData1ref, pData0ref);
                    var intermediateObject = new IntermediateObjectBuilder(guidref);

                    var metaInfoBuilder = intermediateObject.MetaInfo;
                    metaInfoBuilder.SetSqlEaTable(EaTable.t_operationpres);
                    // Name is set both on the meta info and, further down, on the object itself.
                    metaInfoBuilder.AddOrUpdateInfoTag("Name", nameref);

                    intermediateObject.AddOrUpdateInfoTag("Parameter", pData0ref);

                    intermediateObject.AddOrUpdateInfoTag("Type", record["Type"].ToInvariantString());

                    intermediateObject.AddOrUpdateInfoTag("idref", idrecord);

                    intermediateObject.AddOrUpdateInfoTag("Name", nameref);

                    // A non-numeric Array value drops the row: it is neither grouped nor offered
                    // to the reader.
                    if (!int.TryParse(idrecord, out var intidref))
                    {
                        reader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo("idref", idrecord, typeof(int), Category.IntermediateReference));

                        return;
                    }

                    metaInfoBuilder.CalculateEaType();

                    var operationPresEntry = new OperationPresEntry(intermediateObject.Identifier) { OperationparamRefId = intidref };

                    // Rows with Array values 5, 5 and 7 give key 5 a list of two entries and key 7
                    // a list of one.
                    if (idOperationPresEntryMap.TryGetValue(intidref, out var list))
                    {
                        list.Add(operationPresEntry);
                    }
                    else
                    {
                        list = new List<OperationPresEntry>();
                        list.Add(operationPresEntry);
                        idOperationPresEntryMap.Add(intidref, list);
                    }

                    // The entry is grouped before this call and its result is not checked, so the
                    // map keeps the entry whatever the reader answers.
                    reader.TryAddEntry(intermediateObject.ToIntermediateObject());
                });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // The map must come from ReadAllTableEntries on this reader.
            var array2OperationPresEntryMap = tableCache.Array2OperationPresEntryMap;
            if (array2OperationPresEntryMap == null)
                throw new System.ArgumentException(@"Table cache does not contain required information. Read table 't_operationpres' first");

            foreach (var operationPresEntryList in array2OperationPresEntryMap.Values)
            {
                foreach (var operationPresEntry in operationPresEntryList)
                {
                    var elementIdentifier = ResolveSupplierReference(tableCache, reader, operationPresEntry);
                    // On a null result the helper has already added an error, so nothing more is
                    // done here.
                    if (elementIdentifier != null)
                        reader.AddReference(new IntermediateReference(operationPresEntry.Identifier, elementIdentifier, t_object.Element_id.ToInvariantString()));
                }
            }
        }

        /// <summary>
        /// Returns the operation's identifier or null, and adds an error to the reader on every
        /// null path.
        /// </summary>
        private Identifier ResolveSupplierReference(TableCache tableCache, EaDbReaderBase reader, OperationPresEntry operationPresEntry)
        {
            if (operationPresEntry.OperationparamRefId != 0
                && operationPresEntry.OperationparamRefId != -1)
            {
                // The Array value is used directly as a key into the operation map that the
                // operation reader left in the cache.
                if (tableCache.Id2OperationEntryMap.TryGetValue(operationPresEntry.OperationparamRefId, out OperationEntry elementEntry))
                    return elementEntry.Identifier;

                reader.AddError(operationPresEntry.Identifier, new MissingReferenceErrorInfo(Category.IntermediateReference, t_object.Element_id.ToInvariantString(), operationPresEntry.OperationparamRefId.ToInvariantString()), SqlFactory.DbConnection.DataSource, EaTable.t_operationpres.ToInvariantString());
                return null;
            }

            // An Array value of 0 or -1 parses without complaint at read time but ends up here as
            // a not-set reference.
            reader.AddError(operationPresEntry.Identifier, new ReferenceNotSetErrorInfo(Category.IntermediateReference, t_object.Element_id.ToInvariantString(), EaTable.t_operationpres.ToInvariantString(), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, EaTable.t_operationpres.ToInvariantString());
            return null;
        }
    }
}

using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ErrorHandling;
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
#if OTHER_VERSION // GrpcBridge.Base is 019's, which 021 does not reference; GrpcBridge.Base.Utilities and .Common exist nowhere
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Utilities;
using MelteBex.WeltaTro.Adapter.GrpcBridge.Base.Common;
#endif
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Contracts.IntermediateObject;
using MelteBex.WeltaTro.Contracts.Metamodel;
using MelteBex.WeltaTro.Contracts.MetaInfo;
#endif
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;
using MelteBex.DataModels.MyUml.Uml2;
#if OTHER_VERSION // MelteBex.DataModels.MyUml.Uml2.CompiledMetamodel and MelteBex.DataModels.MyUml.Uml2.Profile exist nowhere
using CompiledMetamodel = MelteBex.DataModels.MyUml.Uml2.CompiledMetamodel;
using Profile = MelteBex.DataModels.MyUml.Uml2.Profile;
#endif

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class OperationTagsTableReader : TableReaderBase, ITableReader
    {
        internal OperationTagsTableReader(ISqlFactory sqlFactory)
            : base(nameof(EaTable.t_operationtag), sqlFactory) { }

        /// <summary>
        /// Builds new maps and assigns them to the cache, replacing any earlier tag data.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationTagGuids = new Dictionary<Identifier, int>();
            var operationTags = new Dictionary<int, OperationTagTableEntry>();

            FillCollectionsUsingReader(operationTags, operationTagGuids, reader);

            tableCache.OperationTagGuids = operationTagGuids;
            tableCache.OperationTags = operationTags;
        }

        /// <summary>
        /// Must run after ReadAllTableEntries and after operations have been read. Otherwise
        /// Operations or OperationTags is null and an ArgumentException is thrown.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationTags = tableCache.OperationTags;
            var operations = tableCache.Operations;

            if (operationTags is null)
            {
                throw new ArgumentException($"First call {nameof(ReadAllTableEntries)}, so that cache is populated");
            }

            if (operations is null)
            {
                throw new ArgumentException($"First call {nameof(OperationsTableReader.ResolveIdToGuidReferencesUsingCache)} before resolving tags, so that {nameof(tableCache.Operations)} is populated");
            }

            foreach (OperationTagTableEntry entry in operationTags.Values)
            {
                // Operation ids of 0 and -1 mean the owning operation was never set. The tag is
                // pointed at the OperationTag surrogate and an ElementNotSet error is recorded.
                if (entry.OperationId != 0
                    && entry.OperationId != -1)
                {
                    if (operations.TryGetValue(
                            entry.OperationId,
                            out OperationTableEntry operationEntry))
                    {
                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                operationEntry.Identifier,
                                MetaInfoConstants.ElementRel));
                        // A resolved tag needs no further handling, so the loop moves on to the
                        // next entry.
                        continue;
                    }
                    else
                    {
                        // An operation id that is set but not in the cache is linked to the shared
                        // OperationTag surrogate. This keeps the ElementRel reference present, and
                        // the missing id is recorded as an error.
                        IIntermediateObject surrogateIntermediateObject =
                            LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);

                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                surrogateIntermediateObject.Identifier,
                                MetaInfoConstants.ElementRel));

                        reader.AddError(
                            entry.Identifier,
                            new MissingReferenceErrorInfo(
                                Category.EaToOur,
                                MetaInfoConstants.ElementRel,
                                entry.OperationId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            TableName);
                    }
                }
                else
                {
                    IIntermediateObject surrogateIntermediateObject =
                        LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);

                    reader.UpsertIntermediateReference(
                        new IntermediateReference(
                            entry.Identifier,
                            surrogateIntermediateObject.Identifier,
                            MetaInfoConstants.ElementRel));

                    reader.AddError(
                        entry.Identifier,
                        new ReferenceNotSetErrorInfo(
                            Category.EaToOur,
                            MetaInfoConstants.ElementRel,
                            InvalidReferenceType.ElementNotSet,
                            ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource,
                        TableName);
                }
            }
        }

        private void FillCollectionsUsingReader(
            IDictionary<int, OperationTagTableEntry> tableCache,
            IDictionary<Identifier, int> idToIdDictionary,
            EaDbReaderBase reader,
            string constraint = null)
        {
            string commandText = SqlFactory.ProvideSqlStatement(
                SqlStatements.t_operationtag, string.IsNullOrEmpty(constraint));
            if (!string.IsNullOrEmpty(constraint))
            {
                commandText += " " + constraint;
            }
            SqlFactory.ExecuteQueryReadingFunc(
                commandText,
                TableEntry);
            // Runs once for each row of the operation tag table.
            void TableEntry(IDataReader dataReader)
            {
                string identifierText = dataReader[WeltaTroColumns.MetaInfoId].ToInvariantString();
                var builder = new IntermediateObjectBuilder((Identifier)identifierText);

                MetaInfoBuilder createStampMetaInfo = builder.MetaInfo;
                createStampMetaInfo.AddEaType(EaTable.t_operationtag);

                string operationId = dataReader[nameof(EaOperationTag.ElementID)].ToInvariantString();
                string valueId = dataReader[nameof(EaOperationTag.PropertyID)].ToInvariantString();
                // An ElementID that is not an integer drops the tag row. The error is recorded,
                // and no table entry or intermediate object is created.
                bool operationIdValid
                    = !int.TryParse(operationId, out int parsedOperationId);

                if (operationIdValid)
                {
                    reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(
                                        nameof(EaOperationTag.ElementID),
                                        operationId,
                                        typeof(int),
                                        Category.EaToOur));
                    return;
                }

                // A PropertyID that is not an integer drops the row in the same way.
                bool valueIdInvalid
                    = !int.TryParse(valueId, out int parsedValueId);

                if (valueIdInvalid)
                {
                    reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(
                                        nameof(EaOperationTag.PropertyID),
                                        valueId,
                                        typeof(int),
                                        Category.EaToOur));
                    return;
                }

                createStampMetaInfo.CalculateEaType();
                var toAdd = new OperationTagTableEntry(
                    builder.Identifier, parsedOperationId);

                // Only the first row with a given identifier is cached. A later duplicate is still
                // handed to AddIntermediateObject, with no error recorded here. The return value
                // of that call is ignored.
                if (!(idToIdDictionary.ContainsKey(builder.Identifier)))
                {
                    // Entries are keyed by PropertyID, and that number is also stored against the
                    // identifier.
                    tableCache.Add(parsedValueId, toAdd);
                    idToIdDictionary.Add(builder.Identifier, parsedValueId);
                }

                reader.AddIntermediateObject(
                    builder.ToIntermediateObject());
            }
        }
    }
}

using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.ErrorHandling;
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.MyUml.Uml2;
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
#if OTHER_VERSION // MelteBex.DataModels.MyUml.Uml2.CompiledMetamodel and MelteBex.DataModels.MyUml.Uml2.Profile exist nowhere
using CompiledMetamodel = MelteBex.DataModels.MyUml.Uml2.CompiledMetamodel;
using Profile = MelteBex.DataModels.MyUml.Uml2.Profile;
#endif

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class OperationsTableReader : TableReaderBase, ITableReader
    {
        internal OperationsTableReader(ISqlFactory sqlFactory)
            : base(nameof(EaTable.t_operation), sqlFactory) { }

        /// <summary>
        /// Fills the cache maps fresh on each call. Operations and OperationGuids replace whatever
        /// the cache held before.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationGuids = new Dictionary<Identifier, int>();
            var operations = new Dictionary<int, OperationTableEntry>();

            FillCollectionsUsingReader(operations, operationGuids, reader);

            tableCache.Operations = operations;
            tableCache.OperationGuids = operationGuids;
        }

        /// <summary>
        /// Requires ReadAllTableEntries to have filled Operations, and the object table to have
        /// been read into ObjectTableEntries. Otherwise it throws ArgumentException before any
        /// reference is written.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operations = tableCache.Operations;
            var objects = tableCache.ObjectTableEntries;

            if (operations is null)
            {
                throw new ArgumentException($"First call {nameof(ReadAllTableEntries)}, so that cache is populated");
            }
            if (objects is null)
            {
                throw new ArgumentException(
                    $"First call {nameof(ObjectsTableReader.ResolveIdToGuidReferencesUsingCache)} before resolving tags, so that {nameof(tableCache.ObjectTableEntries)} is populated");
            }
            // Every entry receives a ModelElementRel reference, either to its element or to the
            // surrogate. A ClassifierRel reference is written only when the parent id is set.
            foreach (OperationTableEntry entry in operations.Values)
            {
                // Classifier ids of 0 and -1 mean the owning element was never set. These go
                // straight to the surrogate and produce a ReferenceNotSet error rather than a
                // lookup.
                if (entry.ClassifierId != 0
                    && entry.ClassifierId != -1)
                {
                    if (objects.TryGetValue(
                            entry.ClassifierId,
                            out ObjectTableEntry classifierEntry))
                    {
                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                classifierEntry.Identifier,
                                MetaInfoConstants.ModelElementRel));
                    }
                    else
                    {
                        // An id that is set but absent from the object table is linked to the
                        // shared Operation surrogate. This keeps the reference present, and the
                        // missing id is recorded as an EaToOur error.
                        IIntermediateObject surrogateIntermediateObject =
                            LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);

                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                surrogateIntermediateObject.Identifier,
                                MetaInfoConstants.ModelElementRel));

                        reader.AddError(
                            entry.Identifier,
                            new MissingReferenceErrorInfo(
                                Category.EaToOur,
                                MetaInfoConstants.ModelElementRel,
                                entry.ClassifierId.ToInvariantString()),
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
                            MetaInfoConstants.ModelElementRel));

                    reader.AddError(
                        entry.Identifier,
                        new ReferenceNotSetErrorInfo(
                            Category.EaToOur,
                            MetaInfoConstants.ModelElementRel,
                            InvalidReferenceType.ParentNotSet,
                            ErrorCode.EaDb | ErrorCode.Reader),
                        SqlFactory.DbConnection.DataSource,
                        TableName);
                }

                // The parent link is optional. Ids of 0 and -1 add no reference and no error,
                // unlike the classifier link above.
                if (entry.ParentId != 0
                    && entry.ParentId != -1)
                {
                    if (objects.TryGetValue(
                            entry.ParentId,
                            out ObjectTableEntry parentEntry))
                    {
                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                parentEntry.Identifier,
                                MetaInfoConstants.ClassifierRel));
                    }
                    else
                    {
                        IIntermediateObject surrogateIntermediateObject =
                            LostAndFound.Instance.GetSurrogate(AllUmlTypes.Operation);

                        reader.UpsertIntermediateReference(
                            new IntermediateReference(
                                entry.Identifier,
                                surrogateIntermediateObject.Identifier,
                                MetaInfoConstants.ClassifierRel));

                        // A parent id that cannot be found is only a warning. The classifier link
                        // is the one treated as an EaToOur error.
                        reader.AddError(
                            entry.Identifier,
                            new MissingReferenceErrorInfo(
                                Category.Warning,
                                MetaInfoConstants.ClassifierRel,
                                entry.ParentId.ToInvariantString()),
                            SqlFactory.DbConnection.DataSource,
                            TableName);
                    }
                }
            }
        }

        private void FillCollectionsUsingReader(
            IDictionary<int, OperationTableEntry> tableCache,
            IDictionary<Identifier, int> idToIdDictionary,
            EaDbReaderBase reader,
            string constraint = null)
        {
            // The second argument tells the factory whether a constraint will follow. Any
            // constraint is appended after a single space, so it must be valid SQL that continues
            // the generated statement.
            string commandText = SqlFactory.ProvideSqlStatement(
                SqlStatements.t_operation, string.IsNullOrEmpty(constraint));
            if (!string.IsNullOrEmpty(constraint))
            {
                commandText += " " + constraint;
            }
            SqlFactory.ExecuteQueryReadingFunc(
                commandText,
                TableEntry);
            // This runs once for each row that ExecuteQueryReadingFunc reads.
            void TableEntry(IDataReader dataReader)
            {
                string identifierText = dataReader[WeltaTroColumns.MetaInfoId].ToInvariantString();
                var builder = new IntermediateObjectBuilder((Identifier)identifierText);

                string classifierId = dataReader[nameof(EaOperation.Object_ID)].ToInvariantString();
                string parentId = dataReader[nameof(EaOperation.Classifier)].ToInvariantString();
                string classifierGuid = dataReader[nameof(EaOperation.OperationID)].ToInvariantString();
                // The metadata builder is shared with the object builder. The EA type and tags
                // written here therefore end up on the object produced by ToIntermediateObject.
                MetaInfoBuilder createStampMetaInfo = builder.MetaInfo;

                createStampMetaInfo.AddEaType(EaTable.t_operation);
                createStampMetaInfo.AddOrUpdateInfoTag(
                    WeltaTroColumns.MetaInfoId,
                    identifierText);

                builder.AddValue(WeltaTroColumns.MetaInfoId, identifierText);
                builder.AddValue(nameof(EaOperation.OperationID), classifierGuid);

                // An Object_ID that does not parse as an integer drops the whole row. The type
                // error is recorded, and neither a table entry nor an intermediate object is
                // created.
                bool objectIdValid
                    = !int.TryParse(classifierId, out int parsedClassifierId);
                if (objectIdValid)
                {
                    reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(
                                        nameof(EaOperation.Object_ID),
                                        classifierId,
                                        typeof(int),
                                        Category.EaToOur));
                    return;
                }

                // A non-integer Classifier also drops the row, but only after the Object_ID check
                // has passed.
                bool parentIdInvalid
                    = !int.TryParse(parentId, out int parsedParentId);
                if (parentIdInvalid)
                {
                    reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(
                                        nameof(EaOperation.Classifier),
                                        parentId,
                                        typeof(int),
                                        Category.EaToOur));
                    return;
                }

                // An OperationID of -1 means no integer was given. This covers an empty OperationID
                // and one that fails to parse.
                int integerValue = -1;
                if (!string.IsNullOrEmpty(classifierGuid))
                {
                    bool reparseSucceded
                        = int.TryParse(classifierGuid, out integerValue);

                    // An OperationID that is not an integer is only a warning. The row is still
                    // kept, with -1 as its value.
                    if (!reparseSucceded)
                    {
                        reader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(
                                            nameof(EaOperation.OperationID),
                                            classifierGuid,
                                            typeof(int),
                                            Category.Warning));
                    }
                }

                // Called after every column has been checked, so the EA type is only calculated
                // for rows that will be stored.
                createStampMetaInfo.CalculateEaType();
                var toAdd = new OperationTableEntry(
                    builder.Identifier, parsedClassifierId, parsedParentId, integerValue);

                tableCache.Add(integerValue, toAdd);

                // Both a duplicate identifier and a failed AddIntermediateObject call are reported
                // with DuplicateGuidErrorInfo. The first row's mapping in idToIdDictionary is
                // kept, and later rows only produce an error.
                bool entryForIdPresent
                    = idToIdDictionary.ContainsKey(builder.Identifier);

                if (!entryForIdPresent)
                {
                    idToIdDictionary.Add(builder.Identifier, integerValue);
                }
                else
                {
                    reader.AddError(builder.Identifier, new DuplicateGuidErrorInfo(
                                        nameof(EaObject.ea_guid),
                                        ErrorCode.Reader | ErrorCode.EaDb),
                                    SqlFactory.DbConnection.DataSource,
                                    TableName);
                }

                bool intermediateObjectAdded = reader.AddIntermediateObject(
                    builder.ToIntermediateObject());

                // AddIntermediateObject returns false when the reader already holds an object with
                // this identifier. The object is then not added again.
                if (!intermediateObjectAdded)
                {
                    reader.AddError(builder.Identifier, new DuplicateGuidErrorInfo(
                                        TableName,
                                        ErrorCode.DuplicateGuid));
                }
            }
        }
    }
}

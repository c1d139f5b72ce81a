using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.States;
#endif
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Turns t_objectfiles rows into intermediate objects, caches them by owning Object_ID, and
    /// then links each file to its owner with a "hasFile" reference.
    /// </summary>
    public sealed class ObjectFilesTableReader : EaDbTableReaderBase
    {
        public ISqlFactory SqlFactory { get; set; }

        public ObjectFilesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        /// <summary>
        /// Reads table t_objectfiles entirely independent from any other entities read before
        /// forming a cache of TableEntities, listed and accessible via a dictionary of Object_IDs as its keys.
        /// </summary>
        /// <param name="tableCache"></param>
        /// <param name="reader"></param>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var resultSet = new Dictionary<int, IList<EaObjectFilesTableEntry>>();
            ReadObjectFilesTableIntoCache();
            tableCache.Ea_ObjectFilesTableEntries = resultSet;
            return;

            void ReadObjectFilesTableIntoCache(string objectFileId = null)
            {
                var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectfiles, string.IsNullOrEmpty(objectFileId));
                if (!string.IsNullOrEmpty(objectFileId))
                    sqlStatement += " " + objectFileId;
                SqlFactory.ExecuteQueryReadingFunc(sqlStatement, ProcessOneDataRecord);

                void ProcessOneDataRecord(IDataReader record)
                {
                    var strVal = record[EaObjectFilesTableEntry.Object_ID_COLNAME].ToInvariantString();
                    var fileType = record[EaObjectFilesTableEntry.File_Type].ToInvariantString();
                    var artifactType = record[EaObjectFilesTableEntry.Artifact_Type].ToInvariantString();
                    string identifier;
                    // An empty File_Type falls back to the Object_ID text as the first GUID input,
                    // so the generated ID still gets a non-empty seed. Otherwise the Object_ID is
                    // prefixed to the file type, so files of different objects get distinct IDs.
                    if (string.IsNullOrEmpty(fileType))
                    {
                        fileType = strVal;
                        // The ID depends on the Object_ID and artifact type.
                        identifier = GuidGenerator.GetGuid(fileType, artifactType);
                    }
                    else
                    {
                        identifier = GuidGenerator.GetGuid(strVal + "/" + fileType, artifactType);
                    }
                    var intermediateObject = new IntermediateObjectBuilder((Identifier)identifier);
                    MetaInfoBuilder metaInfo = intermediateObject.MetaInfo;
                    metaInfo.SetEaTable(EaTable.t_objectfiles);
                    intermediateObject.AddAttribute(EaObjectFilesTableEntry.Artifact_Type, artifactType);
                    intermediateObject.AddAttributeFromRecord(EaObjectFilesTableEntry.Artifact_Content, record);
                    intermediateObject.AddAttributeFromRecord(EaObjectFilesTableEntry.File_Content, record);
                    intermediateObject.AddAttributeFromRecord(EaObjectFilesTableEntry.File_Size, record);
                    intermediateObject.AddAttributeFromRecord(EaObjectFilesTableEntry.File_Date, record);

                    // A row whose Object_ID is not an integer gets a warning and is left out of
                    // both the cache and the reader.
                    if (!int.TryParse(strVal, out var objID))
                    {
                        reader.AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo(EaObjectFilesTableEntry.Object_ID_COLNAME, strVal, typeof(int), Category.Warning));
                        return;
                    }

                    metaInfo.CalculateEaType();
                    var objectFilesTableEntry = new EaObjectFilesTableEntry(intermediateObject.Identifier)
                    {
                        Object_ID = objID,
                    };
                    // One object may own several files, so entries collect in a per-object list.
                    if (!resultSet.TryGetValue(objID, out IList<EaObjectFilesTableEntry>? value))
                    {
                        value = new List<EaObjectFilesTableEntry>();
                        value.Add(objectFilesTableEntry);
                        resultSet.Add(objID, value);
                    }
                    else
                    {
                        value.Add(objectFilesTableEntry);
                    }

                    reader.AddIntermediateObject(intermediateObject.ToIntermediateObject());
                }
            }
        }

        /// <summary>
        /// Needs both the files cache and the object table cache to be filled first. Every entry
        /// gets a reference, because the parent lookup never returns null.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var objectFilesTableEntries = tableCache.Ea_ObjectFilesTableEntries;
            if (objectFilesTableEntries == null)
                throw new ArgumentException(nameof(objectFilesTableEntries));

            foreach (var filesEntries in objectFilesTableEntries.Values)
            foreach (var entry in filesEntries)
            {
                var targetIdentifier = GetIdentifierForParent(tableCache, reader, entry);
                if (targetIdentifier != null)
                    reader.AddIntermediateReference(new IntermediateReference(entry.Identifier, targetIdentifier, "hasFile"));
            }
        }

        /// <summary>
        /// -1 is the EA equivalent of zero guid, which is semantically comparable to null
        /// Reference.Object_ID == -1 means no reference
        /// </summary>
        /// <param name="tableCache"></param>
        /// <param name="reader"></param>
        /// <param name="objectEntry"></param>
        /// <returns></returns>
        private Identifier GetIdentifierForParent(TableCache tableCache, EaDbReaderBase reader, EaObjectFilesTableEntry objectEntry)
        {
            // Both 0 and -1 mean no owner. These are reported as a reference that was not set,
            // rather than a missing one.
            if (objectEntry.Object_ID != 0  && objectEntry.Object_ID != -1)
            {
                if (tableCache.Ea_EaObjectTableEntries.TryGetValue(objectEntry.Object_ID, out var value))
                    return value.Identifier;
                // The owner id is set but not found in the object table. This is reported with the
                // data source and table name.
                reader.AddError(objectEntry.Identifier, new MissingReferenceErrorInfo(Category.Warning, EaObjectFilesTableEntry.Classifier, objectEntry.Object_ID.ToInvariantString()), SqlFactory.DbConnection.DataSource, EaTable.t_objectfiles.ToInvariantString());
                // Orphans are attached to the shared lost-and-found Owner surrogate, so the
                // reference is still created.
                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
            }

            // Reached for Object_ID 0 or -1. This also falls back to the surrogate owner.
            reader.AddError(objectEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Warning, EaObjectFilesTableEntry.Classifier, EaObjectFilesTableEntry.Object_ID_COLNAME, ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, EaTable.t_objectfiles.ToInvariantString());
            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Element).Identifier;
        }
    }
}

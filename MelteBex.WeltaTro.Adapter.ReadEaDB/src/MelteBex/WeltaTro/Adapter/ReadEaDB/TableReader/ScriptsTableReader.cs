using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Extentions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ModelReaders;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Controller.AdapterCallback;
#endif
using MelteBex.WeltaTro.ErrorHandling;

// ReSharper disable RawStringCanBeSimplified

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reads the script table. Unlike the other readers, it keeps no cache, so every reference is
    /// added during reading, and the resolve step is empty.
    /// </summary>
    public sealed class ScriptsTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public ScriptsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadSpecificTableEntry(reader);
        }

        private void ReadSpecificTableEntry(EaDbReaderBase reader)
        {
            var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_script, true);
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement, reader1 =>
            {
                var objIdentifier = reader1["ea_guid"].ToInvariantString();
                var scriptName = reader1["ScriptName"].ToInvariantString();
                var openingText = reader1["OpeningText"].ToInvariantString();
                var notes = reader1["Notes"].ToInvariantString();
                var content = reader1["Content"].ToInvariantString();
                // The identifier is derived from the guid, name, opening text and notes rather
                // than from ea_guid alone. Rows sharing an ea_guid but differing in those fields
                // get distinct identifiers. Content is excluded, so rows differing only in content
                // collide.
                var scriptGuid = GuidGenerator.GetGuid(new[] { objIdentifier, scriptName, openingText, notes, "Script" });
                var objBuider = new IntermediateObjectBuilder(Identifier.Create(scriptGuid));
                var metaInfo = objBuider.MetaInfo;
                metaInfo.AddSourceName(EaTable.t_script);
                objBuider.Put("ea_guid", objIdentifier);
                objBuider.Put("ScriptName", scriptName);
                objBuider.Put("OpeningText", openingText);
                objBuider.Put("Notes", notes);
                objBuider.Put("Content", content);
                metaInfo.AddOrUpdateInfoTag(MetaInformationAddOn.Source_ID, AllEaTypes.ReferenceData.ToInvariantString());
                // The reference is added before the object, so it is recorded even when the object
                // is later rejected as a duplicate.
                reader.AddReference(new IntermediateReference(objBuider.Identifier, ReferenceData.Instance.Root, "Has Script"));
                // Duplicates are detected from the AddObject result instead of a local dictionary.
                // The identifier is checked against a fixed value before an error is reported.
                if (!reader.AddObject(objBuider.ToIntermediateObject()) && scriptGuid != "{00000000-0000-0000-0000-000000000000}")
                    reader.AddError(objBuider.Identifier, new DuplicateGuidErrorInfo("t_script", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
        }
    }
}

/*
 * Reads every t_objecttests row into an intermediate artifact object and records its classifier
 * link while reading. Each row gets an id built from its classifier guid, name and test type. A
 * row is skipped when FileVersion is not an integer. Otherwise its columns become properties and
 * it gets a reference to the classifier guid, so the cache-based resolve step has nothing to do.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using System;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectTestsTableReader : ITableReader
    {
        /// <summary>
        /// Every statement lookup and query goes through this factory, which can be replaced after
        /// construction.
        /// </summary>
        public ISqlFactory SqlFactory { get; set; }

        public ObjectTestsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The table cache is not used; all rows are read with no filter.
            ReadAll(reader, null);
        }

        private void ReadAll(EaDbReaderBase reader, string criteria = null)
        {
            var scriptName = SqlFactory.ProvideSqlStatement(SqlStatements.t_objecttests, string.IsNullOrEmpty(criteria));
            if (!string.IsNullOrEmpty(criteria))
            {
                scriptName += " WHERE " + criteria;
            }

            SqlFactory.ExecuteQueryReadingFunc(scriptName, dataReader =>
            {

                var name = dataReader["Name"].ToInvariantString();
                var testType = dataReader["TestType"].ToInvariantString();
                var classGuid = dataReader["Classifier_guid"].ToInvariantString();

                // No guid column is read from this table, so the id comes from these values plus
                // the table name.
                var id = GuidGenerator.GetGuid(classGuid, name, testType, "t_objecttests");
                var intermediate = new IntermediateObjectBuilder(id);                
                var metaInfo = intermediate.MetaInfo;
                metaInfo.SetEaType(EaTable.t_objecttests);

                var fileVersion = dataReader["FileVersion"].ToInvariantString();
                // A non-integer FileVersion skips the whole row. The parsed value is stored as a
                // property.
                var ifConversionToInt = int.TryParse(fileVersion, out var fileVersionAsInt);
                if (!ifConversionToInt)
                {
                    reader.AddError(intermediate.Identifier,
                        new UnexpectedTypeReadErrorInfo("FileVersion", fileVersion, typeof(int), Category.Warning));
                    return;
                }

                // Name and TestType reuse the values read for the id; FileVersion is written back
                // from the parsed int, so "007" is stored as "7".
                intermediate.AddOrUpdateProperty("Name", "string", name);
                intermediate.AddOrUpdateProperty("TestType", "string", testType);
                intermediate.AddOrUpdateProperty("FileVersion", "int", fileVersionAsInt.ToInvariantString());

                intermediate.AddSimpleProperty("Author", dataReader);
                intermediate.AddSimpleProperty("Comment", dataReader);
                intermediate.AddSimpleProperty("Created", dataReader);
                intermediate.AddSimpleProperty("Duration", dataReader);
                intermediate.AddSimpleProperty("Notes", dataReader);
                intermediate.AddSimpleProperty("Performed", dataReader);
                intermediate.AddSimpleProperty("Result", dataReader);
                intermediate.AddSimpleProperty("StoragePath", dataReader);
                intermediate.AddSimpleProperty("Version", dataReader);

                // Besides the t_objecttests type set above, the EaType info tag is set to
                // Artifact.
                metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.Artifact.ToInvariantString());

                reader.AddIntermediateObject(intermediate.ToIntermediateObject());
                // The reference points straight at the classifier guid under the Classifier
                // attribute name, without any cache lookup.
                reader.AddIntermediateReference(new IntermediateReference(intermediate.Identifier, classGuid, AttributeNameStringConstants.Classifier));
            });
        }
        /// <summary>
        /// Nothing to resolve, since each reference was added during reading.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {            
        }

    }
}

/*
 * Reads every row of t_template through the SQL factory and turns each row into an intermediate
 * object keyed by the TemplateID value. The row's other five columns become column tags on that
 * object. Each object is linked to the shared root through a reference and handed to the reader,
 * and a rejected add is logged as a duplicate-identifier error. The table puts nothing in the
 * cache and has no references to resolve, so the second pass is empty.
 */
using MelteBex.DataModels.EaDb;
using System.Data.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;
using static MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory.SqlStatements; // for t_template
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class TemplateTableReader : ITableReader
    {
        // t_template columns.
        private const string cLibraryType = "TemplateID", cType = "TemplateType", cName = "TemplateName", cTemplate = "Template";

        public TemplateTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        /// <summary>
        /// The cache is not used here, and every row goes straight into the reader.
        /// </summary>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
            => ReadAllTableEntries(reader);

        private void ReadAllTableEntries(EaDbReaderBase reader)
        {
            string sqlString = SqlFactory.ProvideSqlStatement(t_template, true);

            SqlFactory.ExecuteQueryReadingFunc(sqlString, dbReader =>
            {
                // The TemplateID text is used unchanged as the identifier, so two rows with the
                // same ID collide in TryAddObject below.
                string id = dbReader[cLibraryType].ToInvariantString();

                string ea_guid = dbReader[cType].ToInvariantString();
                string ea_Name = dbReader[cName].ToInvariantString();
                string ea_desscription = dbReader[cTemplate].ToInvariantString();
                string ea_notes = dbReader["Notes"].ToInvariantString();
                string ea_style = dbReader["Style"].ToInvariantString();

                IntermediateObjectBuilder objectBuilder = new IntermediateObjectBuilder(id);

                MetaInfoBuilder metaInfo = objectBuilder.MetaInfo;
                metaInfo.SetEaTable(EaTable.t_template);

                objectBuilder.AddOrUpdateColumnTag("Notes", ea_notes);
                objectBuilder.AddOrUpdateColumnTag(cType, ea_guid);
                objectBuilder.AddOrUpdateColumnTag(cName, ea_Name);
                objectBuilder.AddOrUpdateColumnTag(cTemplate, ea_desscription);
                objectBuilder.AddOrUpdateColumnTag("Style", ea_style);

                metaInfo.AddOrUpdateInfoTag(cType, AllEaTypes.usys_system.ToInvariantString());

                // The reference is added before TryAddObject, so it is still recorded when the
                // object itself is rejected.
                reader.AddReference(new IntermediateReference(id, ReferenceData.Instance.Root, "TemplateTableReader"));

                // A false result is reported as a duplicate identifier, with the DuplicateGuid and
                // EaDb codes combined as flags in one error.
                if (!reader.TryAddObject(objectBuilder.ToIntermediateObject()))
                {
                    reader.AddError(objectBuilder.Identifier, new DuplicateGuidErrorInfo("t_template", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                }
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // no references in this table
        }
    }
}

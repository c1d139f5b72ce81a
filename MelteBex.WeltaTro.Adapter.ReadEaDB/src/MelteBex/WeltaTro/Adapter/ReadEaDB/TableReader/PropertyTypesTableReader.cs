/*
 * Turns each row of the property types table into an intermediate object whose parent is the
 * reference root. A row's identifier is produced by GuidGenerator from a fixed schema name and the
 * row's property name, not read from a stored guid column. The property, type and notes columns
 * are copied as required properties. The TableCache is not used by either interface method, and
 * the id-to-guid step does nothing.
 */
using System.Data;
using System.Globalization;
using MelteBex.DataModels.EaDb;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Adapter.ReadEaDB.Utils;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class PropertyTypesTableReader : ITableReader
    {
        /// <summary>
        /// Settable, so the factory used by later queries can be swapped after construction.
        /// </summary>
        public ISqlFactory SqlFactory { get; set; }

        public PropertyTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadAllTableEntries(reader);
        }

        private void ReadAllTableEntries(EaDbReaderBase reader, string propertyId = null)
        {
            // The second argument is true exactly when no single-property filter is appended.
            string queryString = SqlFactory.ProvideSqlStatement(SqlStatements.t_propertytypes, string.IsNullOrEmpty(propertyId));
            if (!string.IsNullOrEmpty(propertyId))
            {
                // Parsing and re-formatting with the invariant culture means only an integer's
                // digits and sign reach the SQL text. Non-numeric input throws FormatException
                // before the query runs.
                queryString += " where Property_ID=" + int.Parse(propertyId, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }

            // The root is read once before the query, so every row is linked to the same root
            // identifier.
            var rootId = ReferenceData.Instance.Root;
            SqlFactory.ExecuteQueryReadingFunc(queryString, IdataReaderAction);

            return;

            void IdataReaderAction(IDataReader dataReader)
            {
                var propertyTypeName = dataReader[EaPropertyNamesConst.ea_Property].ToInvariantString();               
                var eaType = dataReader[EaPropertyNamesConst.ea_Type].ToInvariantString();
                var notes = dataReader[EaPropertyNamesConst.ea_Notes].ToInvariantString();

                // The property name is the only row value passed to the generator.
                var guid = GuidGenerator.GetGuid(EaPropertyNamesConst.ea_propertyTypeSchema,
                    propertyTypeName);

                var intermediateBuilder = new IntermediateObjectBuilder(guid);

                var propertyMetaInfoBuilder = intermediateBuilder.MetaInfo;
                propertyMetaInfoBuilder.AddOrUpdateEaTable(EaTable.t_propertytypes);

                intermediateBuilder.AddOrUpdateRequiredProperty(EaPropertyNamesConst.ea_Property, propertyTypeName);
                intermediateBuilder.AddOrUpdateRequiredProperty(EaPropertyNamesConst.ea_Type, eaType);
                intermediateBuilder.AddOrUpdateRequiredProperty(EaPropertyNamesConst.ea_Notes, notes);
                propertyMetaInfoBuilder.AddOrUpdateInfoTag(ModelReaderNames.tag_EaType, AllEaTypes.PropertyType.ToInvariantString());

                reader.AddIntermediateObject(intermediateBuilder.ToIntermediateObject());
                // The parent link is recorded as a reference to the root, with prop_ParentID as
                // its kind, rather than as a property on the object.
                reader.AddIntermediateReference(new IntermediateReference(intermediateBuilder.Identifier,
                    rootId, ModelReaderNames.prop_ParentID));
            }
        }

        /// <summary>
        /// Does nothing, because rows are already linked to the root while they are read.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
        }
    }
}

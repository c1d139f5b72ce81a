/*
 * Reads the attribute table into two cache maps, one keyed by numeric ID and one keyed by guid,
 * and emits each valid row as an intermediate model element. Later it links each attribute to its
 * owning class and its StyleEx entry. ReadAllTableEntries puts both maps on the TableCache before
 * filling them. ResolveIdToGuidReferencesUsingCache needs the attribute map and
 * PackageElementIdIdentifierMap from that cache and throws ArgumentException if either is missing.
 * Every attribute gets a parent class reference, falling back to a Class surrogate with a warning.
 * A StyleEx reference is added only when its id is found.
 */
using System;
using System.Collections.Generic;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class AttributesTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// The base class keeps the table name "t_attribute", which is used as TableName in every
        /// error report here.
        /// </summary>
        internal AttributesTableReader(ISqlFactory sqlFactory) : base(EaTable.t_attribute.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            Dictionary<int, AttributeTableEntry> attributeIdMap = new Dictionary<int, AttributeTableEntry>();
            tableCache.AttributeIdAttributeMap = attributeIdMap;

            // The guid map keeps the first ID seen for each guid; later duplicates are reported
            // instead of overwriting it.
            Dictionary<Identifier, int> guidAttributeIdMap = new Dictionary<Identifier, int>();
            tableCache.GuidAttributeIdMap = guidAttributeIdMap;

            ReadAttributeTable(attributeIdMap, guidAttributeIdMap, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            IDictionary<int, AttributeTableEntry> attributeIdAttributeMap = tableCache.AttributeIdAttributeMap;
            IDictionary<int, IntermediateIdIdentifier> packageElementIdIdentifierMap = tableCache.PackageElementIdIdentifierMap;

            if (attributeIdAttributeMap == null)
            {
                throw new ArgumentException("You have to read all table entries before resolving the id to guid references.");
            }

            // Neither method here fills this map, so whatever fills PackageElementIdIdentifierMap
            // on the same cache must run before this step.
            if (packageElementIdIdentifierMap == null)
            {
                throw new ArgumentException("You have to read all attribute constraints table entries before resolving the Attribute id to guid references.");
            }

            foreach (AttributeTableEntry attribute in attributeIdAttributeMap.Values)
            {
                // 0 and -1 both mean no parent class was given; that case falls to the else branch
                // and gets the default Class surrogate.
                if (attribute.ClassId_FK != 0 && attribute.ClassId_FK != -1)
                {
                    if (packageElementIdIdentifierMap.TryGetValue(attribute.ClassId_FK, out IntermediateIdIdentifier classIdentifier))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, classIdentifier.Identifier, "parent Class ID"));
                    }
                    else
                    {
                        // An unknown class id still gets a reference, pointing at the Class
                        // surrogate, and a MissingReference warning records the id that was not
                        // found.
                        IIntermediateObject classSurrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                        reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, classSurrogate.Identifier, "parent Class ID"));
                        reader.AddError(attribute.Identifier, new MissingReferenceErrorInfo(Category.Warning, "parent Class ID", attribute.ClassId_FK.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    IIntermediateObject defaultSurrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                    reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, defaultSurrogate.Identifier, "parent Class ID"));
                    reader.AddError(attribute.Identifier, new ReferenceNotSetErrorInfo(Category.Warning, "parent Class ID", "No parent Class given. Using a default.", ErrorCode.EaDb | ErrorCode.Reader), this.SqlFactory.DbConnection.DataSource, TableName);
                }

                // -1 is also the value ReadAttributeTable stores for an empty StyleEx_ID, and 0 is
                // what int.TryParse leaves for an unparseable one, so both are skipped here.
                if (attribute.StyleEx_ID_FK != 0 && attribute.StyleEx_ID_FK != -1)
                {
                    // StyleEx ids are looked up in the same package element map as class ids.
                    if (packageElementIdIdentifierMap.TryGetValue(attribute.StyleEx_ID_FK, out IntermediateIdIdentifier styleExIdentifier))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(attribute.Identifier, styleExIdentifier.Identifier, "StyleEx_ID"));
                    }
                    else
                    {
                        // Unlike the class case, a missing StyleEx target adds no surrogate
                        // reference, only the error.
                        reader.AddError(attribute.Identifier, new MissingReferenceErrorInfo("StyleEx_ID", attribute.StyleEx_ID_FK.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
            }
        }

        private void ReadAttributeTable(IDictionary<int, AttributeTableEntry> attributeIdMap, IDictionary<Identifier, int> guidAttributeIdMap, EaDbReaderBase reader, string idWhere = null)
        {
            // The flag is true exactly when no idWhere filter follows, as in the constraints
            // reader.
            string attributeTableSql = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_attribute, string.IsNullOrEmpty(idWhere));

            if (!string.IsNullOrEmpty(idWhere))
            {
                attributeTableSql = attributeTableSql + " WHERE " + idWhere;
            }

            SqlFactory.ExecuteQueryReadingFunc(attributeTableSql, dataReader =>
            {
                string id = dataReader["ea_guid"].ToInvariantString();
                string idStr = dataReader["ID"].ToInvariantString();
                string styleExId = dataReader.Column("StyleEx_ID");
                string classIdStr = dataReader["Object_ID"].ToInvariantString();
                // The identifier is taken directly from the ea_guid column, so equal guids in two
                // rows give equal identifiers.
                Identifier identifier = (Identifier)id;

                var objectBuilder = new IntermediateObjectBuilder(identifier);
                MetaInfoBuilder metaInfoBuilder = objectBuilder
                    .WithOwnerId(dataReader)
                    .WithAlias(dataReader.Column("Alias"))
                    .WithName(dataReader["Name"].ToInvariantString())
                    .WithEaGuid(id)
                    .WithEaObjectId(idStr)
                    .WithCategory(dataReader.Column("Category"))
                    .WithStereotype(dataReader["Stereotype"].ToInvariantString())
                    .MetaInfo
                    .WithTable(EaTable.t_attribute)
                    .WithProperty("type", dataReader["Type"].ToInvariantString());

                metaInfoBuilder.WithModelPosition(dataReader);

                // If ID or Object_ID is not an integer, the row gets a warning and is dropped
                // entirely: no map entries and no model element.
                if (!int.TryParse(idStr, out var idStrInt))
                {
                    reader.AddError(identifier, new UnexpectedTypeReadErrorInfo("ID", idStr, typeof(int), Category.Warning));
                    return;
                }

                if (!int.TryParse(classIdStr, out var classIdInt))
                {
                    reader.AddError(identifier, new UnexpectedTypeReadErrorInfo("Object_ID", classIdStr, typeof(int), Category.Warning));
                    return;
                }

                // StyleEx_ID is optional. An empty value keeps -1. An unparseable value raises
                // only an Info entry, leaves 0 from TryParse, and the row is still kept.
                int styleExIdInt = -1;
                if (!string.IsNullOrEmpty(styleExId) && !int.TryParse(styleExId, out styleExIdInt))
                {
                    reader.AddError(identifier, new UnexpectedTypeReadErrorInfo("StyleEx_ID", styleExId, typeof(int), Category.Info));
                }

                metaInfoBuilder.CalculateEaType();

                var attributeTableEntry = new AttributeTableEntry(identifier, idStrInt, classIdInt, styleExIdInt);

                // Dictionary.Add throws ArgumentException if the same ID appears twice, which ends
                // the read instead of reporting a row error.
                attributeIdMap.Add(idStrInt, attributeTableEntry);

                // A repeated guid is reported, but the row still stays in attributeIdMap and is
                // still emitted as a model element; only the guid map keeps the first ID.
                if (guidAttributeIdMap.ContainsKey(identifier))
                {
                    reader.AddError(identifier, new DuplicateGuidErrorInfo("Guid", ErrorCode.Reader | ErrorCode.EaDb), this.SqlFactory.DbConnection.DataSource, this.TableName);
                }
                else
                {
                    guidAttributeIdMap.Add(identifier, idStrInt);
                }

                reader.AddModelElement(objectBuilder.ToIntermediateObject());
            });
        }
    }
}

/*
 * Reads the attribute constraints table into a cache keyed by attribute id, then links each
 * constraint to its attribute. ReadAllTableEntries must run first. It puts a new map on the
 * TableCache and fills it row by row, and it also emits each valid row as an intermediate model
 * element. ResolveIdToGuidReferencesUsingCache then walks that map and looks each attribute id up
 * in the attribute map stored in the same cache. It adds a reference from the constraint to the
 * attribute or to a Property surrogate. Rows whose Object_ID or Attribute_ID is not an integer are
 * reported as warnings and dropped.
 */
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
using MelteBex.WeltaTro.ErrorHandling;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableReader
{
    public sealed class AttributeConstraintsTableReader : ITableReader
    {
        private ISqlFactory sqlFactory;

        public ISqlFactory SqlFactory
        {
            get { return this.sqlFactory; }
            set { this.sqlFactory = value; }
        }

        internal AttributeConstraintsTableReader(ISqlFactory sqlFactory)
        {
            this.SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            Dictionary<int, IList<AttributeConstraintTableEntry>> attributeIdAttributeConstraintMap = new Dictionary<int, IList<AttributeConstraintTableEntry>>();

            // The map is put on the cache before any row is read, so the cache holds it even if
            // reading stops partway; the resolve step treats a null map as "not read yet".
            tableCache.AttributeConstraints = attributeIdAttributeConstraintMap;

            this.ReadAttributeConstraintsTable(attributeIdAttributeConstraintMap, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            IDictionary<int, IList<AttributeConstraintTableEntry>> attributeIdAttributeConstraintMap = tableCache.AttributeConstraints;
            // Null here means ReadAllTableEntries has not yet run for this cache.
            if (attributeIdAttributeConstraintMap == null)
            {
                throw new ArgumentException("You have to read all table entries before resolving the id to guid references.");
            }

            foreach (IList<AttributeConstraintTableEntry> attributeConstraints in attributeIdAttributeConstraintMap.Values)
            {
                foreach (AttributeConstraintTableEntry attributeConstraint in attributeConstraints)
                {
                    Identifier attributeIdentifier = this.ResolveAttributeFkIdentifier(tableCache, reader, attributeConstraint);
                    if (attributeIdentifier != null)
                    {
                        reader.AddIntermediateReference(new IntermediateReference(attributeConstraint.Identifier, attributeIdentifier, "Attribute ID"));
                    }
                }
            }
        }

        private void ReadAttributeConstraintsTable(IDictionary<int, IList<AttributeConstraintTableEntry>> attributeIdAttributeConstraintMap, EaDbReaderBase reader, string idWhere = null)
        {
            // The flag passed is true exactly when no idWhere filter will be appended to the
            // statement.
            string attributeConstraintsTableSql = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_attributeconstraints, string.IsNullOrEmpty(idWhere));

            if (!string.IsNullOrEmpty(idWhere))
            {
                // idWhere is a bare SQL condition; for example "Attribute_ID = 5" turns the query
                // into "... WHERE Attribute_ID = 5".
                attributeConstraintsTableSql = attributeConstraintsTableSql + " WHERE " + idWhere;
            }

            // The callback runs once per result row, and a return inside it skips only that row.
            SqlFactory.ExecuteQueryReadingFunc(attributeConstraintsTableSql, dataReader =>
            {
                string id = dataReader["Guid"].ToInvariantString();
                string parameterName = dataReader["Param"].ToInvariantString();
                string constraint = dataReader["Constraint"].ToInvariantString();
                string attributeId = dataReader["Attribute_ID"].ToInvariantString();
                // The identifier is derived from constraint text, parameter name and attribute id,
                // not from the Guid column, so two rows with equal values get the same identifier.
                Identifier identifier = (Identifier)GuidGenerator.GetGuid("t_attributeconstraints", constraint, parameterName, attributeId);

                IntermediateObjectBuilder objectBuilder = new IntermediateObjectBuilder(identifier);
                MetaInfoBuilder metaInfoBuilder = objectBuilder.MetaInfo;
                metaInfoBuilder.WithTable(EaTable.t_attributeconstraints);

                // Object_ID is stored on the builder before it is validated; validation happens
                // only after all columns are copied.
                string objectId = dataReader["Object_ID"].ToInvariantString();
                objectBuilder.WithColumnValue("Object_ID", objectId);
                objectBuilder.WithColumnValue("Constraint", constraint);
                objectBuilder.WithColumn("Type", dataReader);
                objectBuilder.WithColumn("Notes", dataReader);
                objectBuilder.WithColumnValue("Attribute_ID", attributeId);

                // On a parse failure the warning is filed under the generated identifier and the
                // row is dropped, so no table entry and no model element exist for it.
                if (!int.TryParse(objectId, out _))
                {
                    reader.AddError(identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.Warning));
                    return;
                }

                if (!int.TryParse(attributeId, out var idInt))
                {
                    reader.AddError(identifier, new UnexpectedTypeReadErrorInfo("Attribute_ID", attributeId, typeof(int), Category.Warning));
                    return;
                }

                // The EA type is computed only for rows that passed both integer checks.
                metaInfoBuilder.CalculateEaType();

                var attrConstrTableEntry = new AttributeConstraintTableEntry(identifier) { AttributeId_FK = idInt };
                // Constraints are grouped per attribute id; for example, two rows with
                // Attribute_ID 7 give map[7] a list of two entries in read order.
                if (attributeIdAttributeConstraintMap.TryGetValue(idInt, out var attributeConstraintTableEntries))
                {
                    attributeConstraintTableEntries.Add(attrConstrTableEntry);
                }
                else
                {
                    attributeConstraintTableEntries = new List<AttributeConstraintTableEntry> { attrConstrTableEntry };
                    attributeIdAttributeConstraintMap.Add(idInt, attributeConstraintTableEntries);
                }

                reader.AddModelElement(objectBuilder.ToIntermediateObject());
            });
        }

        /// <summary>
        /// Treats 0 and -1 as "no attribute set". A known id returns that attribute's identifier.
        /// An unknown id logs a MissingReference warning and returns the Property surrogate. An
        /// unset id logs a ReferenceNotSet warning and also returns the Property surrogate.
        /// </summary>
        private Identifier ResolveAttributeFkIdentifier(TableCache tableCache, EaDbReaderBase reader, AttributeConstraintTableEntry attributeConstraint)
        {
            if (attributeConstraint.AttributeId_FK != 0 && attributeConstraint.AttributeId_FK != -1)
            {
                // This map is filled by AttributesTableReader.ReadAllTableEntries on the same
                // cache, so that reader must run before this resolve step.
                if (tableCache.AttributeIdAttributeMap.TryGetValue(attributeConstraint.AttributeId_FK, out AttributeTableEntry attribute))
                {
                    return attribute.Identifier;
                }

                reader.AddError(attributeConstraint.Identifier, new MissingReferenceErrorInfo(Category.Warning, "Attribute ID", attributeConstraint.AttributeId_FK.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, EaTable.t_attributeconstraints.ToInvariantString());

                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property).Identifier;
            }

            reader.AddError(attributeConstraint.Identifier, new ReferenceNotSetErrorInfo(Category.Warning, "Attribute ID", "Attribute not set is not a referential integrity concerns.", ErrorCode.EaDb | ErrorCode.Reader), this.SqlFactory.DbConnection.DataSource, EaTable.t_attributeconstraints.ToInvariantString());

            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property).Identifier;
        }
    }
}

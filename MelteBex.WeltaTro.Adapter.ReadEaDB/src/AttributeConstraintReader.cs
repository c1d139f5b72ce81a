/*
 * Reads attribute constraint rows through the SQL factory, turns each row into an intermediate
 * object in the model store, and caches a SimpleIdEntry for it under its parsed attribute number.
 * CacheTableEntries must run before RestoreTableEntries, because it is what sets the shared
 * ItemEntryLists map on the table cache. The restore pass looks up each cached entry in the
 * cache's LayoutEntries and adds a reference from the constraint to the entry it finds. Rows whose
 * number or attribute id is not an integer get an error, and they are neither cached nor stored.
 */
using System.Data;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;

internal sealed class AttributeConstraintReader : TableReaderBase, ITableCacheWriter
{
    internal AttributeConstraintReader(ISqlFactory sqlFactory) : base(EaTable.t_attributeconstraints, sqlFactory) { }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        Dictionary<int, IList<SimpleIdEntry>> constraintMap = new Dictionary<int, IList<SimpleIdEntry>>();
        // The map is placed on the cache before reading, so the cache holds the very dictionary
        // that ReadTableInternal fills.
        tableCache.ItemEntryLists = constraintMap;
        ReadTableInternal(constraintMap, modelReader);
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        IDictionary<int, IList<SimpleIdEntry>> constraintMap = tableCache.ItemEntryLists;
        // A null map means CacheTableEntries has not filled the cache, so the method throws rather
        // than resolve nothing.
        if (constraintMap == null)
        {
            throw new ArgumentException("after calling ResolveReferences() you can not call this method.");
        }
        foreach (var constraintFromOneAttribute in constraintMap.Values)
        {
            foreach (SimpleIdEntry constraint in constraintFromOneAttribute)
            {
                Identifier otherId = TryGetIdFromRefId(tableCache, modelReader, constraint);
                if (otherId is not null)
                {
                    // The reference points from the constraint's own identifier to the identifier
                    // found by TryGetIdFromRefId, which may be the surrogate.
                    modelReader.AddReferenceToModel(new IntermediateReference(constraint.Identifier, otherId, ""), false);
                }
            }
        }
    }

    private void ReadTableInternal(IDictionary<int, IList<SimpleIdEntry>> constraintMap, RecordStoreReader modelReader, string? aliasId = null)
    {
        // With no alias the factory is asked for the plain statement; with an alias it gets false,
        // and a resource text plus the alias is appended to the statement.
        string sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_attributeconstraints, string.IsNullOrEmpty(aliasId));
        if (!string.IsNullOrEmpty(aliasId))
        {
            sql += ResourceStrings.GetString(49199) + aliasId;
        }
        SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
        {
            string guidPart = reader[ResourceStrings.GetString(49266)].ToInvariantString();
            string constraintId = reader[ResourceStrings.GetString(49248)].ToInvariantString();
            string attributeId = reader[ResourceStrings.GetString(49251)].ToInvariantString();
            // The identifier comes from the word "constraint", the constraint id and the guid
            // column, so one row gives the same identifier on every read.
            string id = GuidGenerator.GetGuid(new[] { "constraint", constraintId, guidPart });
            var intermedObjBuilder = new IntermediateObjectBuilder((Identifier)id);
            var metaBuilder = intermedObjBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaBuilder, Table);

            string numberText = reader[ResourceStrings.GetString(49174)].ToInvariantString();
            DbReaderExtensions.AddStringProperty(intermedObjBuilder, ResourceStrings.GetString(49174), numberText);
            DbReaderExtensions.AddStringProperty(intermedObjBuilder, ResourceStrings.GetString(49248), constraintId);
            DbReaderExtensions.AddStringFromReader(intermedObjBuilder, ResourceStrings.GetString(49272), reader);
            DbReaderExtensions.AddStringFromReader(intermedObjBuilder, ResourceStrings.GetString(49237), reader);
            DbReaderExtensions.AddStringProperty(intermedObjBuilder, ResourceStrings.GetString(49251), attributeId);

            // Only the integer form of the number text is checked and the parsed value is thrown
            // away; on failure the row is skipped after the error is recorded.
            if (!int.TryParse(numberText, out _))
            {
                ((ModelReaderBase)modelReader).AddError(intermedObjBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(49174), numberText, typeof(int), Category.InvalidContent));
                return;
            }
            // The parsed attribute id becomes the map key, e.g. "42" puts the entry under key 42.
            if (!int.TryParse(attributeId, out int aiValue))
            {
                ((ModelReaderBase)modelReader).AddError(intermedObjBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(49251), attributeId, typeof(int), Category.InvalidContent));
                return;
            }

            MetaInfoExtension.CalculateEaType(metaBuilder);
            SimpleIdEntry constraint = new SimpleIdEntry(intermedObjBuilder.Identifier)
            {
                Value = aiValue,
            };
            // Constraints of the same attribute share one list, and the first of them creates it.
            if (constraintMap.TryGetValue(aiValue, out var constraintList))
            {
                constraintList.Add(constraint);
            }
            else
            {
                constraintList = new List<SimpleIdEntry>();
                constraintList.Add(constraint);
                constraintMap.Add(aiValue, constraintList);
            }

            // Only rows that passed both integer checks reach the model store.
            modelReader.AddToModelStore(intermedObjBuilder.ToIntermediateObject());
        });
    }

    private Identifier TryGetIdFromRefId(TableCache tableCache, RecordStoreReader modelReader, SimpleIdEntry constraint)
    {
        // The values 0 and -1 count as an unset attribute and give a ReferenceNotSet error; any
        // other value missing from LayoutEntries gives a MissingReference error.
        if (constraint.Value != 0 && constraint.Value != -1)
        {
            if (tableCache.LayoutEntries.TryGetValue(constraint.Value, out TripleLinkEntry attribute))
            {
                return attribute.Identifier;
            }
            modelReader.ReportReadError(constraint.Identifier, new MissingReferenceErrorInfo(Category.InvalidContent, ResourceStrings.GetString(49197), constraint.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
        }
        else
        {
            modelReader.ReportReadError(constraint.Identifier, new ReferenceNotSetErrorInfo(Category.InvalidContent, ResourceStrings.GetString(49197), "Attribute_ID", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
        }
        // Both error paths end here, so the method never returns null and the caller's null check
        // never skips a constraint.
        return LostAndFound.Instance.GetSurrogate(AllUmlTypes.EA_Diagram).Identifier;
    }
}

/*
 * Reads the t_attributetag rows and links each tag to the attribute it belongs to.
 * CacheTableEntries puts two new maps on the shared TableCache as GroupEntries and GroupIdsByKey
 * and fills them through FillAttributeTagMaps, which also adds each parsed row's object to the
 * model store. RestoreTableEntries then resolves each tag's Value against LayoutEntries, the
 * attribute map filled by AttributeReader.CacheTableEntries, so that method must have run first.
 */
using System;
using System.Collections.Generic;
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

/// <summary>
/// Provides an implementation for reading entries of the t_attributetag table
/// </summary>
internal sealed class AttributeTagReader : TableReaderBase, ITableCacheWriter
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the t_attributetag reader.
    /// </summary>
    /// <param name="statementsFactory">SQl statements factory</param>
    internal AttributeTagReader(ISqlFactory statementsFactory) : base(EaTable.t_attributetag, statementsFactory)
    {
    }

    #endregion

    #region ITableCacheWriter member

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var tagIdTable = new Dictionary<int, IdValueEntry>();
        tableCache.GroupEntries = tagIdTable;
        var tagGuidTable = new Dictionary<Identifier, int>();
        tableCache.GroupIdsByKey = tagGuidTable;

        FillAttributeTagMaps(tagIdTable, tagGuidTable, modelReader);
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        Dictionary<int, IdValueEntry> tags = tableCache.GroupEntries;
        Dictionary<int, TripleLinkEntry> attributes = tableCache.LayoutEntries;
        // If either map is null, the method throws ArgumentException before any reference is
        // added.
        if (tags == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(52686));
        }
        if (attributes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(52323));
        }

        foreach (IdValueEntry tag in tags.Values)
        {
            // Both 0 and -1 mean the owning attribute is unset. A value found in LayoutEntries
            // gives a direct reference. A value that is not found gives a reference to a
            // Property-typed LostAndFound surrogate plus a missing-reference error. An unset value
            // gives the same surrogate reference with a reference-not-set error.
            if (tag.Value != 0 && tag.Value != -1)
            {
                if (attributes.TryGetValue(tag.Value, out TripleLinkEntry attribute))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(tag.Identifier, attribute.Identifier, ResourceStrings.GetString(52475)), false);
                    continue;
                }

                IReadOnlyIntermediateObject missingOwner = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
                modelReader.AddReferenceToModel(new IntermediateReference(tag.Identifier, missingOwner.Identifier, ResourceStrings.GetString(52475)), false);
                modelReader.ReportReadError(tag.Identifier,
                    new MissingReferenceErrorInfo(Category.Error, ResourceStrings.GetString(52475), tag.Value.ToInvariantString()),
                    SqlFactory.DbConnection.DataSource, ProviderName);
                continue;
            }

            IReadOnlyIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
            modelReader.AddReferenceToModel(new IntermediateReference(tag.Identifier, surrogate.Identifier, ResourceStrings.GetString(52475)), false);
            modelReader.ReportReadError(tag.Identifier,
                new ReferenceNotSetErrorInfo(Category.Error, ResourceStrings.GetString(52475), ResourceStrings.GetString(52469), ErrorCode.EaDb | ErrorCode.Reader),
                SqlFactory.DbConnection.DataSource, ProviderName);
        }
    }

    #endregion

    #region Methods

    private void FillAttributeTagMaps(IDictionary<int, IdValueEntry> tagIdToEntry,
        IDictionary<Identifier, int> tagGuidToId, RecordStoreReader modelReader, string partialFilter = null)
    {
        // The filter is handled as in the attribute reader: an empty filter requests the statement
        // with true, and a non-empty one requests it with false and appends " and " plus the
        // filter.
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_attributetag, string.IsNullOrEmpty(partialFilter));
        if (!string.IsNullOrEmpty(partialFilter))
        {
            query += $" and {partialFilter}";
        }

        SqlFactory.ExecuteQueryReadingFunc(query, (IDataReader reader) =>
            {
                var guidString = reader[ResourceStrings.GetString(51572)].ToInvariantString();
                IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)guidString);
                var metaInfoBuilder = builder.MetaInfo;

                DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);

                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(51612), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(51596), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(51629), reader);

                // The attribute id column is read before the id check, but both values must parse
                // as integers. Either failure records an error and returns, so the row creates
                // neither a cache entry nor a model object.
                var attributeIdString = reader[ResourceStrings.GetString(51711)].ToInvariantString();
                var idString = reader[ResourceStrings.GetString(51554)].ToInvariantString();
                if (!int.TryParse(idString, out int id))
                {
                    ((ModelReaderBase)modelReader).AddError(builder.Identifier, (IErrorInfo)new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(51554), idString, typeof(int), Category.Error));
                    return;
                }

                if (!int.TryParse(attributeIdString, out int attributeId))
                {
                    ((ModelReaderBase)modelReader).AddError(builder.Identifier, (IErrorInfo)new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(51711), attributeIdString, typeof(int), Category.Error));
                    return;
                }

                MetaInfoExtension.CalculateEaType(metaInfoBuilder);

                // The entry stores only the GUID and the owning attribute id; the tag's own id is
                // the map key.
                var entry = new IdValueEntry(builder.Identifier, attributeId);
                // For a repeated GUID, only the first row enters both maps and no error is
                // reported. Every such row still adds its object to the model store.
                if (!tagGuidToId.ContainsKey(builder.Identifier))
                {
                    tagIdToEntry.Add(id, entry);
                    tagGuidToId.Add(builder.Identifier, id);
                }

                modelReader.AddToModelStore(builder.ToIntermediateObject());
            });
    }
    #endregion
}

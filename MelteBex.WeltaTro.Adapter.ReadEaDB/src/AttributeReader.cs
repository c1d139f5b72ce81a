/*
 * Reads the t_attribute rows into intermediate objects, then links each attribute to its owner.
 * CacheTableEntries creates two maps, stores them on the shared TableCache as LayoutEntries and
 * LayoutIdsByKey, and fills them through FillAttributeMaps. That method also adds each parsed
 * row's object to the model store. RestoreTableEntries runs afterwards: it reads LayoutEntries
 * together with PageEntries from the same cache and adds references or read errors to the model
 * reader. A required link that is unset or cannot be resolved is pointed at a LostAndFound class
 * surrogate, so the attribute still has a target.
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
/// Provides an implementation for reading entries of the t_attribute table
/// </summary>
internal sealed class AttributeReader : TableReaderBase, ITableCacheWriter
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the t_attribute reader.
    /// </summary>
    /// <param name="statementsFactory">SQl statements factory</param>
    internal AttributeReader(ISqlFactory statementsFactory) : base(EaTable.t_attribute, statementsFactory)
    { }

    #endregion

    #region ITableCacheWriter member

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // The maps are put on the cache before they are filled, so the cache holds the same
        // instances that FillAttributeMaps fills in. A later reader sees the finished contents.
        var attrIdTable = new Dictionary<int, TripleLinkEntry>();
        tableCache.LayoutEntries = attrIdTable;
        var attrGuidTable = new Dictionary<Identifier, int>();
        tableCache.LayoutIdsByKey = attrGuidTable;

        this.FillAttributeMaps(attrIdTable, attrGuidTable, modelReader);
    }

    public void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        // Both maps must already be on the cache. If either is null, the method throws
        // ArgumentException before any reference is added, so it must run after LayoutEntries and
        // PageEntries are set.
        Dictionary<int, TripleLinkEntry> attributes = tableCache.LayoutEntries;
        Dictionary<int, DiagramEntry> owners = tableCache.PageEntries;
        if (attributes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(49302));
        }
        if (owners == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(49958));
        }

        foreach (TripleLinkEntry attribute in attributes.Values)
        {
            // Both 0 and -1 count as an unset Middle value. A set value found in PageEntries gives
            // a plain reference. A set value that is not found, and an unset value, both fall back
            // to a surrogate reference; they differ only in the error recorded, missing reference
            // versus reference not set.
            if (attribute.Middle != 0 && attribute.Middle != -1)
            {
                if (owners.TryGetValue(attribute.Middle, out DiagramEntry owner))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(attribute.Identifier, owner.Identifier, ResourceStrings.GetString(50104)), false);
                }
                else
                {
                    // The surrogate keeps the attribute linked to a Class-typed placeholder, and
                    // the error records the unresolved Middle value as text.
                    IReadOnlyIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                    modelReader.AddReferenceToModel(new IntermediateReference(attribute.Identifier, surrogate.Identifier, ResourceStrings.GetString(50104)), false);
                    modelReader.ReportReadError(attribute.Identifier,
                        new MissingReferenceErrorInfo(Category.Error, ResourceStrings.GetString(50104), attribute.Middle.ToInvariantString()),
                        SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                IReadOnlyIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                modelReader.AddReferenceToModel(new IntermediateReference(attribute.Identifier, surrogate.Identifier, ResourceStrings.GetString(50104)), false);
                modelReader.ReportReadError(attribute.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, ResourceStrings.GetString(50104), ResourceStrings.GetString(50091), ErrorCode.EaDb | ErrorCode.Reader),
                    SqlFactory.DbConnection.DataSource, ProviderName);
            }

            // End is optional: 0 or -1 adds nothing and records no error. An unresolved End value
            // records a missing-reference error but adds no surrogate reference.
            if (attribute.End != 0 && attribute.End != -1)
            {
                if (owners.TryGetValue(attribute.End, out DiagramEntry endEntry))
                {
                    modelReader.AddReferenceToModel(new IntermediateReference(attribute.Identifier, endEntry.Identifier, ResourceStrings.GetString(50065)), false);
                }
                else
                {
                    modelReader.ReportReadError(attribute.Identifier,
                        new MissingReferenceErrorInfo(ResourceStrings.GetString(50065), attribute.End.ToInvariantString()),
                        SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
        }
    }

    #endregion

    #region Table specific methods
    /// <summary>
    /// Filters and reads Attribute Data with filter partialFilter (optional where condition)
    /// </summary>
    /// <param name="attrIdToEntry"></param>
    /// <param name="attrGuidToId"></param>
    /// <param name="modelReader"></param>
    /// <param name="partialFilter"></param>
    private void FillAttributeMaps(
                                    IDictionary<int, TripleLinkEntry> attrIdToEntry,
                                    IDictionary<Identifier, int> attrGuidToId, 
                                    RecordStoreReader modelReader,
                                    string partialFilter = null)
    {
        // With no filter, the statement is requested with true and used as is. With a filter such
        // as x = 1, it is requested with false and " and x = 1" is appended, so the returned
        // statement must accept an extra and-condition at its end.
        string query = SqlFactory.ProvideSqlStatement(SqlStatements.t_attribute, string.IsNullOrEmpty(partialFilter));
        if (!string.IsNullOrEmpty(partialFilter))
        {
            query += $" and {partialFilter}";
        }

        // The callback runs once per result row. Each row becomes one intermediate object keyed by
        // its EA_GUID value.
        SqlFactory.ExecuteQueryReadingFunc(query, (IDataReader reader) =>
            {
                var guidString = reader["EA_GUID"].ToInvariantString();
                var builder = new IntermediateObjectBuilder((Identifier)guidString);
                var metaInfoBuilder = builder.MetaInfo;

                DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, Table);
                DbReaderExtensions.AddInfoTagFromReader(metaInfoBuilder, ResourceStrings.GetString(49776), reader);

                // These three columns are read as strings first because they are parsed to
                // integers below and also stored as properties.
                var classifierString = reader[ResourceStrings.GetString(50076)].ToInvariantString();
                var idString = reader[ResourceStrings.GetString(49719)].ToInvariantString();
                var objectIdString = reader[ResourceStrings.GetString(49676)].ToInvariantString();

                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49666), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49688), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49682), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50125), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49725), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49789), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49985), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50172), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50161), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49765), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49759), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49776), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49751), reader);
                DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(49719), idString);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49716), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50150), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50138), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49706), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49698), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49985), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50098), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50060), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(50050), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49725), reader);
                DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(49784), reader);
                DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(50076), classifierString);

                // A row whose id or object id is not an integer is reported as an error and
                // skipped. No cache entry and no model object are created, and the properties
                // already added to the builder are discarded.
                if (!int.TryParse(idString, out int id))
                {
                    ((ModelReaderBase)modelReader).AddError(builder.Identifier, (IErrorInfo)new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(49719), idString, typeof(int), Category.Error));
                    return;
                }
                if (!int.TryParse(objectIdString, out int object_Id))
                {
                    ((ModelReaderBase)modelReader).AddError(builder.Identifier, (IErrorInfo)new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(49676), objectIdString, typeof(int), Category.Error));
                    return;
                }

                // The classifier is optional. An empty value keeps -1. A non-numeric value such as
                // "abc" makes TryParse set classifierId to 0 and only records a warning, so the
                // entry is still created with 0.
                int classifierId = -1;
                if (!string.IsNullOrEmpty(classifierString) && !int.TryParse(classifierString, out classifierId))
                {
                    ((ModelReaderBase)modelReader).AddError(builder.Identifier, (IErrorInfo)new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(50076), classifierString, typeof(int), Category.Warning));
                }

                MetaInfoExtension.CalculateEaType(metaInfoBuilder);

                var entry = new TripleLinkEntry(builder.Identifier, id, object_Id, classifierId);
                // Add requires each id to be unique within one fill; a repeated id throws
                // ArgumentException out of the callback.
                attrIdToEntry.Add(id, entry);
                // For a repeated GUID, the GUID map keeps the first id and the duplicate is
                // reported. The row still gets its id entry and its model object.
                if (!attrGuidToId.ContainsKey(builder.Identifier))
                {
                    attrGuidToId.Add(builder.Identifier, id);
                }
                else
                {
                    modelReader.ReportReadError(builder.Identifier,
                        new DuplicateGuidErrorInfo(ResourceStrings.GetString(49747), ErrorCode.Reader | ErrorCode.EaDb),
                        SqlFactory.DbConnection.DataSource, ProviderName);
                }

                modelReader.AddToModelStore(builder.ToIntermediateObject());
            }
        );
    }
    #endregion
}

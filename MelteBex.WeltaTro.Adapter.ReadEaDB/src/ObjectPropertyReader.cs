/*
 * Reads rows of the object properties table into intermediate model objects and records, for each
 * row, an integer value that later links it to an entry of the cache's PageEntries.
 * CacheTableEntries runs first. It publishes two empty dictionaries on the TableCache and fills
 * them through the query callback. RestoreTableEntries needs PageEntries to be filled already. It
 * turns each recorded value into a model reference and falls back to a lost-and-found diagram
 * surrogate when the value cannot be resolved.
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

internal sealed class ObjectPropertyReader : TableReaderBase, ITableCacheWriter
{
    internal ObjectPropertyReader(ISqlFactory sqlFactory) : base(EaTable.t_objectproperties, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        var entriesById = new Dictionary<int, StyleEntry>();
        // The dictionaries are assigned to the cache before the query runs, so the cache holds the
        // same instances that the callback fills.
        tableCache.SectionEntries = entriesById;
        var idByIdentifier = new Dictionary<Identifier, int>();
        tableCache.ConnectorIdsByKey = idByIdentifier;
        QueryAndProcessObjectProperties(entriesById, idByIdentifier, reader);
    }

    /// <summary>
    /// Throws ArgumentException when either cache section is null, so CacheTableEntries of this
    /// reader and of the reader that fills PageEntries must run first.
    /// </summary>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        var styleEntries = tableCache.SectionEntries;
        var diagramEntries = tableCache.PageEntries;

        if (styleEntries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(62319));
        }

        if (diagramEntries == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(62343));
        }

        foreach (var styleEntry in styleEntries.Values)
        {
            // Values 0 and -1 both count as no reference; any other value must be a key of
            // PageEntries.
            if (styleEntry.Value != 0 && styleEntry.Value != -1)
            {
                if (diagramEntries.TryGetValue(styleEntry.Value, out var diagramEntry))
                {
                    reader.AddReferenceToModel(new IntermediateReference(styleEntry.Identifier, diagramEntry.Identifier, ResourceStrings.GetString(61986)), false);
                    // A resolved reference skips the surrogate below, and both error branches fall
                    // through to it, so each entry gets exactly one reference. For example, Value
                    // 42 with no page entry 42 reports a missing reference and then points at the
                    // surrogate.
                    continue;
                }

                reader.ReportReadError(styleEntry.Identifier, new MissingReferenceErrorInfo(Category.Semantic, ResourceStrings.GetString(61986),
                    styleEntry.Value.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
            }
            else
            {
                reader.ReportReadError(styleEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Semantic, ResourceStrings.GetString(61986),
                    ResourceStrings.GetString(61980), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
            }

            var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Diagram);
            reader.AddReferenceToModel(new IntermediateReference(styleEntry.Identifier, surrogate.Identifier, ResourceStrings.GetString(61986)), false);
        }
    }

    private void QueryAndProcessObjectProperties(IDictionary<int, StyleEntry> outEntriesById, IDictionary<Identifier, int> outIdByIdentifier,
        RecordStoreReader reader, string whereClause = null)
    {
        // With no where clause the factory is asked for the complete statement; otherwise its
        // result is extended by a resource-string joiner followed by the clause.
        var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectproperties, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(64805) + whereClause;
        }

        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, dataRecord =>
        {
            var idText = dataRecord[ResourceStrings.GetString(58446)].ToInvariantString();

            var builder = new IntermediateObjectBuilder((Identifier)idText);

            var metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, Table);

            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58438), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58540), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58557), dataRecord);

            var propertyIdText = dataRecord[ResourceStrings.GetString(58551)].ToInvariantString();
            var targetIdText = dataRecord[ResourceStrings.GetString(58534)].ToInvariantString();

            // A row whose two key columns do not parse as integers is reported and dropped, so it
            // is neither cached nor added to the model store.
            if (!int.TryParse(propertyIdText, out var propertyId))
            {
                ((ModelReaderBase)reader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(58551),
                    propertyIdText, typeof(int), Category.Semantic));
                return;
            }

            if (!int.TryParse(targetIdText, out var targetId))
            {
                ((ModelReaderBase)reader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(58534),
                    targetIdText, typeof(int), Category.Semantic));
                return;
            }

            MetaInfoExtension.CalculateEaType(metaInfo);

            var tableEntry = new StyleEntry(builder.Identifier, targetId);

            // Only the first row with a given identifier is cached; Dictionary.Add still throws if
            // a later row with a new identifier repeats an already cached propertyId.
            if (!outIdByIdentifier.ContainsKey(builder.Identifier))
            {
                outEntriesById.Add(propertyId, tableEntry);
                outIdByIdentifier.Add(builder.Identifier, propertyId);
            }

            // The object is added to the store even when its identifier was already cached, and
            // the returned value is not checked here.
            reader.AddToModelStore(builder.ToIntermediateObject());
        });
    }
}

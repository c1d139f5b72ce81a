/*
 * Reads operation parameter rows into intermediate model objects and caches two integer links per
 * row, which RestoreTableEntries later resolves. CacheTableEntries publishes empty LinkEntries and
 * LinkIdsByKey dictionaries on the TableCache and fills them while the query streams rows. The
 * cache keys are a running row index rather than database ids, so they only have meaning inside
 * this cache. RestoreTableEntries needs FeatureEntries and PageEntries to be filled already. It
 * resolves First against FeatureEntries and Second against PageEntries, adding no surrogate for
 * links it cannot resolve.
 */
using MelteBex.DataModels.EaDb;

using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.ModelReaders;
using System;
using System.Collections.Generic;
using System.Data;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

internal sealed class OperationParamReader : TableReaderBase, ITableCacheWriter
{
    internal OperationParamReader(ISqlFactory sqlFactory) : base(EaTable.t_operationparams, sqlFactory)
    {
    }

    public void CacheTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        var globalUidToOperationParameterTable = new Dictionary<int, OrderEntry>();
        // Assigned before querying so that the cache holds the same instances the callback fills.
        tableCache.LinkEntries = globalUidToOperationParameterTable;
        var elementIdCache = new Dictionary<Identifier, int>();
        tableCache.LinkIdsByKey = elementIdCache;
        QueryAndProcessOperationParameters(globalUidToOperationParameterTable, elementIdCache, reader);
    }

    /// <summary>
    /// Throws ArgumentException if any of the three cache sections is null, so the readers filling
    /// them must have cached first.
    /// </summary>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader reader)
    {
        var operationParameterTable = tableCache.LinkEntries;
        var portTable = tableCache.FeatureEntries;
        var diagramTable = tableCache.PageEntries;

        if (operationParameterTable == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(61175));
        }

        if (portTable == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(59652));
        }

        if (diagramTable == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(59804));
        }

        foreach (var operationParameterTableEntry in operationParameterTable.Values)
        {
            // Values 0 and -1 both mean the link is not set; an unset First is reported as a
            // semantic error, while an unset Second below passes silently.
            if (operationParameterTableEntry.First != 0 && operationParameterTableEntry.First != -1)
            {
                if (portTable.TryGetValue(operationParameterTableEntry.First, out var portEntry))
                {
                    reader.AddReferenceToModel(new IntermediateReference(operationParameterTableEntry.Identifier,
                        portEntry.Identifier, ResourceStrings.GetString(59447)), false);
                }
                else
                {
                    // No surrogate reference is added, so a parameter whose First cannot be
                    // resolved simply lacks this link in the model.
                    reader.ReportReadError(operationParameterTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Semantic, ResourceStrings.GetString(59447),
                        operationParameterTableEntry.First.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
            else
            {
                reader.ReportReadError(operationParameterTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Semantic, ResourceStrings.GetString(59447),
                    ResourceStrings.GetString(59441), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, ProviderName);
            }

            if (operationParameterTableEntry.Second != 0 && operationParameterTableEntry.Second != -1)
            {
                if (diagramTable.TryGetValue(operationParameterTableEntry.Second, out var diagramEntry))
                {
                    reader.AddReferenceToModel(new IntermediateReference(operationParameterTableEntry.Identifier,
                        diagramEntry.Identifier, ResourceStrings.GetString(59426)), false);
                }
                else
                {
                    // A dangling Second is only reported as a warning, unlike the semantic error
                    // raised for First.
                    reader.ReportReadError(operationParameterTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Warning, ResourceStrings.GetString(59426),
                        operationParameterTableEntry.Second.ToInvariantString()), SqlFactory.DbConnection.DataSource, ProviderName);
                }
            }
        }
    }

    private void QueryAndProcessOperationParameters(IDictionary<int, OrderEntry> outElementTableEntries, IDictionary<Identifier, int> outIdTable,
        RecordStoreReader reader, string whereClause = null)
    {
        var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationparams, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(60217) + whereClause;
        }

        // The callback captures this counter and advances it only for rows that reach the cache,
        // so keys run 0, 1, 2 without gaps in read order. For example, three rows where the middle
        // one is a duplicate get keys 0 and 1.
        var j = 0;

        SqlFactory.ExecuteQueryReadingFunc(sqlStatement, dataRecord =>
        {
            var elementId = dataRecord[ResourceStrings.GetString(58352)].ToInvariantString();

            var builder = new IntermediateObjectBuilder((Identifier)elementId);

            var metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, Table);

            // Read before the string columns so the same text can be stored as a property and
            // parsed further down.
            var secondIdText = dataRecord[ResourceStrings.GetString(58344)].ToInvariantString();

            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58304), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(57907), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58333), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(57901), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58316), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58324), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58328), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(58310), dataRecord);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(57915), dataRecord);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(58344), secondIdText);

            // The same column was already copied as one string by the call above; here it is split
            // into pairs and each pair becomes its own property.
            var pairs = PairParser.ParsePairs(dataRecord[ResourceStrings.GetString(57915)].ToInvariantString(), ResourceStrings.GetString(57915), false);
            foreach (var pair in pairs)
            {
                DbReaderExtensions.AddStringProperty(builder, pair.Item1, pair.Item2);
            }

            var firstIdText = dataRecord[ResourceStrings.GetString(57896)].ToInvariantString();
            // An unparsable First drops the row before anything is stored or cached.
            if (!int.TryParse(firstIdText, out var firstId))
            {
                ((ModelReaderBase)reader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(57896),
                    firstIdText, typeof(int), Category.Semantic));
                return;
            }

            // -1 stands for an empty second column, and RestoreTableEntries treats it as unset.
            var secondId = -1;
            if (!string.IsNullOrEmpty(secondIdText))
            {
                // On failure int.TryParse leaves secondId at 0, which RestoreTableEntries also
                // treats as unset, while the row itself is kept with only a warning. For example,
                // "abc" yields a warning and a Second of 0.
                if (!int.TryParse(secondIdText, out secondId))
                {
                    ((ModelReaderBase)reader).AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(58344),
                        secondIdText, typeof(int), Category.Warning));
                }
            }

            MetaInfoExtension.CalculateEaType(metaInfo);

            var tableEntry = new OrderEntry(builder.Identifier, firstId, secondId);

            // A false result from the store is reported as a duplicate id, and the row is then
            // kept out of both cache dictionaries without advancing the counter.
            if (!reader.AddToModelStore(builder.ToIntermediateObject()))
            {
                ((ModelReaderBase)reader).AddError(builder.Identifier, new DuplicateGuidErrorInfo(ProviderName, ErrorCode.DuplicateGuid));
                return;
            }

            outElementTableEntries.Add(j, tableEntry);
            outIdTable.Add(builder.Identifier, j);
            j += 1;
        });
    }
}

/*
 * Loads the connector constraint table and later links each loaded constraint to its owning shape.
 * CacheTableEntries must run first: it queries every row, turns each valid row into an
 * intermediate object in the model store, and groups the matching OwnerRefEntry records in a
 * dictionary stored in cache.SegmentEntryLists. RestoreTableEntries then reads that dictionary
 * back and resolves each entry's integer key against cache.ShapeEntries. Rows or keys that cannot
 * be resolved are reported as read errors rather than thrown.
 */
using System;
using System.Collections.Generic;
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
using System.Data;

internal sealed class ConnectorTableLoader : TableReaderBase, ITableCacheWriter
{
    public ConnectorTableLoader(ISqlFactory sqlFactory)
        : base(EaTable.t_connectorconstraint, sqlFactory)
    {
    }

    /// <inheritdoc />
    public void CacheTableEntries(TableCache cache, RecordStoreReader repository)
    {
        // The dictionary is assigned to the cache before it is filled, so the cache and the reader
        // below share the same instance.
        var dictionary = new Dictionary<int, IList<OwnerRefEntry>>();
        cache.SegmentEntryLists = dictionary;
        this.ReadConnectorConstraints(dictionary, repository);
    }

    /// <summary>
    /// Keys are the integer parsed from the value column; each key holds every entry that parsed to
    /// it, in read order.
    /// </summary>
    private void ReadConnectorConstraints(Dictionary<int, IList<OwnerRefEntry>> cache, RecordStoreReader repository, string condition = null)
    {
        // The flag tells the factory whether a condition is absent; CacheTableEntries passes no
        // condition, so the unfiltered statement is requested.
        var sql = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_connectorconstraint, string.IsNullOrEmpty(condition));
        if (!string.IsNullOrEmpty(condition))
        {
            sql = sql + @" WHERE " + condition;
        }

        this.SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
        {
            string value = StringExtensions.ToInvariantString(reader[ResourceStrings.GetString(52540)]);
            string guid = StringExtensions.ToInvariantString(reader[ResourceStrings.GetString(52515)]);
            string refGuid = StringExtensions.ToInvariantString(reader[ResourceStrings.GetString(52526)]);
            string type = StringExtensions.ToInvariantString(reader[ResourceStrings.GetString(52507)]);
            // A row without a guid cannot get a stable identifier, so it is reported under value
            // plus separator plus refGuid and skipped.
            if (string.IsNullOrEmpty(guid))
            {
                repository.ReportReadError((Identifier)(value + ResourceStrings.GetString(52492) + refGuid), new MissingReferenceErrorInfo(ResourceStrings.GetString(52490), value), this.SqlFactory.DbConnection.DataSource, this.ProviderName);
                return;
            }

            // The identifier is generated from a fixed prefix together with guid and refGuid, so
            // it depends on both columns.
            string identifier = GuidGenerator.GetGuid(new[] { ResourceStrings.GetString(52484), guid, refGuid });
            var intermediateObject = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoBuilder = intermediateObject.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, this.Table);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(52507), type);
            DbReaderExtensions.AddStringProperty(intermediateObject, ResourceStrings.GetString(52540), value);
            DbReaderExtensions.AddStringProperty(intermediateObject, ResourceStrings.GetString(52526), refGuid);
            DbReaderExtensions.AddStringFromReader(intermediateObject, ResourceStrings.GetString(52592), reader);
            DbReaderExtensions.AddStringProperty(intermediateObject, ResourceStrings.GetString(52507), type);
            // The properties are added before the value is parsed, so the error can name the
            // object's identifier. A row whose value is not an integer is neither cached nor added
            // to the model store.
            if (!int.TryParse(value, out var ea_id))
            {
                ((ModelReaderBase)repository).AddError(intermediateObject.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(52540), value, typeof(int), Category.Model));
                return;
            }

            MetaInfoExtension.CalculateEaType(metaInfoBuilder);
            var model = new OwnerRefEntry(intermediateObject.Identifier)
            {
                Value = ea_id,
            };
            // Two rows with value "42" end up as a two-item list under key 42.
            if (cache.TryGetValue(ea_id, out var entries))
            {
                entries.Add(model);
            }
            else
            {
                entries = new List<OwnerRefEntry>() { model };
                cache.Add(ea_id, entries);
            }

            repository.AddToModelStore(intermediateObject.ToIntermediateObject());
        });
    }

    /// <inheritdoc />
    public override void RestoreTableEntries(TableCache cache, RecordStoreReader repository)
    {
        // A null here means CacheTableEntries has not filled this cache.
        var segmentEntryLists = cache.SegmentEntryLists;
        if (segmentEntryLists == null)
        {
            throw new ArgumentException(@"Not set");
        }

        foreach (var entries in segmentEntryLists.Values)
        {
            foreach (var entry in entries)
            {
                var foreignKey = this.GetOwnerIdentifier(cache, repository, entry);
                if (foreignKey != null)
                {
                    // A reference is added only when the lookup result is not null.
                    repository.AddReferenceToModel(new IntermediateReference(entry.Identifier, foreignKey, ResourceStrings.GetString(52083)), false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the identifier of the shape whose key equals entry.Value. A value of 0 or -1 counts
    /// as "not set". If the value is set but has no matching shape, a missing-reference error is
    /// reported. Both failure paths return the connector surrogate from LostAndFound, so the
    /// reference still gets a target. For example, a value of 17 with no shape 17 takes the
    /// missing-reference path.
    /// </summary>
    private Identifier GetOwnerIdentifier(TableCache cache, RecordStoreReader repository, OwnerRefEntry entry)
    {
        if (entry.Value != 0 && entry.Value != -1)
        {
            if (cache.ShapeEntries.TryGetValue(entry.Value, out var entry1))
            {
                return entry1.Identifier;
            }

            repository.ReportReadError(
                entry.Identifier, new MissingReferenceErrorInfo(Category.Model, ResourceStrings.GetString(52067), entry.Value.ToInvariantString()),
                this.SqlFactory.DbConnection.DataSource, this.ProviderName);
            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector).Identifier;
        }

        repository.ReportReadError(entry.Identifier, new ReferenceNotSetErrorInfo(Category.Model, ResourceStrings.GetString(52067), ResourceStrings.GetString(52061), ErrorCode.EaDb | ErrorCode.Reader), this.SqlFactory.DbConnection.DataSource, this.ProviderName);
        return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Connector).Identifier;
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;

/// <summary>Reads data from the t_taggedvalue table</summary>
internal sealed class ObjectReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>Initializes a new instance of the <see cref="ObjectReader"/> class.</summary>
    /// <param name="sqlFactory">The sql factory used to generate Sql queries</param>
    internal ObjectReader(ISqlFactory sqlFactory)
        : base(EaTable.t_taggedvalue, sqlFactory)
    {
    }

    /// <summary>Reads the tagged values and stores them in the given cache.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the read objects</param>
    public void CacheTableEntries(TableCache context, RecordStoreReader writer)
    {
        // The dictionaries are published to the context before reading, so the context always
        // holds them, even if the query returns no rows.
        Dictionary<int, AttributeEntry> attributes = new Dictionary<int, AttributeEntry>();
        context.AttributeEntries = attributes;
        Dictionary<Identifier, int> idsByIdentifier = new Dictionary<Identifier, int>();
        context.NoteIdsByKey = idsByIdentifier;
        // A null condition makes the full-table statement be requested.
        this.ReadTaggedValues(attributes, idsByIdentifier, writer, null);
    }

    /// <summary>Relates the tagged values to their owning entries.</summary>
    /// <param name="context">Holds the entire table data</param>
    /// <param name="writer">Receives the references</param>
    public override void RestoreTableEntries(TableCache context, RecordStoreReader writer)
    {
        Dictionary<int, AttributeEntry> attributes = context.AttributeEntries;
        Dictionary<int, OrderEntry> links = context.LinkEntries;
        Dictionary<int, ElementDetailEntry> shapes = context.ShapeEntries;

        if (attributes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(63217));
        }

        if (links == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(61703));
        }

        if (shapes == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(61850));
        }

        // Each tagged value is linked to at most one owner; a link owner wins, and the shapes are
        // only searched when no link matches.
        foreach (AttributeEntry attribute in attributes.Values)
        {
            // The owner match uses value equality of the Identifier instances, and scans all links
            // for every attribute.
            OrderEntry link = links.FirstOrDefault(entry => Equals(entry.Value.Identifier, attribute.OwnerIdentifier)).Value;
            if (link != null)
            {
                // Two references with different names are written for the same owner pair.
                writer.AddReferenceToModel(new IntermediateReference(attribute.Identifier, link.Identifier, ResourceStrings.GetString(61490)), false);
                writer.AddReferenceToModel(new IntermediateReference(attribute.Identifier, link.Identifier, ResourceStrings.GetString(61484)), false);
                continue;
            }

            ElementDetailEntry shape = shapes.FirstOrDefault(entry => Equals(entry.Value.Identifier, attribute.OwnerIdentifier)).Value;
            if (shape != null)
            {
                writer.AddReferenceToModel(new IntermediateReference(attribute.Identifier, shape.Identifier, ResourceStrings.GetString(61490)), false);
                writer.AddReferenceToModel(new IntermediateReference(attribute.Identifier, shape.Identifier, ResourceStrings.GetString(61484)), false);
            }
        }
    }

    /// <summary>Reads data from the t_taggedvalue table.</summary>
    /// <param name="entriesById">Receives the read entries by row number</param>
    /// <param name="idsByIdentifier">Receives the row number of each identifier</param>
    /// <param name="writer">Receives the read objects</param>
    /// <param name="extraCond">An additional condition</param>
    private void ReadTaggedValues(IDictionary<int, AttributeEntry> entriesById, IDictionary<Identifier, int> idsByIdentifier, RecordStoreReader writer, string? extraCond = null)
    {
        // The boolean tells the factory whether the plain statement is wanted; any extra condition
        // is appended after the separator string below.
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_taggedvalue, string.IsNullOrEmpty(extraCond));
        if (!string.IsNullOrEmpty(extraCond))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(62252) + extraCond;
        }

        // Counts every row read, duplicates included, so the row numbers used as keys can have
        // gaps.
        int nextRowId = 0;
        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, (IDataReader reader) =>
        {
            string id = reader[ResourceStrings.GetString(62124)].ToInvariantString();
            IntermediateObjectBuilder builder = new IntermediateObjectBuilder((Identifier)id);
            MetaInfoBuilder metaInfo = builder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, this.Table);
            string owner = reader[ResourceStrings.GetString(62091)].ToInvariantString();
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(62081), reader);
            DbReaderExtensions.AddStringFromReader(builder, ResourceStrings.GetString(62107), reader);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62124), id);
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62091), owner);
            string value = reader[ResourceStrings.GetString(62101)].ToInvariantString();
            DbReaderExtensions.AddStringProperty(builder, ResourceStrings.GetString(62101), value);
            // The owner is only recorded here; it is resolved against links and shapes later, in
            // RestoreTableEntries.
            Identifier ownerIdentifier = (Identifier)owner;
            // Runs after all properties are added, so the type is derived from the complete meta
            // info.
            MetaInfoExtension.CalculateEaType(metaInfo);
            AttributeEntry entry = new AttributeEntry(builder.Identifier, ownerIdentifier);

            // A repeated identifier keeps its first row number and entry; the later row is left
            // out of both dictionaries.
            if (!idsByIdentifier.ContainsKey(builder.Identifier))
            {
                entriesById.Add(nextRowId, entry);
                idsByIdentifier.Add(builder.Identifier, nextRowId);
            }

            // Incremented and written to the store even for a duplicate, so the duplicate still
            // reaches the model store.
            nextRowId++;
            writer.AddToModelStore(builder.ToIntermediateObject());
        });
    }
}

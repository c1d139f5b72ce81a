/*
 * Loads two database tables into an intermediate model store in two passes. In the first pass,
 * CacheTableEntries runs a query and turns each row into an intermediate object in the store. It
 * also records a small entry for that row in the shared TableCache. In the second pass,
 * RestoreTableEntries walks those cached entries, together with dictionaries that other readers
 * put in the cache, and adds references between objects. Rows that fail to parse, or whose
 * identifier is already in the store, are reported through the store reader and left out of the
 * cache, so the cache only holds objects the store accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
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

/// <summary>
/// Reads the diagram table. Its cache pass fills RoleEntries and RoleIdsByKey. Its restore pass
/// links each cached entry to a parent page, a connector or a surrogate, and rewrites numeric ids
/// inside the stored style text.
/// </summary>
internal sealed class DiagramReader : TableReaderBase, ITableCacheWriter
{
    /// <summary>
    /// Both patterns are compiled once and shared by every instance. Numbers matched by this one
    /// are looked up among page entries, and numbers matched by LinkIdRegex among shape entries.
    /// </summary>
    private static readonly Regex ObjectIdRegex = new Regex(ResourceStrings.GetString(58482), RegexOptions.Compiled);
    private static readonly Regex LinkIdRegex = new Regex(ResourceStrings.GetString(58467), RegexOptions.Compiled);

    internal DiagramReader(ISqlFactory sqlFactory)
        : base(EaTable.Diagram, sqlFactory)
    {
    }

    /// <summary>
    /// Fresh dictionaries are put into the cache before the read, so the cache holds the very
    /// instances the query fills. Anything an earlier call cached under these two properties is
    /// replaced.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var tmp_tableCachePerId = new Dictionary<int, NodeLinkEntry>();
        tableCache.RoleEntries = tmp_tableCachePerId;
        Dictionary<Identifier, int> diagramIdentifierMap = new Dictionary<Identifier, int>();
        tableCache.RoleIdsByKey = diagramIdentifierMap;
        ReadDatabaseTable(tmp_tableCachePerId, diagramIdentifierMap, modelReader);
    }

    /// <summary>
    /// Page, connector and role dictionaries must all be present, so this must run after the
    /// readers that fill them. A missing one throws ArgumentException before any reference is
    /// added.
    /// </summary>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        Dictionary<int, NodeLinkEntry> linkEntriesById = tableCache.RoleEntries;
        Dictionary<int, DiagramEntry> pageEntriesById = tableCache.PageEntries;
        Dictionary<int, ConnectorEntry2> connectorEntriesById = tableCache.ConnectorEntries;
        if (linkEntriesById == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(56254));
        }
        if (pageEntriesById == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(56280));
        }
        if (connectorEntriesById == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(55923));
        }

        foreach (NodeLinkEntry linkEntry in linkEntriesById.Values)
        {
            // Label is looked up as a connector key and Target as a page key. A page match takes
            // precedence over a connector match.
            bool connectorFound = connectorEntriesById.TryGetValue(linkEntry.Label, out ConnectorEntry2 connectorEntry);
            bool pageFound = pageEntriesById.TryGetValue(linkEntry.Target, out DiagramEntry pageEntry);
            Identifier parentIdentifier = null;

            if (pageFound)
            {
                parentIdentifier = pageEntry.Identifier;
                // A page match adds this extra reference to the page. The parent reference below
                // is added as well, so the entry ends up with two references to the same page.
                modelReader.AddReferenceToModel(new IntermediateReference(linkEntry.Identifier, pageEntry.Identifier, ResourceStrings.GetString(55960)), false);
            }
            else if (connectorFound)
            {
                // A LinkIndex of -1 or less makes the connector itself the parent. Otherwise
                // LinkIndex is used as a page key, and when that page is missing an error is
                // reported and the parent stays null.
                if (connectorEntry.LinkIndex <= -1)
                {
                    parentIdentifier = connectorEntry.Identifier;
                }
                else if (pageEntriesById.TryGetValue(connectorEntry.LinkIndex, out DiagramEntry linkedPageEntry))
                {
                    parentIdentifier = linkedPageEntry.Identifier;
                }
                else
                {
                    modelReader.ReportReadError(linkEntry.Identifier, new MissingReferenceErrorInfo(ResourceStrings.GetString(55946), connectorEntry.LinkIndex.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, this.ProviderName);
                }
            }
            else
            {
                modelReader.ReportReadError(linkEntry.Identifier, new MissingReferenceErrorInfo(ResourceStrings.GetString(55946), linkEntry.Label.ToInvariantString()), this.SqlFactory.DbConnection.DataSource, this.ProviderName);
            }

            if (parentIdentifier is not null)
            {
                modelReader.AddReferenceToModel(new IntermediateReference(linkEntry.Identifier, parentIdentifier, ResourceStrings.GetString(55946)), false);
            }
            else
            {
                // Any entry whose parent could not be resolved is attached to the surrogate, so
                // every cached entry still receives a parent reference.
                IIntermediateObject surrogate = LostAndFound.Instance.GetSurrogate((AllUmlTypes)129);
                modelReader.AddReferenceToModel(new IntermediateReference(linkEntry.Identifier, surrogate.Identifier, ResourceStrings.GetString(55946)), false);
            }

            IIntermediateObject diagramObject = modelReader.GetObject(linkEntry.Identifier);
            // A missing object yields null, and an object without the property yields the empty
            // default. Both skip the rewrite.
            string styleText = diagramObject is not null ? diagramObject.GetPropertyValue(ResourceStrings.GetString(55940), ResourceStrings.GetString(56060), "") : null;
            if (!string.IsNullOrEmpty(styleText))
            {
                // For example, if a match is the text 42 and page entry 42 exists, the match
                // becomes that entry's identifier id. Matches that are not integers, or have no
                // entry, are left as they are.
                styleText = ObjectIdRegex.Replace(styleText, ReplaceObjectIdMatch);
                styleText = LinkIdRegex.Replace(styleText, ReplaceLinkIdMatch);
                modelReader.AddToModelStore(diagramObject.AddOrUpdateProperty(ResourceStrings.GetString(55940), ResourceStrings.GetString(56060), styleText));
            }
        }

        // Local functions capture tableCache and read PageEntries and ShapeEntries at each match,
        // not only once before the loop.
        string ReplaceObjectIdMatch(Match match)
        {
            if (int.TryParse(match.Value, out int id) && tableCache.PageEntries.TryGetValue(id, out DiagramEntry entry))
            {
                return entry.Identifier.Id;
            }
            return match.Value;
        }

        string ReplaceLinkIdMatch(Match match)
        {
            if (int.TryParse(match.Value, out int id) && tableCache.ShapeEntries.TryGetValue(id, out ElementDetailEntry entry))
            {
                return entry.Identifier.Id;
            }
            return match.Value;
        }
    }

    /// <summary>
    /// No caller in this class passes a condition, so the factory is asked for the statement with
    /// the flag set to true. A non-empty condition would be appended after a fixed resource
    /// fragment instead.
    /// </summary>
    private void ReadDatabaseTable(IDictionary<int, NodeLinkEntry> tableCachePerId, IDictionary<Identifier, int> diagramIdentifierMap, RecordStoreReader modelReader, string condition = null)
    {
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_diagram, string.IsNullOrEmpty(condition));
        if (!string.IsNullOrEmpty(condition))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(58484) + condition;
        }

        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, Func);

        void Func(IDataReader databaseReader)
        {
            var eaGuid = databaseReader[ResourceStrings.GetString(54062)].ToInvariantString();
            var mmBuilder = new IntermediateObjectBuilder((Identifier)eaGuid);
            var diagramIdText = databaseReader[ResourceStrings.GetString(54034)].ToInvariantString();
            var parentIdText = databaseReader[ResourceStrings.GetString(54054)].ToInvariantString();
            var packageIdText = databaseReader[ResourceStrings.GetString(54045)].ToInvariantString();
            var styleText = databaseReader[ResourceStrings.GetString(54021)].ToInvariantString();
            // Removes one section from the style text. It starts at the first start marker and
            // ends at the first end marker found from there, and only one character at sectionEnd
            // is dropped. For example, with sectionStart 2, sectionEnd 5 and length 8, characters
            // 0–1 and 6–7 remain. Without a closing marker the text is kept whole.
            var sectionStart = styleText.IndexOf(ResourceStrings.GetString(54141), StringComparison.InvariantCulture);
            if (sectionStart >= 0)
            {
                var sectionEnd = styleText.IndexOf(ResourceStrings.GetString(54023), sectionStart, StringComparison.InvariantCulture);
                if (sectionEnd >= 0)
                {
                    styleText = styleText.Substring(0, sectionStart) + styleText.Substring(sectionEnd + 1, styleText.Length - sectionEnd - 1);
                }
            }

            var metaInfoBuilder = mmBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, this.Table);
            DbReaderExtensions.AddInfoTagFromReader(metaInfoBuilder, ResourceStrings.GetString(54192), databaseReader);
            DbReaderExtensions.AddInfoTagFromReader(metaInfoBuilder, ResourceStrings.GetString(54156), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54213), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54145), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54267), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54081), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54206), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54162), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54156), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54111), databaseReader);
            // The trimmed style text is stored here rather than the raw column value.
            DbReaderExtensions.AddStringProperty(mmBuilder, ResourceStrings.GetString(54021), styleText);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54179), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54169), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54126), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54118), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54237), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54225), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54264), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54244), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54208), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(53817), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54132), databaseReader);
            DbReaderExtensions.AddStringProperty(mmBuilder, ResourceStrings.GetString(54045), packageIdText);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54106), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(54094), databaseReader);

            // Without a numeric diagram id the row is reported and dropped before it reaches the
            // store.
            if (!int.TryParse(diagramIdText, out int diagramId))
            {
                modelReader.AddError(mmBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(54034), diagramIdText, typeof(int), (Category)3));
                return;
            }

            // An empty parent value keeps the -1 default. A non-numeric value is reported but the
            // row is kept, and int.TryParse leaves parentId at 0 in that case.
            int parentId = -1;
            if (!string.IsNullOrEmpty(parentIdText) && !int.TryParse(parentIdText, out parentId))
            {
                modelReader.AddError(mmBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(54054), parentIdText, typeof(int), (Category)2));
            }

            // The package id is required like the diagram id. A failed parse reports the row and
            // stops before any store insertion.
            if (!int.TryParse(packageIdText, out int packageId))
            {
                modelReader.AddError(mmBuilder.Identifier, new UnexpectedTypeReadErrorInfo(ResourceStrings.GetString(54045), packageIdText, typeof(int), (Category)3));
                return;
            }

            // Runs after all meta info tags above are added and before the object is built from
            // the builder.
            MetaInfoExtension.CalculateEaType(metaInfoBuilder);
            var diagramEntry = new NodeLinkEntry(mmBuilder.Identifier, diagramId, parentId, packageId);
            // The cache is written only after the store accepts the object, so the dictionaries
            // never point at an object that was rejected as a duplicate.
            if (!modelReader.AddToModelStore(mmBuilder.ToIntermediateObject()))
            {
                modelReader.AddError(mmBuilder.Identifier, new DuplicateGuidErrorInfo(this.ProviderName, ErrorCode.DuplicateGuid, (Category)4));
                return;
            }

            // Dictionary.Add throws ArgumentException if two accepted rows share the same diagram
            // id.
            tableCachePerId.Add(diagramId, diagramEntry);
            diagramIdentifierMap.Add(mmBuilder.Identifier, diagramId);
        }
    }
}

/// <summary>
/// Reads the document table. Its cache pass fills NamedEntries keyed by generated identifier. Its
/// restore pass attaches each document either to the page whose key equals its text or to the
/// project root.
/// </summary>
internal sealed class DocumentReader : TableReaderBase, ITableCacheWriter
{
    internal DocumentReader(ISqlFactory sqlFactory)
        : base(EaTable.Document, sqlFactory)
    {
    }

    /// <summary>
    /// As in the diagram reader, a new dictionary replaces NamedEntries before it is filled.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        var tmp_tableCachePerId = new Dictionary<string, TextEntry>();
        tableCache.NamedEntries = tmp_tableCachePerId;
        ReadDatabaseTable(tmp_tableCachePerId, modelReader);
    }

    private void ReadDatabaseTable(Dictionary<string, TextEntry> tableCachePerId, RecordStoreReader modelReader, string condition = null)
    {
        var sqlStatement = this.SqlFactory.ProvideSqlStatement(SqlStatements.t_document, string.IsNullOrEmpty(condition));
        if (!string.IsNullOrEmpty(condition))
        {
            sqlStatement = sqlStatement + ResourceStrings.GetString(57242) + condition;
        }

        this.SqlFactory.ExecuteQueryReadingFunc(sqlStatement, Func);

        void Func(IDataReader databaseReader)
        {
            var name = databaseReader[ResourceStrings.GetString(56908)].ToInvariantString();
            // The identifier is derived from the name column and the provider name rather than
            // read from the table.
            var identifier = GuidGenerator.GetGuid(name, this.ProviderName);
            var mmBuilder = new IntermediateObjectBuilder((Identifier)identifier);
            var metaInfoBuilder = mmBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfoBuilder, this.Table);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(56908), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(57012), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(57018), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(56982), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(56902), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(57004), databaseReader);
            // The binary column is read through the store reader only when it is not DBNull. The
            // result is stored as a string property, and a null column adds no property.
            var documentDataOrdinal = databaseReader.GetOrdinal(ResourceStrings.GetString(56993));
            if (!databaseReader.IsDBNull(documentDataOrdinal))
            {
                var binaryDataBase64 = modelReader.ReadBinaryData(databaseReader, documentDataOrdinal);
                DbReaderExtensions.AddStringProperty(mmBuilder, ResourceStrings.GetString(56993), binaryDataBase64);
            }
            // The text is read early because it is also stored in the cache entry. There the
            // restore pass uses it as a page key, and it is added as a property further down.
            var documentText = databaseReader[ResourceStrings.GetString(56976)].ToInvariantString();
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(55612), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(57066), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(57085), databaseReader);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(56966), databaseReader);
            var documentPackageGuid = databaseReader[ResourceStrings.GetString(55592)].ToInvariantString();
            string packageGuidString;
            // An empty package value is replaced by a fixed resource string before the property is
            // added.
            if (documentPackageGuid == "")
            {
                packageGuidString = ResourceStrings.GetString(55571);
            }
            else
            {
                packageGuidString = documentPackageGuid;
            }
            DbReaderExtensions.AddStringProperty(mmBuilder, ResourceStrings.GetString(55592), packageGuidString);
            DbReaderExtensions.AddStringFromReader(mmBuilder, ResourceStrings.GetString(55668), databaseReader);
            DbReaderExtensions.AddStringProperty(mmBuilder, ResourceStrings.GetString(56976), documentText);
            metaInfoBuilder.AddOrUpdateInfoTag(ResourceStrings.GetString(55675), ((AllEaTypes)23).ToInvariantString());

            var documentEntry = new TextEntry(mmBuilder.Identifier)
            {
                Text = documentText,
            };
            // A repeated name gives a repeated identifier, which the store rejects. As in the
            // diagram reader, the row is then reported and kept out of the cache.
            if (!modelReader.AddToModelStore(mmBuilder.ToIntermediateObject()))
            {
                modelReader.AddError(mmBuilder.Identifier, new DuplicateGuidErrorInfo(this.ProviderName, ErrorCode.DuplicateGuid, (Category)4));
                return;
            }
            // Keyed by the generated identifier string, the same key the store accepted above.
            tableCachePerId.Add(identifier, documentEntry);
        }
    }

    /// <summary>
    /// NamedEntries must be filled first, or an ArgumentException is thrown. PageIdsByKey is read
    /// from the cache here as well, so the reader that fills it must also have run.
    /// </summary>
    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader modelReader)
    {
        Dictionary<string, TextEntry> documentEntriesByGuid = tableCache.NamedEntries;
        if (documentEntriesByGuid == null)
        {
            throw new ArgumentException(ResourceStrings.GetString(57329));
        }

        Identifier projectGuid = ReferenceData.Instance.Root;

        foreach (TextEntry documentEntry in documentEntriesByGuid.Values)
        {
            // The document text is treated as an identifier. When it names a cached page key, the
            // document references that page; any other text, including empty text, falls back to
            // the project root from ReferenceData.
            if (tableCache.PageIdsByKey.ContainsKey((Identifier)documentEntry.Text))
            {
                modelReader.AddReferenceToModel(new IntermediateReference(documentEntry.Identifier, (Identifier)documentEntry.Text, ResourceStrings.GetString(56957)), false);
            }
            else
            {
                modelReader.AddReferenceToModel(new IntermediateReference(documentEntry.Identifier, projectGuid, ResourceStrings.GetString(56957)), false);
            }
        }
    }
}

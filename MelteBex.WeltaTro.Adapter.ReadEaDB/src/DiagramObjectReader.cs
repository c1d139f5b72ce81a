/*
 * Reads diagram object rows into the model store and later ties each one to its package, ArchiMate
 * folder and ArchiMate element. CacheTableEntries runs the query and turns each row into an
 * intermediate object carrying size, position, style and overlap properties. It also keeps a
 * ConnectorEntry per instance id in tableCache.NoteEntries. RestoreTableEntries must run after
 * that, once the package, folder and element caches are filled. It resolves each entry's numeric
 * references and reports those that are unset or unknown. When both package and folder resolve, it
 * reissues the object under a new identifier with references attached.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Adapter.ReadEaDB.SqlFactory;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.ModelReaders;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.DataModels.EaDb;

/// <summary>
/// Shares one TableCache between the caching pass and the restoring pass; NoteEntries written by
/// the first is the input of the second.
/// </summary>
internal sealed class DiagramObjectReader : TableReaderBase, ITableCacheWriter
{
    internal DiagramObjectReader(ISqlFactory sqlFactory) : base(EaTable.DiagramObjects, sqlFactory)
    {
    }

    /// <summary>
    /// A fresh dictionary is installed on the cache before it is filled, so the cache no longer
    /// refers to entries from an earlier call; ProfileIdsByKey is only reset here.
    /// </summary>
    public void CacheTableEntries(TableCache tableCache, RecordStoreReader readContext)
    {
        var rootDiagrams = new Dictionary<int, ConnectorEntry>();
        tableCache.NoteEntries = rootDiagrams;
        tableCache.ProfileIdsByKey = new Dictionary<Identifier, int>();
        // No filter is passed, so the whole diagram object statement is used.
        ReadDiagrams(rootDiagrams, readContext);
    }

    public override void RestoreTableEntries(TableCache tableCache, RecordStoreReader readContext)
    {
        var diagramCollection = tableCache.NoteEntries;
        var packageDictionary = tableCache.RoleEntries;
        var archimateFolderDictionary = tableCache.PageEntries;
        var archimateElementDictionary = tableCache.ModelEntries;
        // All four caches are checked before any entry is touched, so a missing cache throws
        // without partial updates.
        if (diagramCollection == null) throw new ArgumentException("tableCache does not contain root package diagrams");
        if (packageDictionary == null) throw new ArgumentException("tableCache does not contain packages");
        if (archimateFolderDictionary == null) throw new ArgumentException("tableCache does not contain ArchiMate folders");
        if (archimateElementDictionary == null) throw new ArgumentException("tableCache does not contain ArchiMate elements");

        foreach (var diagramLikeEntry in diagramCollection.Values)
        {
            Identifier parent = null;
            // Both 0 and -1 count as no parent; such an entry gets a ReferenceNotSet error instead
            // of a lookup.
            if (diagramLikeEntry.Parent != 0 && diagramLikeEntry.Parent != -1)
            {
                if (packageDictionary.TryGetValue(diagramLikeEntry.Parent, out var packageEntry))
                {
                    parent = packageEntry.Identifier;
                }
                else
                {
                    readContext.ReportReadError(diagramLikeEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error,
                            StaticTexts.AttributePackage_Id,
                            diagramLikeEntry.Parent.ToInvariantString()),
                        this.SqlFactory.DbConnection.DataSource,
                        this.ProviderName);
                }
            }
            else
            {
                readContext.ReportReadError(diagramLikeEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, 
                        StaticTexts.AttributePackage_Id, 
                        "ParentId", ErrorCode.EaDb | ErrorCode.Reader),
                    this.SqlFactory.DbConnection.DataSource,
                    this.ProviderName);
            }

            Identifier objectReference = null;
            // An unset element reference passes without an error, unlike parent and folder; only
            // an id that is set but not found in the element cache is reported.
            if (diagramLikeEntry.Suffix != 0 && diagramLikeEntry.Suffix != -1)
            {
                if (archimateElementDictionary.TryGetValue(diagramLikeEntry.Suffix, out var archimateEntity))
                {
                    objectReference = archimateEntity.Identifier;
                }
                else
                {
                    readContext.ReportReadError(diagramLikeEntry.Identifier,
                        new ReferenceNotSetErrorInfo(Category.Error, 
                            StaticTexts.AttributeArchimateElement_Id, 
                            "ObjectId", ErrorCode.EaDb | ErrorCode.Reader),
                        this.SqlFactory.DbConnection.DataSource,
                        this.ProviderName);
                }
            }

            Identifier archimateFolder = null;
            if (diagramLikeEntry.Prefix != 0 && diagramLikeEntry.Prefix != -1)
            {
                if (archimateFolderDictionary.TryGetValue(diagramLikeEntry.Prefix, out var archimateFolder2))
                {
                    archimateFolder = archimateFolder2.Identifier;
                }
                else
                {
                    readContext.ReportReadError(diagramLikeEntry.Identifier,
                        new MissingReferenceErrorInfo(Category.Error,
                            StaticTexts.AttributeArchimateFolder_Id,
                            diagramLikeEntry.Prefix.ToInvariantString()),
                        this.SqlFactory.DbConnection.DataSource,
                        this.ProviderName);
                }
            }
            else
            {
                readContext.ReportReadError(diagramLikeEntry.Identifier,
                    new ReferenceNotSetErrorInfo(Category.Error, 
                    StaticTexts.AttributeArchimateFolder_Id, 
                    "ArchimateFolderId", ErrorCode.EaDb | ErrorCode.Reader),
                    this.SqlFactory.DbConnection.DataSource,
                    this.ProviderName);
            }

            // Both package and folder must resolve; if either failed, the entry keeps its
            // read-time identifier and no references are added, even when an element was found.
            if (parent is not null && archimateFolder is not null)
            {
                // The new identifier mixes parent, folder and the old identifier, so the same row
                // placed under a different package or folder yields a different identifier.
                var identifier = Identifier.Create(GuidGenerator.GetGuid(new[] { "DiagramObject", (string)parent, (string)archimateFolder, (string)diagramLikeEntry.Identifier }));
                // The object is looked up before the entry is renamed, since the lookup uses the
                // old identifier; it is then removed and added back with the new one rather than
                // edited in place.
                var modelObject = readContext.GetModelObject(diagramLikeEntry.Identifier);
                diagramLikeEntry.Identifier = identifier;
                readContext.RemoveFromModelStore(modelObject);
                readContext.AddToModelStore(modelObject.WithIdentifier(identifier));
                readContext.AddReferenceToModel(new IntermediateReference(identifier, parent, StaticTexts.AttributePackage_Id), false);
                readContext.AddReferenceToModel(new IntermediateReference(identifier, archimateFolder, StaticTexts.AttributeArchimateFolder_Id), false);

                if (objectReference is not null)
                {
                    readContext.AddReferenceToModel(new IntermediateReference(identifier, objectReference, StaticTexts.AttributeArchimateElement_Id), false);
                }
            }
        }
    }

    private void ReadDiagrams(IDictionary<int, ConnectorEntry> diagramCollection, RecordStoreReader readContext, string filterString = null)
    {
        // The boolean tells the factory whether the statement is used unfiltered; with a filter,
        // the statement is wrapped by the SqlFilter format string.
        var colDiagramObjects = SqlFactory.ProvideSqlStatement(SqlStatements.t_diagramobjects, string.IsNullOrEmpty(filterString));

        if (!string.IsNullOrEmpty(filterString)) colDiagramObjects = string.Format(SqlStatements.SqlFilter, colDiagramObjects, filterString);

        // These carry state across rows of one query; grouping relies on rows of one diagram
        // arriving consecutively, so a diagram that shows up again after another starts with a
        // fresh bitmap.
        var groupCounter = 1;
        var lastGroupKey = "";
        var overlaps = new OverlapBitmap();

        SqlFactory.ExecuteQueryReadingFunc(colDiagramObjects, dataReader =>
        {
            var idfromDb = dataReader["Instance_ID"].ToInvariantString();
            var diagramId = dataReader["Diagram_ID"].ToInvariantString();
            var objectId = dataReader["Object_ID"].ToInvariantString();

            // The identifier is derived from the tag string and the raw Instance_ID text, before
            // that text is checked to be numeric.
            var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)GuidGenerator.GetGuid(new[] { "t_object.Object_ID", idfromDb }));
            var metaInfo = intermediateObjectBuilder.MetaInfo;
            DbReaderExtensions.AddTableInfoTag(metaInfo, Table);

            // A missing or non-numeric size or position becomes 0 here, while the raw text is
            // still stored as a property below.
            int.TryParse(dataReader["CY"].ToInvariantString(), out var ySize);
            int.TryParse(dataReader["CX"].ToInvariantString(), out var xSize);
            int.TryParse(dataReader["OCX"].ToInvariantString(), out var ocX);
            int.TryParse(dataReader["OCY"].ToInvariantString(), out var ocY);

            DbReaderExtensions.AddStringFromReader(intermediateObjectBuilder, "CY", dataReader);
            DbReaderExtensions.AddStringFromReader(intermediateObjectBuilder, "OCX", dataReader);
            DbReaderExtensions.AddStringFromReader(intermediateObjectBuilder, "OCY", dataReader);
            DbReaderExtensions.AddStringFromReader(intermediateObjectBuilder, "CX", dataReader);

            var objectStyle = dataReader["ObjectStyle"].ToInvariantString();
            var stylePrefix = "ObjectStyle";

            var additionalAttributes = PairParser.ParsePairs(objectStyle, "ObjectStyle", true);

            var additionalBpmn = "";

            // Stays -1 only when no BPMN process id key is present; a key whose value is not an
            // integer leaves 0, because TryParse writes 0 on failure, and only raises a warning.
            int parseResult = -1;
            foreach(var bps in additionalAttributes)
            {
                if (bps.Item1 == stylePrefix + SqlStatements.BpmnProcessId)
                {
                    if (!int.TryParse(bps.Item2, out parseResult))
                    {
                        readContext.AddError(intermediateObjectBuilder.Identifier,
                            new UnexpectedTypeReadErrorInfo(bps.Item1, bps.Item2, typeof(int), Category.Warning));
                    }
                    continue;
                }

                // A lone key with an empty value is kept bare, without an equals sign or a
                // semicolon.
                if (bps.Item2 == "" && additionalAttributes.Count == 1)
                {
                    additionalBpmn = bps.Item1.Substring(stylePrefix.Length);
                    continue;
                }

                // Keys carry the prefix, which is cut off here; for example, pairs
                // ("ObjectStyleA", "1") and ("ObjectStyleB", "2") build "A=1;B=2;".
                additionalBpmn += bps.Item1.Substring(stylePrefix.Length) + "=" + bps.Item2+ ";";

                DbReaderExtensions.AddStringProperty(intermediateObjectBuilder, bps.Item1, bps.Item2);
            }
            // The rebuilt style string leaves out the BPMN process id pair, which travels in the
            // entry instead.
            DbReaderExtensions.AddStringProperty(intermediateObjectBuilder, "ObjectStyle", additionalBpmn);
            
            // If any id fails to parse, the row is dropped after the error: nothing reaches the
            // store or the collection, and lastGroupKey keeps its previous value.
            if (!int.TryParse(idfromDb, out var instanceIdResult))
            {
                readContext.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Instance_ID", idfromDb, typeof(int), Category.Error));
                return;
            }

            if (!int.TryParse(diagramId, out var diagramIdResult))
            {
                readContext.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Diagram_ID", diagramId, typeof(int), Category.Error));
                return;
            }

            if (!int.TryParse(objectId, out var objectIdResult))
            {
                readContext.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.Error));
                return;
            }

            // A new diagram id starts a new bitmap, so overlap indexes restart per diagram.
            if (lastGroupKey != diagramId)
            {
                groupCounter = 1;
                overlaps = new OverlapBitmap();
            }
            else
            {
                groupCounter++;
            }
            // The rectangle spans from the stored top-left corner by the CX and CY values. The index
            // returned for this shape is only meaningful within one diagram, because the bitmap is
            // renewed on each new diagram.
            var hierarchicID = overlaps.AddRectangleWithShadow(ocX,ocX + xSize,ocY,ocY + ySize);
            // Worked example: OCX 10, CX 50, OCY 20, CY 30 give a rectangle from x 10 to 60 and y
            // 20 to 50; the returned index is stored as text.
            DbReaderExtensions.AddStringProperty(intermediateObjectBuilder, "HierarchicID", hierarchicID.ToInvariantString());
            lastGroupKey = diagramId;

            MetaInfoExtension.CalculateEaType(metaInfo);

            // The entry keeps the read-time identifier that RestoreTableEntries may later replace,
            // together with the three parsed ids and the BPMN process id result.
            var diagramEntry = new ConnectorEntry(intermediateObjectBuilder.Identifier, instanceIdResult, diagramIdResult, objectIdResult, parseResult);
            // Dictionary.Add throws an ArgumentException on a repeated instance id.
            diagramCollection.Add(instanceIdResult, diagramEntry);
            readContext.AddToModelStore(intermediateObjectBuilder.ToIntermediateObject());
        });
    }

    /// <summary>
    /// Built from the same "DiagramObject" tag but only the two given identifiers, so its input
    /// differs from the one RestoreTableEntries hashes.
    /// </summary>
    internal Identifier BuildIdentifier(Identifier diagramId, Identifier objectId)
    {
        return Identifier.Create(GuidGenerator.GetGuid(new[] { "DiagramObject", (string)diagramId, (string)objectId }));
    }
}
